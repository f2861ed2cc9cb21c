#!/usr/bin/env bash
# The start: builds the game, starts the timer server stand-in on this machine and points the
# scripts' server at it (GAME_SERVER_URL), then runs the program on the typed commands.
set -e
cd "$(dirname "$0")"
PORT=${GAME_TIMER_PORT:-8765}
dotnet build stubs/TimerServer/TimerServer.csproj -nologo -v q >/dev/null
dotnet build host/Host.csproj -nologo -v q >/dev/null
dotnet stubs/TimerServer/bin/Debug/net10.0/TimerServer.dll "$PORT" >/dev/null &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
for i in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done
export GAME_SERVER_URL=http://127.0.0.1:$PORT
dotnet host/bin/Debug/net10.0/GameHost.dll "$@"
