#!/usr/bin/env bash
# Builds the site and serves it at http://127.0.0.1:8080/ (fastcgi-mono-server4 behind nginx) until stopped.
set -e
cd "$(dirname "$0")"
dotnet build src/WebService4ExtJS
fastcgi-mono-server4 /applications=/:"$PWD/src/WebService4ExtJS" /socket=tcp:127.0.0.1:9000 &
trap 'kill $! 2>/dev/null' EXIT
nginx -p "$PWD/" -c nginx.conf
