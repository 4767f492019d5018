/*
 * LED board stand-in helper (LD_PRELOAD): Mono's SerialPort sets RTS and DTR with modem-line
 * ioctls that a pseudo-terminal refuses ("Inappropriate ioctl for device"). This lets those
 * calls succeed on the socat pseudo-terminal that stands in for the board's serial line.
 * A pseudo-terminal keeps 8 data bits and no parity whatever is asked; when nothing else of
 * the line changes, as when the port is opened again with the same settings, glibc's tcsetattr
 * reports that as "Invalid argument". That is let pass too, so the port opens any number of times.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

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

int tcsetattr(int fd, int actions, const struct termios *settings)
{
	static int (*real_tcsetattr)(int, int, const struct termios *);
	struct stat status;
	int result;

	if (!real_tcsetattr)
		real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
	result = real_tcsetattr(fd, actions, settings);
	/* 136 to 143 are the major numbers of pseudo-terminal slaves */
	if (result == -1 && errno == EINVAL && fstat(fd, &status) == 0 && S_ISCHR(status.st_mode)
		&& major(status.st_rdev) >= 136 && major(status.st_rdev) <= 143)
		return 0;
	return result;
}
