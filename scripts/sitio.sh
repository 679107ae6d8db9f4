#!/usr/bin/env bash
# Turnos web en http://127.0.0.1:8080/ : compila, se asegura de que PostgreSQL ande y de que
# exista la base Turnos, e inicia el stand-in de SQL Server (stubs/SqlServer),
# fastcgi-mono-server4 y nginx.
#   scripts/sitio.sh         queda andando hasta Ctrl-C y entonces detiene lo que inicio
#   scripts/sitio.sh test    recrea la base con los datos de ejemplo, corre las pruebas y detiene todo
set -euo pipefail
cd "$(dirname "$0")/.."
raiz=$PWD
mkdir -p .run

dotnet build TurnosWeb.slnx -nologo -v q

read -r version cluster _ < <(pg_lsclusters -h | head -n 1)
pg_estaba=no
pg_ctlcluster "$version" "$cluster" status >/dev/null 2>&1 && pg_estaba=si
if [ "${1:-}" = test ]; then scripts/base-de-datos.sh; else scripts/base-de-datos.sh --si-no-existe; fi

procesos=()
detener() {
    kill "${procesos[@]}" 2>/dev/null || true
    wait 2>/dev/null || true
    [ "$pg_estaba" = si ] || pg_ctlcluster "$version" "$cluster" stop
}
trap detener EXIT
trap 'exit 130' INT TERM

dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll > .run/sqlserver.log 2>&1 &
procesos+=($!)
fastcgi-mono-server4 /applications=/:"$raiz/PaginaWeb" /socket=tcp:127.0.0.1:9000 > .run/fastcgi.log 2>&1 &
procesos+=($!)
nginx -p "$raiz/" -c scripts/nginx.conf &
procesos+=($!)

# la primera pagina tarda: Mono compila el sitio en el primer pedido
for _ in $(seq 180); do
    curl -sf -o /dev/null http://127.0.0.1:8080/frmLogin.aspx && break
    sleep 1
done
curl -sf -o /dev/null http://127.0.0.1:8080/frmLogin.aspx || { echo "El sitio no respondio; ver .run/" >&2; exit 1; }

if [ "${1:-}" = test ]; then
    dotnet test TurnosWeb.slnx --no-build
else
    echo "Turnos web: http://127.0.0.1:8080/  (Ctrl-C para detener)"
    wait
fi
