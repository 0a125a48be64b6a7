#!/bin/sh
# Makes the local PostgreSQL database that stands in for the module's SQL Server databases (App.config: HX and
# K3 both point at it): starts the cluster if it is down, creates the role and the database if missing, then
# loads stubs/sqlserver.sql and sql/*.sql. Safe to rerun.
set -e
cd "$(dirname "$0")/.."
if [ "$(id -u)" = 0 ]; then AS_PG="runuser -u postgres --"; else AS_PG="sudo -u postgres"; fi
pg_lsclusters -h | while read ver name port status rest; do
    [ "$status" = online ] || pg_ctlcluster "$ver" "$name" start
done
$AS_PG psql -qtAc "select 1 from pg_roles where rolname='planm'" | grep -q 1 ||
    $AS_PG psql -qc "create role planm login password 'planm'"
$AS_PG psql -qtAc "select 1 from pg_database where datname='planm'" | grep -q 1 ||
    $AS_PG createdb -O planm planm
for f in stubs/sqlserver.sql sql/*.sql; do
    PGPASSWORD=planm PGOPTIONS=--client-min-messages=warning psql -q -v ON_ERROR_STOP=1 -h localhost -U planm -d planm -f "$f"
done
