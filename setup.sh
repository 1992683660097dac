#!/usr/bin/env bash
# Installs what the site needs on Debian and points the two mail host names at this machine.
set -euo pipefail
missing=""
for p in mono-complete mono-fastcgi-server4 nginx-light python3-aiosmtpd; do
    dpkg -s "$p" > /dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
grep -q "mail.regsite.example" /etc/hosts || echo "127.0.0.1 mail.regsite.example mail.portal.example" >> /etc/hosts
