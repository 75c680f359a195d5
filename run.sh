#!/usr/bin/env bash
# Builds and starts the video converter under mono; "./run.sh test" builds and runs the tests.
# This is the one place that prepares the environment the program and the tests run in.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
started=()
cleanup() { for pid in "${started[@]}"; do kill "$pid" 2>/dev/null || true; done; }
trap cleanup EXIT

if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 -screen 0 1280x800x24 >/dev/null 2>&1 &
  started+=($!)
  export DISPLAY=:99
fi

dotnet build "$root/VideoConverterTool.slnx" -nologo -v q
if [ "${1:-}" = test ]; then
  dotnet test "$root/VideoConverterTool.slnx" --no-build -nologo
else
  cd "$root/002_VideoConverterTool/src/bin/Debug/net48"
  mono VideoConverterTool.exe
fi
