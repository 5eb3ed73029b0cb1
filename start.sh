#!/usr/bin/env bash
# Installs what the site needs, creates the db if missing, starts the mail stand-in and the site behind nginx
# and waits until http://127.0.0.1:8080/ answers. Process ids are kept in run/*.pid.
set -e
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq curl sqlite3 nginx-light mono-fastcgi-server4 libmono-sqlite4.0-cil libgdiplus \
  python3-aiosmtpd openssl ca-certificates-mono >/dev/null
[ -f src/App_Data/water.db ] || sqlite3 src/App_Data/water.db < src/App_Data/water.sql
mkdir -p run
# the mail stand-in's certificate for localhost, made and trusted once a machine
if [ ! -f /etc/ssl/private/water-smtp.key ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost -addext subjectAltName=DNS:localhost \
    -keyout /etc/ssl/private/water-smtp.key -out /usr/local/share/ca-certificates/water-smtp.crt 2>/dev/null
  update-ca-certificates >/dev/null
fi
/usr/bin/python3 stubs/smtp.py > run/smtp.log 2>&1 &
echo $! > run/smtp.pid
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
