#!/bin/sh
# Builds and runs the tests: makes the database (sql/setup.sh), starts Xvfb on :99 if no X server is there,
# then runs the xunit tests under Mono.
set -e
cd "$(dirname "$0")"
sql/setup.sh
export DISPLAY="${DISPLAY:-:99}" MONO_IOMAP=all
if [ ! -e "/tmp/.X11-unix/X${DISPLAY#:}" ]; then
    Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 &
    sleep 2
fi
dotnet test tests/PlanM.Tests.csproj "$@"
