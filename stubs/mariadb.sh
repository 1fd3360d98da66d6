#!/bin/bash
# Stand-in for SQL Server, which this machine cannot run: installs and starts MariaDB when needed,
# then lays the SQLServerDAL and PiPiBugNet databases afresh and lets the login "enterprise" use them.
set -e
cd "$(dirname "$0")/.."
if [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
mariadb-admin ping >/dev/null 2>&1 || service mariadb start
mariadb -e "CREATE USER IF NOT EXISTS enterprise@localhost IDENTIFIED BY 'enterprise'"
for db in SQLServerDAL PiPiBugNet; do
    mariadb -e "DROP DATABASE IF EXISTS $db; CREATE DATABASE $db CHARACTER SET utf8mb4; GRANT ALL ON $db.* TO enterprise@localhost"
    mariadb --default-character-set=utf8mb4 "$db" < "sql/$db/User.sql"
done
