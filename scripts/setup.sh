#!/usr/bin/env bash
# Installs what a fresh machine lacks (mono-devel, mariadb-server), starts MariaDB, creates the
# database and the user that the App.config files name, and loads src/Database/Schema.sql.
set -euo pipefail
cd "$(dirname "$0")/.."

missing=()
for pkg in mono-devel mariadb-server; do
    [ "$(dpkg-query -W -f='${Status}' "$pkg" 2>/dev/null)" = "install ok installed" ] || missing+=("$pkg")
done
if [ ${#missing[@]} -gt 0 ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends "${missing[@]}"
fi

if ! mysqladmin ping --silent >/dev/null 2>&1; then
    service mariadb start || { mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld && (mysqld_safe >/dev/null 2>&1 &); }
    for _ in $(seq 1 30); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi

mysql <<'SQL'
CREATE DATABASE IF NOT EXISTS obrenix CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'obrenix'@'localhost' IDENTIFIED BY 'obrenix';
CREATE USER IF NOT EXISTS 'obrenix'@'127.0.0.1' IDENTIFIED BY 'obrenix';
GRANT ALL ON obrenix.* TO 'obrenix'@'localhost';
GRANT ALL ON obrenix.* TO 'obrenix'@'127.0.0.1';
SQL
mysql obrenix < src/Database/Schema.sql
