#!/usr/bin/env bash
# Starts Manage.Web at http://127.0.0.1:PORT/ : nginx in front of fastcgi-mono-server4, until stopped.
# Usage: bash start.sh [PORT] [WEBROOT]   (defaults: 8080, src/Manage.Web as built by dotnet build)
set -e
port=${1:-8080}
root=$(cd "${2:-$(dirname "$0")/src/Manage.Web}" && pwd)
run=$(mktemp -d)
mono_port=$(python3 -c "import socket; s = socket.socket(); s.bind(('127.0.0.1', 0)); print(s.getsockname()[1])")
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 0' TERM INT
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/error.log;
daemon off;
events {}
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:$port;
        root $root;
        location / {
            fastcgi_pass 127.0.0.1:$mono_port;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$mono_port &
nginx -p "$run" -c "$run/nginx.conf" &
echo "Manage.Web: http://127.0.0.1:$port/"
wait
