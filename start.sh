#!/usr/bin/env bash
# The start: builds the game, starts the timer server stand-in on this machine and points the
# scripts' server at it (GAME_SERVER_URL), then runs the program on the typed commands.
set -e
cd "$(dirname "$0")"
PORT=${GAME_TIMER_PORT:-8765}
dotnet build stubs/TimerServer/TimerServer.csproj -nologo -v q >/dev/null
dotnet build host/Host.csproj -nologo -v q >/dev/null
READY=$(mktemp)
dotnet stubs/TimerServer/bin/Debug/net10.0/TimerServer.dll "$PORT" >"$READY" &
SERVER=$!
trap 'kill $SERVER 2>/dev/null; rm -f "$READY"' EXIT
# The server prints its address once it listens.
for i in $(seq 1 100); do [ -s "$READY" ] && break; kill -0 $SERVER 2>/dev/null || break; sleep 0.1; done
export GAME_SERVER_URL=http://127.0.0.1:$PORT
dotnet host/bin/Debug/net10.0/GameHost.dll "$@"
