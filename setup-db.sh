#!/bin/sh
# Installs MariaDB from Debian's packages when it is missing, starts it, and creates the database,
# the user and the table LANTELIO_DATA that example/App.config names. A second run passes too.
set -e
cd "$(dirname "$0")"
conn=$(sed -n 's/.*key="MySqlConnString" value="\([^"]*\)".*/\1/p' example/App.config)
setting() { echo "$conn" | tr ';' '\n' | sed -n "s/^$1=//p"; }
db=$(setting Database)
user=$(setting Uid)
password=$(setting Pwd)
if ! dpkg -s mariadb-server >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
service mariadb start
mariadb -e "CREATE DATABASE IF NOT EXISTS \`$db\`;
CREATE USER IF NOT EXISTS '$user'@'localhost' IDENTIFIED BY '$password';
GRANT ALL ON \`$db\`.* TO '$user'@'localhost';"
mariadb "$db" < IxlaTro.DAL/LANTELIO_DATA.sql
