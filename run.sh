#!/usr/bin/env bash
# Serves the pages at http://127.0.0.1:8080/ from the folder it is called in, until it is ended.
here=$(cd "$(dirname "$0")" && pwd)
work=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$work"' EXIT
trap exit INT TERM
fastcgi-mono-server4 /applications=/:"$here/src/" /socket=tcp:127.0.0.1:9000 &
nginx -e stderr -p "$work" -c "$here/nginx.conf" &
wait
