#!/usr/bin/env bash
# Builds the native stand-ins and every project into bin/, then runs the tests on an X screen of
# their own (Xvfb, with the window manager of start.sh) and ends with a line "N passed, N failed".
set -e
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -o bin/libPocketFrogCWrapper.so stubs/PocketFrogCWrapper/PocketFrogCWrapper.c -lX11 -lm
gcc -shared -fPIC -O2 -o bin/libcoredll.so stubs/coredll/coredll.c -lX11
dotnet build CuteTennis.slnx -v q -nologo
[ "$1" = notest ] && exit 0

packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
Xvfb :8 -screen 0 240x320x24 -nolisten tcp &
xvfb=$!
sleep 1
DISPLAY=:8 matchbox-window-manager -use_titlebar no &
wm=$!
trap 'kill $wm $xvfb' EXIT
# The tests save options in a registry of their own, not in the user's.
set +e
DISPLAY=:8 MONO_IOMAP=all HOME=$(mktemp -d) mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" bin/Tests.dll -noshadow -xml bin/tests.xml
status=$?
set -e
summary=$(grep -o '<assembly [^>]*>' bin/tests.xml)
passed=$(echo "$summary" | sed 's/.* passed="\([0-9]*\)".*/\1/')
failed=$(echo "$summary" | sed 's/.* failed="\([0-9]*\)".*/\1/')
echo "$passed passed, $failed failed"
exit $status
