#!/usr/bin/env bash
# Starts the stand-ins the editor talks to: PostgreSQL with fresh sample data, and the
# application server on the FacadeURL of src/App.config, in the background.
set -e
cd "$(dirname "$0")"
bash db.sh
dotnet build -v q -nologo Server/TemplateServer.csproj >/dev/null
url=$(grep -o 'http://127.0.0.1:[0-9]*/' ../src/App.config)
# End only the server this script started the previous time, and wait until it has let go of the URL.
pidfile=Server/bin/TemplateServer.pid
if [ -f "$pidfile" ] && kill "$(cat "$pidfile")" 2>/dev/null; then
    while kill -0 "$(cat "$pidfile")" 2>/dev/null; do sleep 0.2; done
fi
nohup mono Server/bin/Debug/net48/TemplateServer.exe "$url" "Host=127.0.0.1;Username=erp;Password=erp;Database=erp" > /tmp/TemplateServer.log 2>&1 &
echo $! > "$pidfile"
until curl -s -o /dev/null "$url"; do sleep 0.5; done
