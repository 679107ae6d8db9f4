#!/usr/bin/env bash
# Prepara la base de datos Turnos en el cluster de PostgreSQL de Debian: lo inicia si esta
# detenido, (re)crea los roles (el login de la aplicacion y el de cada prestador de ejemplo)
# y la base, y carga el esquema y los datos de ejemplo de Persistencia/sql.
# Con --si-no-existe deja la base como esta si ya existe.
set -euo pipefail
cd "$(dirname "$0")/.."

read -r version cluster _ < <(pg_lsclusters -h | head -n 1)
pg_ctlcluster "$version" "$cluster" status >/dev/null 2>&1 || pg_ctlcluster "$version" "$cluster" start

como_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else sudo -u postgres "$@"; fi; }

if [ "${1:-}" = "--si-no-existe" ] &&
   [ "$(como_postgres psql -XtAc "SELECT 1 FROM pg_database WHERE datname = 'Turnos'")" = 1 ]; then
    exit 0
fi

como_postgres psql -Xq -v ON_ERROR_STOP=1 <<'SQL'
DROP DATABASE IF EXISTS "Turnos" WITH (FORCE);
DROP ROLE IF EXISTS turnosweb, jperez, agomez, clopez;
CREATE ROLE turnosweb LOGIN PASSWORD 'turnosweb';
CREATE ROLE jperez LOGIN PASSWORD 'perez123';
CREATE ROLE agomez LOGIN PASSWORD 'gomez123';
CREATE ROLE clopez LOGIN PASSWORD 'lopez123';
CREATE DATABASE "Turnos" OWNER turnosweb;
SQL

PGPASSWORD=turnosweb psql -Xq -v ON_ERROR_STOP=1 -h 127.0.0.1 -U turnosweb -d Turnos \
    -f Persistencia/sql/esquema.sql -f Persistencia/sql/datos.sql
