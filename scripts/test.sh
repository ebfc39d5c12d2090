#!/usr/bin/env bash
# Builds everything and runs all the tests under Mono with the tr-TR culture, with fresh
# stand-ins started before and stopped after.
set -eu
cd "$(dirname "$0")/.."
export LANG=tr_TR.UTF-8 MONO_IOMAP=all
dotnet build BrideBex.slnx -v q
export DATA=.data/test
scripts/stubs.sh start --fresh
trap 'scripts/stubs.sh stop' EXIT
xvfb-run -a -s "-screen 0 1280x900x24" dotnet test BrideBex.slnx --no-build --logger "console;verbosity=normal"
