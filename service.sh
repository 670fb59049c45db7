#!/usr/bin/env bash
# Starts or stops the service under mono-service: bash service.sh start | stop
set -euo pipefail
cd "$(dirname "$0")"
lock=${SSM_LOCK:-/tmp/ssm-service.lock}
eventlog=${SSM_EVENTLOG:-/var/log/ssm-eventlog}
case "${1:-start}" in
  start)
    dotnet build SimpleServerMonitorService/SimpleServerMonitorService.csproj -nologo -v q >/dev/null
    mkdir -p "/usr/share/Simple Server Monitor" "$eventlog"
    MONO_IOMAP=all MONO_EVENTLOG_TYPE="local:$eventlog" \
      mono-service -l:"$lock" -d:"$PWD/SimpleServerMonitorService/bin/Debug/net48" SimpleServerMonitorService.exe
    echo "started, pid $(sleep 1; cat "$lock")" ;;
  stop)
    kill -TERM "$(cat "$lock")" && echo stopped ;;
  *)
    echo "usage: bash service.sh start|stop" >&2; exit 2 ;;
esac
