#!/usr/bin/env bash
# Installs what is missing (Debian packages), starts the site and runs the tests against it.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
PACKAGES="mono-complete mono-fastcgi-server4 nginx-light mariadb-server libgdiplus fonts-dejavu-core poppler-utils curl"
missing=""
for p in $PACKAGES; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
export PORT=${PORT:-8080}
"$ROOT/scripts/start.sh"
trap '"$ROOT/scripts/stop.sh" "$PORT"' EXIT
SITE_URL="http://127.0.0.1:$PORT/" dotnet test "$ROOT/tests/IXRARIO.Tests.csproj" -nologo
