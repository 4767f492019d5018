/*
 * LED board stand-in helper (LD_PRELOAD): Mono's SerialPort sets RTS and DTR with modem-line
 * ioctls that a pseudo-terminal refuses ("Inappropriate ioctl for device"). This lets those
 * calls succeed on the socat pseudo-terminal that stands in for the board's serial line.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, void *);
	va_list args;
	void *arg;
	int result;

	va_start(args, request);
	arg = va_arg(args, void *);
	va_end(args);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result == -1 && errno == ENOTTY && (request == TIOCMBIS || request == TIOCMBIC
		|| request == TIOCMSET || request == TIOCMGET)) {
		if (request == TIOCMGET)
			*(int *)arg = 0;
		return 0;
	}
	return result;
}
