#!/bin/sh
# Builds and runs the tests: makes the database (sql/setup.sh), starts Xvfb on :99 unless the X server named in
# its lock file is running (a lock or socket left from an earlier machine state is not), then runs the xunit tests
# under Mono.
set -e
cd "$(dirname "$0")"
sql/setup.sh
export DISPLAY="${DISPLAY:-:99}" MONO_IOMAP=all
lock="/tmp/.X${DISPLAY#:}-lock"
if ! { [ -e "$lock" ] && kill -0 $(cat "$lock") 2>/dev/null; }; then
    Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 &
    sleep 2
fi
dotnet test tests/PlanM.Tests.csproj "$@"
