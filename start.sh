#!/bin/bash
# Builds the site and serves it on http://127.0.0.1:8080 until stopped.
set -e
cd "$(dirname "$0")"
npm ci --no-audit --no-fund
npm run build
dotnet build src/Site.csproj
mkdir -p .run
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -p "$PWD/" -c "$PWD/nginx.conf"
