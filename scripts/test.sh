#!/usr/bin/env bash
# Builds everything and runs all the tests under Mono with the tr-TR culture, on a display of
# their own (Xvfb), with fresh stand-ins started before and stopped after.
set -eu
cd "$(dirname "$0")/.."
export LANG=tr_TR.UTF-8 MONO_IOMAP=all
dotnet build BrideBex.slnx -v q
export DATA=.data/test
scripts/stubs.sh start --fresh
n=90
while [ -e "/tmp/.X$n-lock" ] || [ -e "/tmp/.X11-unix/X$n" ]; do n=$((n + 1)); done
Xvfb ":$n" -screen 0 1280x900x24 -nolisten tcp >/dev/null 2>&1 &
xvfb=$!
trap 'kill $xvfb; scripts/stubs.sh stop' EXIT
for _ in $(seq 100); do [ -e "/tmp/.X11-unix/X$n" ] && break; sleep 0.1; done
export DISPLAY=":$n"
dotnet test BrideBex.slnx --no-build --logger "console;verbosity=normal"
