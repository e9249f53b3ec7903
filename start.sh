#!/usr/bin/env bash
# Builds the site, creates and seeds its databases when missing (--fresh: anew) and serves it
# on http://127.0.0.1:8080/ through nginx and fastcgi-mono-server4, in the background.
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)

[ -f /tmp/xf-nginx.pid ] && kill "$(cat /tmp/xf-nginx.pid)" 2>/dev/null || true
pkill -f 'fastcgi-mono-server4.exe' || true
sleep 1
pg_lsclusters -h | grep -q . || pg_createcluster 15 main
pg_lsclusters -h | grep -q online || pg_ctlcluster 15 main start
psql_admin() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA "$@"; }
until psql_admin -c 'select 1' >/dev/null 2>&1; do sleep 1; done
[ "$(psql_admin -c "select 1 from pg_roles where rolname='xfuser'")" = 1 ] ||
    psql_admin -c "create role xfuser login password 'xfpass'"
for db in xfsystem xfsystem2; do
    [ "${1:-}" = --fresh ] && psql_admin -c "drop database if exists $db"
    if [ "$(psql_admin -c "select 1 from pg_database where datname='$db'")" != 1 ]; then
        psql_admin -c "create database $db owner xfuser"
        PGPASSWORD=xfpass psql -h 127.0.0.1 -U xfuser -d $db -v ON_ERROR_STOP=1 -q -f src/App_Data/CreateDatabase.sql
    fi
done

dotnet build src/SystemWebApp.csproj -nologo -v q

nohup fastcgi-mono-server4 /applications=/:"$root/src/" /socket=tcp:127.0.0.1:9001 >/tmp/xf-fastcgi.log 2>&1 &
nginx -p "$root/" -c deploy/nginx.conf
for i in $(seq 1 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/AppSystem/LoginPage.aspx && exit 0
    sleep 1
done
echo "the site did not answer; see /tmp/xf-fastcgi.log" >&2
exit 1
