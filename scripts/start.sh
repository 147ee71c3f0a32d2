#!/usr/bin/env bash
# Starts MariaDB (loading the schema), builds the site and serves it on 127.0.0.1:$PORT
# through fastcgi-mono-server4 behind nginx. Stop it with scripts/stop.sh.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
RUN=$ROOT/.run/$PORT
mkdir -p "$RUN"

if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe >"$ROOT/.run/mysqld.log" 2>&1 &)
  for i in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -e "CREATE DATABASE IF NOT EXISTS ixrario;
  CREATE USER IF NOT EXISTS 'ixrario'@'localhost' IDENTIFIED BY 'ixrario';
  CREATE USER IF NOT EXISTS 'ixrario'@'127.0.0.1' IDENTIFIED BY 'ixrario';
  GRANT ALL ON ixrario.* TO 'ixrario'@'localhost';
  GRANT ALL ON ixrario.* TO 'ixrario'@'127.0.0.1';"
mysql ixrario < "$ROOT/src/App_Data/schema.sql"

dotnet build "$ROOT/src/IXRARIO.WEB.csproj" -nologo -v q
mkdir -p "$ROOT/src/RDownload"

"$ROOT/scripts/stop.sh" "$PORT" >/dev/null 2>&1 || true
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/body;
  fastcgi_temp_path $RUN/fastcgi;
  proxy_temp_path $RUN/proxy;
  uwsgi_temp_path $RUN/uwsgi;
  scgi_temp_path $RUN/scgi;
  client_max_body_size 8m;
  include /etc/nginx/mime.types;
  server {
    listen 127.0.0.1:$PORT;
    location / {
      root $ROOT/src;
      index login.aspx;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
cd "$ROOT/src"
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:$FCGI_PORT \
  >"$RUN/fastcgi.log" 2>&1 </dev/null &
echo $! >"$RUN/fastcgi.pid"
nohup nginx -c "$RUN/nginx.conf" >"$RUN/nginx.log" 2>&1 </dev/null &
echo $! >"$RUN/nginx.pid.run"

for i in $(seq 120); do
  code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/login.aspx" || true)
  [ "$code" = "200" ] && break
  sleep 1
done
[ "$code" = "200" ] || { echo "the site did not answer (HTTP $code); see $RUN/fastcgi.log" >&2; exit 1; }
echo "The site is running at http://127.0.0.1:$PORT/login.aspx"
