#!/bin/bash
# Builds everything, starts the stand-in services (Xvfb when no DISPLAY is set, prosody, the
# FenteTix web-services server stand-in) and then the program. The services stop when it exits.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build FenteTix.sln -c Release -v quiet -nologo >/dev/null
. ./stubs/services.sh
start_services
trap stop_services EXIT
cd src/bin/Release/net48
mono FenteTix.exe
