#!/usr/bin/env bash
# Stand-in for IIS (not the service's code): builds, then starts the SQL Server stand-in on the database script and the
# data scripts given, fastcgi-mono-server4 serving src/OrderShipmentNotification, and nginx in front of it, serving
# http://127.0.0.1:8080/OrderShipmentNotification.svc. Stops them all when stopped (Ctrl-C), or, given "-- command",
# after running that command, and then exits with its status.
# Usage: bash stubs/host.sh [data.sql ...] [-- command ...]
set -u
root=$(cd "$(dirname "$0")/.." && pwd)
app=$root/src/OrderShipmentNotification
scripts=("$app/App_Data/PromoStandard.sql")
while [ $# -gt 0 ] && [ "$1" != "--" ]; do scripts+=("$(realpath "$1")"); shift; done
[ $# -gt 0 ] && shift
dotnet build -v q -nologo "$root/OrderShipmentNotification.slnx" || exit 1
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
dotnet "$root/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll" "${scripts[@]}" &
LANG=en_US.UTF-8 fastcgi-mono-server4 /applications=/:"$app" /socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 &
cat > "$run/nginx.conf" <<EOF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run; fastcgi_temp_path $run; proxy_temp_path $run; uwsgi_temp_path $run; scgi_temp_path $run;
  server {
    listen 127.0.0.1:8080;
    root $app;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
EOF
nginx -p "$run" -c "$run/nginx.conf" &
for i in $(seq 120); do # until fastcgi-mono-server4 answers through nginx (502 until then)
  code=$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/OrderShipmentNotification.svc)
  [ "$code" != 000 ] && [ "$code" != 502 ] && break; sleep 1
done
echo "Serving http://127.0.0.1:8080/OrderShipmentNotification.svc"
if [ $# -gt 0 ]; then "$@"; else wait; fi
