#!/usr/bin/env bash
# bash run.sh test  : builds everything and runs all tests (Xvfb, the brasanex stand-in with test data).
# bash run.sh start : builds and starts the program against the brasanex stand-in with its sample data.
set -euo pipefail
cd "$(dirname "$0")"
PORT=8741   # the address in PrijemMaterialu/app.config
export MONO_IOMAP=all
# Mono's registry lacks the Run key that Windows always has (Setup.SetStartWithWindows opens it).
mkdir -p /etc/mono/registry/LocalMachine/software/microsoft/windows/currentversion/run
pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait' EXIT

stand_in() {
  dotnet build -c Release -v q stubs/brasanex
  dotnet stubs/brasanex/bin/Release/net10.0/Brasanex.dll --urls "http://127.0.0.1:$PORT" --data "$1" \
    --Logging:LogLevel:Default=Warning &
  pids+=($!)
  for _ in $(seq 100); do (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && return; sleep 0.2; done
  echo "the brasanex stand-in did not start" >&2; exit 1
}

case "${1:-}" in
  test)
    if [ -z "${DISPLAY:-}" ]; then
      Xvfb :99 -screen 0 1280x1024x24 & pids+=($!)
      export DISPLAY=:99
    fi
    stand_in tests/data.xml
    dotnet test tests -c Release
    ;;
  start)
    dotnet build -c Release PrijemMaterialu
    stand_in stubs/brasanex/data.xml
    mono PrijemMaterialu/bin/Release/net48/PrijemMaterialu.exe
    ;;
  *) echo "usage: bash run.sh test|start" >&2; exit 2 ;;
esac
