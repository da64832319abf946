#!/usr/bin/env bash
# Starts the local PostgreSQL 15 and makes the stand-in server's database "erp" (role erp/erp)
# with schema.sql loaded. Run as root.
set -e
cd "$(dirname "$0")"
runuser -u postgres -- pg_ctlcluster 15 main start 2>/dev/null || true
until runuser -u postgres -- pg_isready -q -h 127.0.0.1; do sleep 0.5; done
runuser -u postgres -- psql -q -h /var/run/postgresql -c "create role erp login password 'erp'" 2>/dev/null || true
runuser -u postgres -- psql -q -h /var/run/postgresql -c "create database erp owner erp" 2>/dev/null || true
PGPASSWORD=erp psql -q -h 127.0.0.1 -U erp -d erp -f Server/schema.sql >/dev/null
