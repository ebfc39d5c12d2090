#!/usr/bin/env bash
# Builds the program, starts the stand-ins in the background and runs the program under Mono
# with the tr-TR culture: on the desktop's display, or under Xvfb where there is none.
set -eu
cd "$(dirname "$0")/.."
export LANG=tr_TR.UTF-8 MONO_IOMAP=all
dotnet build app/BrideBex.csproj -v q
scripts/stubs.sh start
trap 'scripts/stubs.sh stop' EXIT
if [ -n "${DISPLAY:-}" ]; then
  mono app/bin/Debug/net48/BrideBex.exe
else
  xvfb-run -a -s "-screen 0 1280x900x24" mono app/bin/Debug/net48/BrideBex.exe
fi
