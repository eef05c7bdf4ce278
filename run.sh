#!/usr/bin/env bash
# Builds the program, its tests and the tide service stand-in, starts the stand-in on 127.0.0.1,
# points http_proxy at it, then runs the tests ("test") or the program ("start").
set -e
cd "$(dirname "$0")"
port=${SHIO_PORT:-8642}
dotnet build tests/ShioTests.csproj -nologo -v q
dotnet build stubs/tideservice/tideservice.csproj -nologo -v q
mono stubs/tideservice/bin/Debug/net48/tideservice.exe "$port" &
service=$!
trap 'kill $service' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; do sleep 0.2; done
export http_proxy=http://127.0.0.1:$port
case "$1" in
	test) xvfb-run -a dotnet test tests/ShioTests.csproj --no-build ;;
	start) mono src/bin/Debug/net48/shio.exe ;;
	*) echo "usage: run.sh test|start" >&2; exit 2 ;;
esac
