#!/usr/bin/env bash
# Starts or stops the site: fastcgi-mono-server4 behind nginx on 127.0.0.1.
#   bash site.sh start [PORT]    builds, lays the site out in $SITE_DIR (default .site/) and serves it on PORT (default 8080)
#   bash site.sh stop
set -euo pipefail
cd "$(dirname "$0")"
SITE=${SITE_DIR:-$PWD/.site}
PORT=${2:-8080}
FCGI=$((PORT + 1000))
RUN=$SITE/run

case "${1:-}" in
start)
  dotnet build IxvaRa.sln -nologo -v q
  mkdir -p "$SITE/bin" "$SITE/Modules/FriendLik" "$RUN/tmp"
  cp -r web/. "$SITE/"
  (cd IxvaRa.Modules.FriendLik/src && find . -type f ! -name '*.cs' -exec cp --parents {} "$SITE/Modules/FriendLik/" \;)
  for p in IxvaRa.Data.User IxvaRa.Modules.FriendLik IxvaRa.ControlData IxvaRa.DataAccess IxvaRa.Base stubs/IxvaRa.Stubs; do
    cp "$p/bin/Debug/net48/${p#stubs/}.dll" "$SITE/bin/"
  done
  nohup fastcgi-mono-server4 --applications=/:"$SITE" --socket=tcp:127.0.0.1:$FCGI > "$RUN/fastcgi.log" 2>&1 &
  echo $! > "$RUN/fastcgi.pid"
  cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN/tmp/body;
    fastcgi_temp_path $RUN/tmp/fastcgi;
    proxy_temp_path $RUN/tmp/proxy;
    uwsgi_temp_path $RUN/tmp/uwsgi;
    scgi_temp_path $RUN/tmp/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_index Default.aspx;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FCGI;
        }
    }
}
CONF
  nginx -c "$RUN/nginx.conf"
  for i in $(seq 1 120); do
    if curl -sf -o /dev/null "http://127.0.0.1:$PORT/Default.aspx?p=home"; then
      echo "site: http://127.0.0.1:$PORT/Default.aspx?p=home"
      exit 0
    fi
    sleep 1
  done
  echo "site did not start; see $RUN/fastcgi.log" >&2
  exit 1
  ;;
stop)
  [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop || true
  [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
  rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
  ;;
*)
  echo "usage: bash site.sh start [PORT] | stop" >&2
  exit 2
  ;;
esac
