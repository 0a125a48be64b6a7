#!/bin/sh
# Starts PlanM: makes the database (sql/setup.sh), builds, then runs PlanM.exe under Mono.
set -e
cd "$(dirname "$0")"
sql/setup.sh
dotnet build PlanM.csproj -v quiet -nologo
cd bin/Debug/net48
MONO_IOMAP=all exec mono PlanM.exe
