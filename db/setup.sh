#!/usr/bin/env bash
# 启动本机 PostgreSQL 15（没有则安装），建立 src/appsettings.json 中的角色与数据库，载入 schema.sql；重复执行无害
set -e
cd "$(dirname "$0")"
if [ ! -x /usr/lib/postgresql/15/bin/postgres ]; then
    apt-get update
    apt-get install -y postgresql-15
fi
pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start

# 连接字符串 ConnectionStrings:MES 的各项
eval "$(python3 -c '
import json
cs = json.load(open("../src/appsettings.json"))["ConnectionStrings"]["MES"]
kv = dict(p.split("=", 1) for p in cs.split(";") if p)
print("DB_HOST=%s DB_PORT=%s DB_NAME=%s DB_USER=%s DB_PASS=%s" % (kv["Host"], kv.get("Port", "5432"), kv["Database"], kv["Username"], kv["Password"]))
')"

as_postgres() { runuser -u postgres -- psql -p "$DB_PORT" -v ON_ERROR_STOP=1 -tAc "$1"; }
[ "$(as_postgres "SELECT 1 FROM pg_roles WHERE rolname = '$DB_USER'")" = 1 ] ||
    as_postgres "CREATE ROLE $DB_USER LOGIN PASSWORD '$DB_PASS'"
[ "$(as_postgres "SELECT 1 FROM pg_database WHERE datname = '$DB_NAME'")" = 1 ] ||
    as_postgres "CREATE DATABASE $DB_NAME OWNER $DB_USER"

PGOPTIONS="-c client_min_messages=warning" PGPASSWORD="$DB_PASS" psql -q -h "$DB_HOST" -p "$DB_PORT" -U "$DB_USER" -d "$DB_NAME" -v ON_ERROR_STOP=1 -f schema.sql
