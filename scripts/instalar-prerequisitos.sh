#!/usr/bin/env bash
# Instala los paquetes de Debian que necesitan el sitio y sus pruebas: Mono (mono-complete),
# su servidor FastCGI de ASP.NET (mono-fastcgi-server4), nginx (nginx-light) y PostgreSQL.
# El SDK de .NET ya esta en la maquina.
set -euo pipefail
sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
$sudo apt-get update -qq
DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq mono-complete mono-fastcgi-server4 nginx-light postgresql curl
