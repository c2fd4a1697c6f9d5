#!/usr/bin/env bash
# Starts the server stand-in (stubs/server), then the app on the console; the server stops with the app.
set -e
cd "$(dirname "$0")"
port=${GALTAVAN_PORT:-5080}
dotnet build stubs/server -nologo -v q > /tmp/galtavan-build.log || { cat /tmp/galtavan-build.log; exit 1; }
dotnet build 001_GALTAVAN/src/GALTAVAN/GALTAVAN.Droid -nologo -v q > /tmp/galtavan-build.log || { cat /tmp/galtavan-build.log; exit 1; }
dotnet stubs/server/bin/Debug/net10.0/Server.dll --urls "http://127.0.0.1:$port" > /dev/null &
server=$!
trap 'kill $server 2> /dev/null' EXIT
until (exec 3<> "/dev/tcp/127.0.0.1/$port") 2> /dev/null; do sleep 0.3; done
GALTAVAN_SERVER="http://127.0.0.1:$port" GALTAVAN_STRIPE="http://127.0.0.1:$port" \
    dotnet 001_GALTAVAN/src/GALTAVAN/GALTAVAN.Droid/bin/Debug/net10.0/GALTAVAN.Droid.dll
