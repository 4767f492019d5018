#!/usr/bin/env bash
# Start command. Builds the program if needed, starts the stand-ins for the hosts it talks to
# (web.py: scores web server; ftp.py: FTP server; socat: LED board on serial lines and TCP),
# writes localSettings.config where missing, and starts the program (under Xvfb where there is
# no display). What runs produce stays in run/ (git ignores it).
#   bash stubs/start.sh            all of it, the program in the foreground
#   bash stubs/start.sh standins   the stand-ins only
#   bash stubs/start.sh stop       stop the stand-ins
set -u
top=$(cd "$(dirname "$0")/.." && pwd)
run=$top/run
web=127.0.0.1:8765
board_ports="1 2 3"   # COM ports of the sample settings, opened as /dev/ttyS<n>
board_tcp=127.0.0.1:4001

stop() {
	[ -f "$run/pids" ] && for pid in $(cat "$run/pids"); do kill -- "-$pid" 2>/dev/null; done
	rm -f "$run/pids"
}

background() {   # runs a command in its own process group, keeping the group for stop
	setsid "$@" >>"$run/standins.log" 2>&1 < /dev/null &
	echo $! >> "$run/pids"
}

standins() {
	stop
	mkdir -p "$run/ftp/public_html" "$run/ftp/Garsatix/Version"
	[ "$run/modemlines.so" -nt "$top/stubs/modemlines.c" ] || gcc -shared -fPIC -o "$run/modemlines.so" "$top/stubs/modemlines.c" -ldl || exit 1
	[ -f "$run/ftp/Garsatix/Version/Installer.exe" ] || mcs -nologo -out:"$run/ftp/Garsatix/Version/Installer.exe" "$top/stubs/Installer.cs" || exit 1
	background /usr/bin/python3 "$top/stubs/web.py" "$web" "$run"
	background /usr/bin/python3 "$top/stubs/ftp.py" "$run"
	for n in $board_ports; do
		background socat -u PTY,link=/dev/ttyS$n,rawer OPEN:"$run/board-ttyS$n.bin",creat,append
	done
	background socat -u TCP-LISTEN:${board_tcp#*:},bind=${board_tcp%:*},reuseaddr,fork OPEN:"$run/board-network.bin",creat,append
	sleep 1
}

build() {
	dotnet build "$top/src/CALREBEX.csproj" -nologo -v q -o "$run/app" || exit 1
	mkdir -p "$run/ftp/Garsatix/Version"
	cp "$run/app/CALREBEX.exe" "$run/ftp/Garsatix/Version/MELDALIO.exe"
	[ -f "$run/app/localSettings.config" ] || printf '<?xml version="1.0"?>\n<LocalSettings>\n  <BackupServer>%s</BackupServer>\n</LocalSettings>\n' "$web" > "$run/app/localSettings.config"
}

case "${1:-}" in
	stop) stop ;;
	standins) standins ;;
	*)
		build
		standins
		cd "$run/app" || exit 1
		if [ -n "${DISPLAY:-}" ]; then
			LD_PRELOAD="$run/modemlines.so" mono CALREBEX.exe
		else
			LD_PRELOAD="$run/modemlines.so" xvfb-run -a -s "-screen 0 1024x768x24" mono CALREBEX.exe
		fi
		;;
esac
