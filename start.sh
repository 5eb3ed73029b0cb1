#!/usr/bin/env bash
# Installs what the site needs, creates the db if missing, starts the site behind nginx
# and waits until http://127.0.0.1:8080/ answers. Process ids are kept in run/*.pid.
set -e
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq curl sqlite3 nginx-light mono-fastcgi-server4 libmono-sqlite4.0-cil libgdiplus >/dev/null
[ -f src/App_Data/water.db ] || sqlite3 src/App_Data/water.db < src/App_Data/water.sql
mkdir -p run
sed "s#DIR#$PWD#" nginx.conf > run/nginx.conf
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > run/site.log 2>&1 &
echo $! > run/site.pid
nginx -c "$PWD/run/nginx.conf"
for i in $(seq 120); do
  curl -sf -o /dev/null http://127.0.0.1:8080/Login.aspx && exit 0
  sleep 1
done
echo "the site did not answer; see run/site.log" >&2
exit 1
