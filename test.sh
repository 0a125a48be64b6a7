#!/bin/sh
# Builds and runs the tests: makes the database (sql/setup.sh), starts Xvfb on :99 unless the X server named in
# its lock file is running (a lock or socket left from an earlier machine state is removed), then runs the xunit
# tests under Mono.
set -e
cd "$(dirname "$0")"
sql/setup.sh
export DISPLAY="${DISPLAY:-:99}" MONO_IOMAP=all
lock="/tmp/.X${DISPLAY#:}-lock"
if ! ps -o comm= -p "$(tr -d ' ' 2>/dev/null < "$lock")" 2>/dev/null | grep -q '^X'; then
    rm -f "$lock" "/tmp/.X11-unix/X${DISPLAY#:}" 2>/dev/null || true
    Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 &
    sleep 2
fi
dotnet test tests/PlanM.Tests.csproj "$@"
