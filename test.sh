#!/usr/bin/env bash
# Builds, starts a copy of the site on a fresh database on http://127.0.0.1:$PORT/ (8081 by
# default), runs the tests against it and stops what it started.
set -e
cd "$(dirname "$0")"
export PORT=${PORT:-8081}
export SITE_DIR=/tmp/velleria-test-$PORT/site
export SITE_DB=/var/lib/firebird/3.0/data/velleria-test-$PORT.fdb
export SITE_URL=http://127.0.0.1:$PORT/
export MAIL_DIR=/tmp/velleria-mail
export RUN=/tmp/velleria-test-$PORT/run
SITE=$SITE_DIR ./start.sh stop
rm -rf "$SITE_DIR" "$SITE_DB"
mkdir -p "$SITE_DIR"
dotnet build velleria.csproj -nologo -v q
cp -r site/. "$SITE_DIR"
sed -i "s#Database=[^;]*#Database=$SITE_DB#" "$SITE_DIR/Web.config"
trap 'SITE=$SITE_DIR ./start.sh stop' EXIT
SITE=$SITE_DIR ./start.sh
dotnet test tests/Tests.csproj "$@"
