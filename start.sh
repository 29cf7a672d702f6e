#!/usr/bin/env bash
# Starts the site on http://127.0.0.1:$PORT/ (8080 by default) and what it needs: installs the
# Debian packages when missing, starts Firebird, creates the database from db/schema.sql when
# absent, points the SMTP host names at this machine with the SMTP stand-in saving each message
# in $MAIL_DIR, builds, and serves $SITE with fastcgi-mono-server4 behind nginx.
# ./start.sh stop   stops the site on $PORT.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1000))}
SITE=${SITE:-$PWD/site}
RUN=${RUN:-/tmp/velleria-$PORT}
MAIL_DIR=${MAIL_DIR:-/tmp/velleria-mail}

if [ "$1" = stop ]; then
  for p in "$RUN"/*.pid; do [ -f "$p" ] && kill "$(cat "$p")" 2>/dev/null; rm -f "$p"; done
  exit 0
fi
DB=$(sed -n 's/.*Database=\([^;]*\);.*/\1/p' "$SITE/Web.config")

if ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! command -v isql-fb >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx-light firebird3.0-server
fi

service firebird3.0 start >/dev/null
. /etc/firebird/3.0/SYSDBA.password
for i in $(seq 30); do (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 1; done
if [ ! -f "$DB" ]; then
  { echo "CREATE DATABASE 'localhost:$DB' USER 'SYSDBA' PASSWORD '$ISC_PASSWORD' DEFAULT CHARACTER SET UTF8;"
    echo "CREATE OR ALTER USER velleria PASSWORD 'velleria';"
    cat db/schema.sql
    for t in usuarios anuncios cep_uf cep_cidade; do echo "GRANT ALL ON $t TO USER velleria;"; done
    echo "COMMIT;"; } | isql-fb -q -bail
fi

for h in smtp.classificados.example smtp.velleria.example smtp.mail.example smtp.mailhost.example; do
  grep -q " $h\$" /etc/hosts || echo "127.0.0.1 $h" >> /etc/hosts
done
if ! (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null; then
  nohup python3 -W ignore stubs/smtp_sink.py "$MAIL_DIR" >/dev/null 2>&1 &
fi

dotnet build velleria.csproj -nologo -v q -o "$SITE/bin"

mkdir -p "$RUN"
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
  access_log off;
  charset utf-8;
  client_body_temp_path $RUN/body; fastcgi_temp_path $RUN/fastcgi; proxy_temp_path $RUN/proxy;
  uwsgi_temp_path $RUN/uwsgi; scgi_temp_path $RUN/scgi;
  client_max_body_size 10m;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
(cd "$SITE"; MONO_IOMAP=all exec fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT \
  > "$RUN/mono.log" 2>&1) &
echo $! > "$RUN/mono.pid"
nginx -c "$RUN/nginx.conf"
for i in $(seq 120); do
  curl -sf -o /dev/null "http://127.0.0.1:$PORT/Tela.aspx" && break; sleep 1
done
echo "Site on http://127.0.0.1:$PORT/ (mail saved in $MAIL_DIR)"
