#!/usr/bin/env bash
# Stand-in serial driver: builds pty_ioctl.so beside this script when it is missing, then runs
# the command with it preloaded (so that Mono can open socat's pseudo-terminals as ports) and
# with MONO_IOMAP=all (so that the program's "\\ComConfig.xml" paths work).
set -e
here=$(cd "$(dirname "$0")" && pwd)
[ -f "$here/pty_ioctl.so" ] || gcc -shared -fPIC -o "$here/pty_ioctl.so" "$here/pty_ioctl.c" -ldl
export LD_PRELOAD="$here/pty_ioctl.so${LD_PRELOAD:+:$LD_PRELOAD}"
export MONO_IOMAP=all
exec "$@"
