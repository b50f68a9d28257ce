#!/usr/bin/env bash
# Builds every project and runs all test assemblies (xunit console under Mono and Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# Each test and example project builds the plug-ins and stand-ins that it references.
shopt -s nullglob
for proj in tests/*/*.csproj examples/*/*.csproj; do
  dotnet build "$proj" -nologo -v q
done
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
mkdir -p TestResults
status=0
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  xvfb-run -a mono "$runner" "$dll" -xml "TestResults/$name.xml" || status=1
done
python3 - <<'PY'
import glob, xml.etree.ElementTree as ET
p = f = s = 0
for x in glob.glob("TestResults/*.xml"):
    for a in ET.parse(x).getroot().iter("assembly"):
        p += int(a.get("passed")); f += int(a.get("failed")) + int(a.get("errors", 0)); s += int(a.get("skipped"))
print(f"tests: {p} passed, {f} failed, {s} skipped")
PY
exit $status
