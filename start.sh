#!/usr/bin/env bash
# Starts the game (or, with "example", the pfNet example) on a 240x320x24 X screen like the
# handheld's: a Xephyr window when DISPLAY is set, else Xvfb, with matchbox-window-manager
# as the full-screen shell. Build first with ./build.sh.
cd "$(dirname "$0")"
screen=${SCREEN:-:9}
if [ -n "$DISPLAY" ]; then
	Xephyr $screen -screen 240x320x24 -ac -nolisten tcp &
else
	Xvfb $screen -screen 0 240x320x24 -nolisten tcp &
fi
xserver=$!
sleep 1
DISPLAY=$screen matchbox-window-manager -use_titlebar no &
wm=$!
exe=bin/CuteTennis1.exe
if [ "$1" = example ]; then
	shift
	exe=bin/pfNetExample.exe
fi
DISPLAY=$screen MONO_IOMAP=all mono $exe "$@"
status=$?
kill $wm $xserver
exit $status
