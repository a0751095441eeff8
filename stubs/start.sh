# Starts the stand-ins on 127.0.0.1, each with its data folder under $1, and waits until they listen.
# Sourced by run.sh and test.sh, which stop them by the process ids in $standin_pids.
standin_pids=""
start_standin() {
  dotnet "$1" "$2" "$3" > "$3.log" 2>&1 &
  standin_pids="$standin_pids $!"
  for _ in $(seq 100); do grep -q listening "$3.log" && return 0; sleep 0.2; done
  cat "$3.log"
  return 1
}
mkdir -p "$1"
start_standin stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll "${BRIVETRA_SQL_PORT:-14330}" "$1/sql"
start_standin stubs/TaxServer/bin/Debug/net10.0/TaxServer.dll 18080 "$1/tax"
