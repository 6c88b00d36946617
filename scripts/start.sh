#!/usr/bin/env bash
# Starts the site: PostgreSQL (database "hostel" made from db/ when it is missing),
# fastcgi-mono-server4 and nginx on http://127.0.0.1:8080/. The ports are fixed: src/Web.config's
# connection string names 55432, and one site runs at a time.
PGPORT=55432
source "$(dirname "$0")/setup.sh"
HTTPPORT=8080
pg_start
if ! psql_do -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'hostel'" | grep -q 1; then
    psql_do -d postgres -c "CREATE DATABASE hostel"
    psql_do -d hostel -f "$ROOT/db/schema.sql" -f "$ROOT/db/sample.sql"
fi
build src/HostelSite.csproj
# A unix socket: a TCP port stays taken for a minute after the server ends, so a restart would fail.
sock=/var/tmp/hostel-fastcgi.sock
pkill -f "fastcgi-mono-server4.*$sock" 2>/dev/null || true
rm -f $sock
(umask 0; MONO_IOMAP=all nohup fastcgi-mono-server4 --applications=/:"$ROOT/src" --socket=unix:$sock \
    >/var/tmp/hostel-fastcgi.log 2>&1 &)
conf=/var/tmp/hostel-nginx.conf
cat > $conf <<NGINX
daemon on;
pid /var/tmp/hostel-nginx.pid;
error_log /var/tmp/hostel-nginx.error.log;
events {}
http {
    include /etc/nginx/mime.types;
    access_log off;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:$HTTPPORT;
        root $ROOT/src;
        location = / { return 302 /Hostel/newhostel.aspx; }
        location /javascript/ { alias /usr/share/javascript/; }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass unix:$sock;
        }
    }
}
NGINX
[ -f /var/tmp/hostel-nginx.pid ] && nginx -c $conf -s stop 2>/dev/null || true
sleep 1
nginx -c $conf
echo "Hostel site: http://127.0.0.1:$HTTPPORT/"
