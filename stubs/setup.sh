#!/usr/bin/env bash
# Installs what the Access ODBC driver stand-in needs (run as root), compiles it, registers it
# under the Access driver's name and builds the validations database from its schema.
# It can run again without harm: an existing database is kept.
set -euo pipefail
cd "$(dirname "$0")/.."
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq unixodbc libsqliteodbc sqlite3 gcc >/dev/null

sqlite_odbc=$(dpkg -L libsqliteodbc | grep '/libsqlite3odbc\.so$')
driver=/usr/local/lib/odbc/libaccess_odbc.so
mkdir -p "$(dirname "$driver")"
gcc -shared -fPIC -O2 -DSQLITE_ODBC="\"$sqlite_odbc\"" -o "$driver" stubs/access_odbc.c \
    -Wl,--no-as-needed "$sqlite_odbc" -Wl,-rpath,"$(dirname "$sqlite_odbc")" -ldl

odbcinst -u -d -n "Microsoft Access Driver (*.mdb, *.accdb)" >/dev/null 2>&1 || true
odbcinst -i -d -r >/dev/null <<INI
[Microsoft Access Driver (*.mdb, *.accdb)]
Description=Stand-in that hands the work on to the SQLite ODBC driver
Driver=$driver
INI

database=ValidacionQuery/Databases/ValidacionesQuery.mdb
[ -f "$database" ] || sqlite3 "$database" < ValidacionQuery/Databases/ValidacionesQuery.sql
