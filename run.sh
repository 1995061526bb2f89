#!/usr/bin/env bash
# ./run.sh test   installs what is missing, builds, runs the tests
# ./run.sh start  installs what is missing, builds, creates the database when it is missing,
#                 serves the site on http://127.0.0.1:${PORT:-8080}/ until stopped
# ./run.sh serve ROOT PORT   serves an already built web root (used by start and by the tests)
set -euo pipefail
top=$(cd "$(dirname "$0")" && pwd)
web="$top/SELVEVAN.WebUI/src"

install() {
    local missing=()
    for p in mono-complete mono-fastcgi-server4 nginx-light sqlite3; do
        dpkg -s "$p" >/dev/null 2>&1 || missing+=("$p")
    done
    if [ ${#missing[@]} -gt 0 ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
    fi
}

build() {
    dotnet build "$top/SELVEVAN.sln" -nologo -v q
}

serve() {
    local root=$1 port=$2 run fcgi
    run=$(mktemp -d) && chmod 755 "$run"
    fcgi=$((port + 1000))
    mkdir -p "$run/tmp"
    cat > "$run/nginx.conf" <<EOF
worker_processes 1;
daemon off;
pid $run/nginx.pid;
error_log $run/nginx_error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_max_body_size 20m;
    client_body_temp_path $run/tmp/body;
    fastcgi_temp_path $run/tmp/fastcgi;
    proxy_temp_path $run/tmp/proxy;
    uwsgi_temp_path $run/tmp/uwsgi;
    scgi_temp_path $run/tmp/scgi;
    server {
        listen 127.0.0.1:$port;
        root $root;
        location ~* ^/(glb|App_Data|bin|obj)(/|$) { return 404; }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_index index.html;
            fastcgi_pass 127.0.0.1:$fcgi;
        }
    }
}
EOF
    fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$fcgi /loglevels=Error &
    local mono_pid=$!
    trap 'kill $mono_pid 2>/dev/null; kill $(cat "$run/nginx.pid" 2>/dev/null) 2>/dev/null; rm -rf "$run"' EXIT INT TERM
    /usr/sbin/nginx -c "$run/nginx.conf" &
    wait
}

case "${1:-}" in
    test)
        install
        build
        dotnet test "$top/tests/SELVEVAN.Tests/SELVEVAN.Tests.csproj" -nologo
        ;;
    start)
        install
        build
        [ -f "$web/App_Data/SELVEVAN.db" ] || sqlite3 "$web/App_Data/SELVEVAN.db" < "$web/App_Data/SELVEVAN.sql"
        echo "SELVEVAN on http://127.0.0.1:${PORT:-8080}/ (Ctrl-C stops it)"
        serve "$web" "${PORT:-8080}"
        ;;
    serve)
        serve "$2" "$3"
        ;;
    *)
        echo "usage: ./run.sh test | start" >&2
        exit 2
        ;;
esac
