#!/usr/bin/env bash
# Stops the site started by scripts/start.sh on the given port (default 8080), by the saved process ids.
ROOT=$(cd "$(dirname "$0")/.." && pwd)
RUN=$ROOT/.run/${1:-${PORT:-8080}}
for f in "$RUN/nginx.pid.run" "$RUN/fastcgi.pid"; do
  if [ -f "$f" ]; then
    pid=$(cat "$f")
    kill "$pid" 2>/dev/null
    for i in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
    rm -f "$f"
  fi
done
exit 0
