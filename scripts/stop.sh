#!/usr/bin/env bash
# Stops the site started by scripts/start.sh on the given port (default 8080), by the saved process ids.
ROOT=$(cd "$(dirname "$0")/.." && pwd)
RUN=$ROOT/.run/${1:-${PORT:-8080}}
for f in "$RUN/nginx.pid.run" "$RUN/fastcgi.pid"; do
  [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null
  rm -f "$f"
done
exit 0
