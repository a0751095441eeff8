#!/usr/bin/env bash
# Installs what is missing (Mono and Xvfb from Debian's packages), builds everything and runs the
# tests under Mono. Run from anywhere as root: bash test.sh
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth
fi
dotnet build BriveTra.sln
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
  tests/BriveTra.Tests/bin/Debug/net48/BriveTra.Tests.dll
