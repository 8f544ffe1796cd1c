#!/usr/bin/env bash
# Builds every project and runs the tests under mono; needs a display (Xvfb is started when none is set).
set -euo pipefail
cd "$(dirname "$0")/.."
if [ -z "${DISPLAY:-}" ]; then exec xvfb-run -a -s "-screen 0 1920x1080x24" "$0" "$@"; fi
dotnet build LedStudio.sln -nologo -v:q
runner="$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
cd bin
set +e
MONO_IOMAP=all mono "$runner" tests/Tests.dll -noshadow -parallel none -xml tests/results.xml "$@"
rc=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as E
a = E.parse('tests/results.xml').getroot().find('assembly')
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {a.get('skipped')} skipped")
PY
exit $rc
