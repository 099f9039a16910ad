#!/bin/bash
# Builds the stand-ins, the program and the tests, starts what the tests need, runs the tests
# under Mono and prints "N passed, N failed".
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build FenteTix.sln -c Release -v quiet -nologo
. ./stubs/services.sh
start_services
trap stop_services EXIT
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
# The runner is copied beside the tests, so that the program's Application.StartupPath is the folder
# that holds its config/ and data/ files.
cp "$packages/xunit.runner.console/2.9.3/tools/net472/"* tests/bin/Release/net48/
set +e
mono tests/bin/Release/net48/xunit.console.exe tests/bin/Release/net48/FenteTix.Tests.dll -xml tests/bin/results.xml -noshadow
rc=$?
set -e
python3 - tests/bin/results.xml <<'PY'
import sys, xml.etree.ElementTree as ET
p = f = 0
root = ET.parse(sys.argv[1]).getroot()
for a in root.iter('assembly'):
    p += int(a.get('passed', 0)); f += int(a.get('failed', 0)) + int(a.get('errors', 0))
for t in root.iter('test'):
    if t.get('result') == 'Fail':
        print("FAILED", t.get('name'), (t.findtext('failure/message') or '').strip()[:500])
print(f"{p} passed, {f} failed")
PY
exit $rc
