#!/usr/bin/env bash
# Builds, starts the game server stand-in on 127.0.0.1 and runs the example with the game's HTTP
# pointed at it through http_proxy (set for the run only, not for the restore).
set -e
cd "$(dirname "$0")/.."
PORT=${PORT:-18080}
dotnet build example/Example.csproj -v q -nologo
dotnet build stubs/server/Server.csproj -v q -nologo
dotnet stubs/server/bin/Debug/net10.0/GameServer.dll --port "$PORT" --version "${VERSION:-18}" &
SERVER=$!
trap 'kill $SERVER' EXIT
sleep 2
http_proxy=http://127.0.0.1:$PORT dotnet example/bin/Debug/net10.0/Example.dll "$@"
