#!/usr/bin/env bash
# Starts one site: bash webhost/start.sh SITE_ROOT (DotNet11/src or iPluginUsrCtrlSample/src)
# on http://127.0.0.1:$PORT/ (a setting, 8080 when unset), until it is stopped.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$1" && pwd)
port=${PORT:-8080}
run=$(mktemp -d)
# The ISM stand-in (stubs/, built by make -C stubs)
export LD_LIBRARY_PATH=$here/../stubs
fastcgi-mono-server4 /applications=/:"$root" /socket=unix /filename="$run/fastcgi.socket" &
server=$!
sed -e "s|@USER@|$(id -un)|g" -e "s|@RUN@|$run|g" -e "s|@PORT@|$port|g" -e "s|@ROOT@|$root|g" "$here/nginx.conf" > "$run/nginx.conf"
nginx -c "$run/nginx.conf" -g 'daemon off;' &
proxy=$!
trap 'kill $server $proxy 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 0' TERM INT
echo "Serving $root on http://127.0.0.1:$port/"
wait
