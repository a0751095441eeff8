#!/usr/bin/env bash
# Starts BriveTra the way a user would: builds if needed, starts the stand-ins on 127.0.0.1 (their
# data stays in .data/), writes CnStringERP.txt and CnStringPOS.txt beside the exe where they are
# missing, runs the program under Mono on $DISPLAY and stops the stand-ins when it ends.
set -euo pipefail
cd "$(dirname "$0")"
command -v mono >/dev/null || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete; }
dotnet build BriveTra.sln > /dev/null
port=${BRIVETRA_SQL_PORT:-14330}
trap 'kill $standin_pids 2>/dev/null' EXIT
source stubs/start.sh .data
exe=src/bin/Debug/net48
for db in ERP POS; do
  [ -f "$exe/CnString$db.txt" ] || printf 'Data Source=127.0.0.1,%s;Initial Catalog=%s;User ID=sa;Password=sa;Encrypt=False' "$port" "$db" > "$exe/CnString$db.txt"
done
MONO_IOMAP=all mono "$exe/BriveTra.exe"
