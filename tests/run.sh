#!/usr/bin/env bash
# Builds, starts Xvfb and the lab network (stubs/lab.sh), runs every test inside the program's
# namespace, then removes what it made.
set -eu
cd "$(dirname "$0")/.."
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1 MONO_IOMAP=all
dotnet build tests/XENAX_Ethernet_Installer.Tests -c Release
display=:$((90 + RANDOM % 9))
Xvfb $display -screen 0 1400x900x24 >/dev/null 2>&1 &
xvfb=$!
trap 'stubs/lab.sh stop; kill $xvfb 2>/dev/null || true' EXIT
stubs/lab.sh start >/dev/null
DISPLAY=$display stubs/lab.sh run dotnet test tests/XENAX_Ethernet_Installer.Tests -c Release --no-build "$@"
