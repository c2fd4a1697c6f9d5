#!/usr/bin/env bash
# Starts the server stand-in (stubs/server) unless one already answers on the port, then the app on
# the console; a server started here stops with the app.
set -e
cd "$(dirname "$0")"
port=${GALTAVAN_PORT:-5080}
for project in stubs/server GALTAVAN.Droid; do
    dotnet build "$project" -nologo -v q > /tmp/galtavan-build.log || { cat /tmp/galtavan-build.log; exit 1; }
done
if ! (exec 3<> "/dev/tcp/127.0.0.1/$port") 2> /dev/null; then
    dotnet stubs/server/bin/Debug/net10.0/Server.dll --urls "http://127.0.0.1:$port" > /dev/null &
    server=$!
    trap 'kill $server 2> /dev/null' EXIT
    until (exec 3<> "/dev/tcp/127.0.0.1/$port") 2> /dev/null; do sleep 0.3; done
fi
GALTAVAN_SERVER="http://127.0.0.1:$port" GALTAVAN_STRIPE="http://127.0.0.1:$port" \
    dotnet GALTAVAN.Droid/bin/Debug/net10.0/GALTAVAN.Droid.dll
