#!/usr/bin/env bash
# Builds the site, starts it on freshly created databases and runs every test against it.
set -euo pipefail
cd "$(dirname "$0")"
./start.sh --fresh
dotnet test tests/SystemWebApp.Tests/SystemWebApp.Tests.csproj -nologo | tee /tmp/xf-test.log
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\),.*/\2 passed, \1 failed/p' /tmp/xf-test.log
