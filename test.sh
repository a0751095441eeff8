#!/usr/bin/env bash
# Installs what is missing (Mono and Xvfb from Debian's packages), builds everything, starts the
# stand-ins on a fresh data folder and runs the tests under Mono. As root: bash test.sh
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth
fi
dotnet build BriveTra.sln
data=$(mktemp -d)
export BRIVETRA_SQLSERVER=127.0.0.1,${BRIVETRA_SQL_PORT:-14330} BRIVETRA_TAXSERVER_DATA=$data/tax
trap 'kill $standin_pids 2>/dev/null; rm -rf "$data"' EXIT
source stubs/start.sh "$data"
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
  tests/BriveTra.Tests/bin/Debug/net48/BriveTra.Tests.dll
