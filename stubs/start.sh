#!/usr/bin/env bash
# Starts the ForestAll server stand-in in the background, then the host stand-in with the plug-in loaded.
# Usage: bash stubs/start.sh   (under a display, or: xvfb-run -a bash stubs/start.sh)
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Zenvarel.slnx -v q -nologo
mkdir -p ~/.fonts
[ -f ~/.fonts/msyh.ttf ] || cp /usr/share/fonts/truetype/droid/DroidSansFallbackFull.ttf ~/.fonts/msyh.ttf 2>/dev/null || true
export MONO_IOMAP=all
mono stubs/Server/bin/Debug/net48/ForestAllServer.exe 18080 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
mono stubs/Host/bin/Debug/net48/ZalteVex.Host.exe "$PWD/src/bin/Debug/net48/ZalteVex.Zenvarel.dll"
