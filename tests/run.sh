#!/bin/bash
# Builds the plug-in, the start and the tests, starts MariaDB (db/start.sh) and Xvfb, and runs the tests under Mono.
set -e
cd "$(dirname "$0")/.."
export LANG=zh_CN.UTF-8 MONO_IOMAP=all
bash db/start.sh --reset
dotnet build examples/Host/Host.csproj -nologo -v q
dotnet build tests/TelvaTor.Tests/TelvaTor.Tests.csproj -nologo -v q
if [ -z "$DISPLAY" ]; then
  Xvfb :97 -screen 0 1600x1000x24 >/dev/null 2>&1 &
  trap "kill $! 2>/dev/null" EXIT
  export DISPLAY=:97
  sleep 1
fi
# The runner is copied beside the tests, so that Application.StartupPath (the runner's folder) holds the Icon files.
out=tests/TelvaTor.Tests/bin/Debug/net48
cp -n ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* $out/
set +e
mono $out/xunit.console.exe $out/TelvaTor.Tests.dll -noshadow -parallel none "$@" | tee /tmp/telvator-tests.log
rc=${PIPESTATUS[0]}
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" /tmp/telvator-tests.log | tail -1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/'); failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/'); skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
[ -n "$line" ] && echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit $rc
