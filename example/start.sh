#!/bin/bash
# Starts the example: builds it, starts the SQL Server stand-in on 127.0.0.1:14330, then the editor
# (under Xvfb when there is no display). An optional argument is a file to open.
root="$(cd "$(dirname "$0")/.." && pwd)"
bash "$root/example/printer.sh" || exit 1
dotnet build "$root/stubs/SqlServer/SqlServer.csproj" -c Release -v q -nologo || exit 1
dotnet build "$root/example/Example.csproj" -c Release -v q -nologo || exit 1
mkdir -p "$root/example/data"
dotnet "$root/stubs/SqlServer/bin/Release/net10.0/SqlServer.dll" 14330 "$root/example/data/templates.db" &
server=$!
trap 'kill $server' EXIT
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then
  mono "$root/example/bin/Release/net48/Example.exe" "$@"
else
  xvfb-run -a -s "-screen 0 1280x1024x24" mono "$root/example/bin/Release/net48/Example.exe" "$@"
fi
