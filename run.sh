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

# The vendor's web service: a stand-in on this machine, reached as the proxy of every HTTP request.
vendor_port=${VENDOR_PORT:-18080}
mono "$root/stubs/VendorService/bin/Debug/net48/VendorService.exe" "$vendor_port" &
started+=($!)
for _ in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$vendor_port") 2>/dev/null && break; sleep 0.2; done
export http_proxy=http://127.0.0.1:$vendor_port

# ffmpeg.exe and iexplore.exe: stand-ins in stubs/, first on PATH.
export PATH="$root/stubs:$PATH"
# The watermark's font simhei.ttf and the default output folder C:\Videos\ (C:/Videos/ once the
# ffmpeg stand-in maps it) belong in the working folders of the program and of the tests.
for dir in "$root/VideoConverterTool/bin/Debug/net48" "$root/tests/VideoConverterTool.Tests/bin/Debug/net48"; do
  ln -sf /usr/share/fonts/truetype/wqy/wqy-zenhei.ttc "$dir/simhei.ttf"
  mkdir -p "$dir/C:/Videos"
done
if [ "${1:-}" = test ]; then
  dotnet test "$root/VideoConverterTool.slnx" --no-build -nologo "${@:2}"
else
  cd "$root/VideoConverterTool/bin/Debug/net48"
  mono VideoConverterTool.exe
fi
