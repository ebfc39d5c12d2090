#!/usr/bin/env bash
# Starts or stops the stand-ins the program and its tests need, in the background:
# SQL Server (TDS -> SQLite) on 127.0.0.1:14330, the control panel on localhost:8080 and the
# e-invoice integrator on 127.0.0.1:8090. Data and logs go under .data/ (DATA overrides it).
# Usage: scripts/stubs.sh start [--fresh] | stop
set -u
cd "$(dirname "$0")/.."
DATA=${DATA:-.data}
case "${1:-}" in
start)
  if [ "${2:-}" = "--fresh" ]; then rm -rf "$DATA"; fi
  mkdir -p "$DATA"
  "$0" stop >/dev/null 2>&1
  python3 stubs/SqlServer/sqlserver.py --port 14330 --data "$DATA/sql" --db db >"$DATA/sqlserver.log" 2>&1 &
  echo $! >"$DATA/sqlserver.pid"
  python3 stubs/FlapPanel/flappanel.py >"$DATA/flappanel.log" 2>&1 &
  echo $! >"$DATA/flappanel.pid"
  python3 stubs/Entegrator/entegrator.py --port 8090 --data "$DATA/entegrator" >"$DATA/entegrator.log" 2>&1 &
  echo $! >"$DATA/entegrator.pid"
  for port in 14330 8080 8090; do
    for _ in $(seq 50); do
      (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
      sleep 0.2
    done
  done
  ;;
stop)
  for f in "$DATA"/*.pid; do
    [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null
    rm -f "$f"
  done
  ;;
*) echo "usage: $0 start [--fresh] | stop" >&2; exit 2 ;;
esac
