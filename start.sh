#!/usr/bin/env bash
# Starts the site at http://127.0.0.1:8080/ with its stand-ins, each logging into run/:
#   the SQL Server stand-in on 127.0.0.1:14330 (a fresh database made from db/schema.sql),
#   the mail stand-in (aiosmtpd) on 127.0.0.1:2525 (a fresh maildir, each mail in run/mail/new),
#   fastcgi-mono-server4 on 127.0.0.1:9000 and nginx in front of it.
# Builds first unless given --no-build; stops them all when one stops or on Ctrl-C.
set -euo pipefail
cd "$(dirname "$0")"
[ "${1:-}" = --no-build ] || dotnet build Site.sln
rm -rf run
mkdir -p run/mail/cur run/mail/new run/mail/tmp
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll db/schema.sql run/database.sqlite > run/sqlserver.log 2>&1 &
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox run/mail > run/mail.log 2>&1 &
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > run/site.log 2>&1 &
nginx -p "$PWD/" -c nginx.conf > run/nginx.log 2>&1 &
echo "site at http://127.0.0.1:8080/Default.aspx (logs in run/)"
wait -n
