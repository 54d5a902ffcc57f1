#!/bin/bash
# Starts a user-level MariaDB on 127.0.0.1:3316 (data in .dbdata/ at the repo root) and loads the schema
# (db/*.sql in name order, then stubs/CommonSupport/compat.sql) when database telvator does not exist.
# Usage: bash db/start.sh [--reset]   (--reset drops the database and reloads it)
set -e
export LC_ALL=C
DB_DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(dirname "$DB_DIR")"
DATA="$ROOT/.dbdata"
SOCK="$DATA/mysqld.sock"
PORT=3316
OPTS=(--no-defaults --user=root --datadir="$DATA/data" --socket="$SOCK" --pid-file="$DATA/mysqld.pid"
      --port=$PORT --bind-address=127.0.0.1 --lower-case-table-names=1
      --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci)
ROOTSQL=(mariadb --no-defaults --socket="$SOCK" -uroot)

mkdir -p "$DATA"
if [ ! -d "$DATA/data/mysql" ]; then
  mariadb-install-db --no-defaults --user=root --datadir="$DATA/data" --auth-root-authentication-method=socket \
    --lower-case-table-names=1 --skip-test-db >"$DATA/install.log" 2>&1 || { cat "$DATA/install.log"; exit 1; }
fi
if ! mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
  setsid nohup mariadbd "${OPTS[@]}" --log-error="$DATA/error.log" >/dev/null 2>&1 &
  for i in $(seq 1 60); do
    mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break
    sleep 0.5
  done
  mariadb-admin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1 || { tail -20 "$DATA/error.log"; exit 1; }
fi

if [ "$1" = "--reset" ]; then
  "${ROOTSQL[@]}" -e "DROP DATABASE IF EXISTS telvator"
fi
if [ -z "$("${ROOTSQL[@]}" -N -e "SHOW DATABASES LIKE 'telvator'")" ]; then
  "${ROOTSQL[@]}" -e "CREATE DATABASE telvator DEFAULT CHARACTER SET utf8mb4;
    CREATE USER IF NOT EXISTS 'telvator'@'127.0.0.1' IDENTIFIED BY 'telvator';
    CREATE USER IF NOT EXISTS 'telvator'@'localhost' IDENTIFIED BY 'telvator';
    GRANT ALL PRIVILEGES ON telvator.* TO 'telvator'@'127.0.0.1';
    GRANT ALL PRIVILEGES ON telvator.* TO 'telvator'@'localhost';"
  for f in "$DB_DIR"/*.sql "$ROOT/stubs/CommonSupport/compat.sql"; do
    [ -f "$f" ] || continue
    "${ROOTSQL[@]}" --default-character-set=utf8mb4 telvator <"$f" || { echo "start.sh: failed loading $f" >&2; "${ROOTSQL[@]}" -e "DROP DATABASE telvator"; exit 1; }
  done
fi
echo "MariaDB up on 127.0.0.1:$PORT (database telvator)"
