#!/usr/bin/env bash
# Installs what a clean Debian machine lacks, builds the solution and runs every test under Mono and Xvfb.
# Ends with the line "N passed, N failed"; exits non-zero when the build or a test fails.
set -eu
cd "$(dirname "$0")"
pkgs="mono-runtime mono-devel libmono-system-windows-forms4.0-cil libmono-system-data4.0-cil libmono-system-xml-linq4.0-cil xvfb xauth"
if ! dpkg -s $pkgs >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $pkgs >/dev/null
fi
export MONO_IOMAP=all
dotnet build Welnetix.sln -c Release -nologo -v q
nuget=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
log=$(mktemp)
set +e
xvfb-run -a mono "$nuget/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/Welnetix.Tests/bin/Release/net48/Welnetix.Tests.dll -parallel none 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
set -e
line=$(grep -E 'Total: [0-9]+' "$log" | tail -n 1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
rm -f "$log"
[ -n "$total" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]
