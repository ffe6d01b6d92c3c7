#!/bin/bash
# Builds the tests and runs them under Mono; needs an X display (xvfb-run here).
# Ends with the line "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
dotnet build tests/Tests.csproj -nologo -v q || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
MONO_IOMAP=all timeout 1800 mono "$runner" tests/bin/Debug/net48/Tests.dll -noappdomain "$@" | tee "$log"
rc=${PIPESTATUS[0]}
num() { grep -o "$1: [0-9]*" "$log" | tail -1 | grep -o '[0-9]*' || echo 0; }
total=$(num Total)
failed=$(( $(num Errors) + $(num Failed) ))
passed=$(( total - failed - $(num Skipped) ))
rm -f "$log"
echo "$passed passed, $failed failed"
[ "$rc" -eq 0 ] && [ "$total" -gt 0 ]
