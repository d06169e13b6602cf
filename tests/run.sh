#!/bin/bash
# Builds the library, the stand-ins and the tests, then runs every test under Mono and Xvfb.
# Prints "N passed, N failed" last; exits non-zero on any failure.
cd "$(dirname "$0")/.."
bash example/printer.sh || exit 1
dotnet build stubs/SqlServer/SqlServer.csproj -c Release -v q -nologo || exit 1
dotnet build tests/Tests.csproj -c Release -v q -nologo || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: *//')
rm -f tests/results.xml
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" \
  mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/bin/Release/net48/Tests.dll -noshadow -xml tests/results.xml
status=$?
passed=$(grep -o '<assembly [^>]*' tests/results.xml 2>/dev/null | grep -o ' passed="[0-9]*"' | grep -o '[0-9]*')
failed=$(grep -o '<assembly [^>]*' tests/results.xml 2>/dev/null | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*')
echo "${passed:-0} passed, ${failed:-1} failed"
[ "$status" = 0 ] && [ "${failed:-1}" = 0 ] && [ "${passed:-0}" != 0 ]
