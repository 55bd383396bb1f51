#!/usr/bin/env bash
# Builds the site, lays it out in ./site and serves it on http://127.0.0.1:8080/ :
# fastcgi-mono-server4 on 127.0.0.1:9080 behind nginx, both from Debian
# (apt-get install mono-complete mono-fastcgi-server4 nginx-light).
# nginx runs in the foreground: Ctrl+C stops both servers, as does, from another shell,
# kill $(cat /tmp/lotse-site/nginx.pid). Logs, pid and nginx's temp folders go to $RUN.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD/site
RUN=${RUN:-/tmp/lotse-site}
export MONO_IOMAP=all
for c in dotnet fastcgi-mono-server4 nginx; do
  command -v $c > /dev/null || { echo "$c missing: apt-get install mono-complete mono-fastcgi-server4 nginx-light"; exit 1; }
done

mkdir -p "$RUN"
dotnet build 001_EldalorLotseProjekt/EldalorLotseProjekt.csproj > "$RUN/build.log" 2>&1 \
  || { grep -E ": error " "$RUN/build.log" | sort -u | head -20; exit 1; }
[ "$(id -u)" = 0 ] && USER_LINE="user root;" || USER_LINE=""
cat > "$RUN/nginx.conf" <<EOF
$USER_LINE
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
  access_log $RUN/access.log;
  # the upload limit is Web.config's maxRequestLength: Mono refuses a larger request, Application_Error handles it
  client_max_body_size 0;
  client_body_temp_path $RUN/body;
  proxy_temp_path $RUN/proxy;
  fastcgi_temp_path $RUN/fastcgi;
  uwsgi_temp_path $RUN/uwsgi;
  scgi_temp_path $RUN/scgi;
  server {
    listen 127.0.0.1:8080;
    root $ROOT;
    location / {
      fastcgi_pass 127.0.0.1:9080;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
EOF

fastcgi-mono-server4 /applications=/:"$ROOT"/ /socket=tcp:127.0.0.1:9080 > "$RUN/fastcgi.log" 2>&1 &
MONO_PID=$!
trap 'kill $MONO_PID 2>/dev/null' EXIT
echo "Serving http://127.0.0.1:8080/License.aspx (logs in $RUN); stop with Ctrl+C"
nginx -e "$RUN/error.log" -c "$RUN/nginx.conf"
