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
xml=$(mktemp)
# The result file is judged, not the runner's exit code: under Mono, WinForms finalizers may still fail
# after the run, at process exit, when the X display is gone.
xvfb-run -a mono "$nuget/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/Welnetix.Tests/bin/Release/net48/Welnetix.Tests.dll -parallel none -noappdomain -xml "$xml" || true
count() { grep -o "<assembly [^>]*" "$xml" | sed -nE "s/.* $1=\"([0-9]+)\".*/\1/p" | head -n 1; }
passed=$(count passed); failed=$(count failed); errors=$(count errors)
rm -f "$xml"
[ -n "$passed" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$passed passed, $((failed + errors)) failed"
[ "$passed" -gt 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]
