#!/usr/bin/env bash
# Serves the site on http://127.0.0.1:PORT/ through fastcgi-mono-server4 behind nginx, in the foreground.
# Usage: ./start.sh [PORT (8080)] [WEBROOT (src)]; the FastCGI server listens on PORT+1.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
root=$(cd "${2:-$here/src}" && pwd)
fcgi=$((port + 1))
[ -f "$root/bin/IT_Project_2014.dll" ] || dotnet build "$here/src"
[ -f "$root/App_Data/aspnetdb.sqlite" ] || sqlite3 "$root/App_Data/aspnetdb.sqlite" < "$root/App_Data/aspnetdb.sql"
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  scgi_temp_path $run/scgi;
  uwsgi_temp_path $run/uwsgi;
  server {
    listen 127.0.0.1:$port;
    root $root;
    index index.aspx;
    location /App_Data/ { return 404; }
    location / {
      include /etc/nginx/fastcgi.conf;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$fcgi;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$fcgi &
mono=$!
nginx -p "$run" -c "$run/nginx.conf" &
web=$!
trap 'kill $web $mono 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
echo "Serving http://127.0.0.1:$port/"
wait $web
