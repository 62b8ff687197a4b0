#!/usr/bin/env bash
# Starts ModbusTest here against the stand-ins (run it under an X display, e.g. xvfb-run -a):
# two socat lines, the heat meter on /dev/ttyUSB0 for the ModBus window (pick it and press 打开)
# and the positioner on COM5 in the program's folder for frmTest1. Ends all of them with the
# program.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$top/ModbusTest.sln" -nologo -v q
bin="$top/src/ModbusTest/bin/Debug/net48"
device="$top/stubs/ModbusDevice/bin/Debug/net48/ModbusDevice.exe"
tmp=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$tmp"' EXIT
socat pty,raw,echo=0,link=/dev/ttyUSB0 pty,raw,echo=0,link="$tmp/heatmeter" &
socat pty,raw,echo=0,link="$bin/COM5" pty,raw,echo=0,link="$tmp/positioner" &
while [ ! -e "$tmp/heatmeter" ] || [ ! -e "$tmp/positioner" ]; do sleep 0.1; done
mono "$device" "$tmp/heatmeter" "$top/stubs/ModbusDevice/heatmeter.txt" &
mono "$device" "$tmp/positioner" "$top/stubs/ModbusDevice/positioner.txt" &
cd "$bin"
"$top/stubs/SerialLine/with-line.sh" mono ModbusTest.exe
