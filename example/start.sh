#!/usr/bin/env bash
# Builds the solution, lays the example site out as SharePoint deploys the solution, and serves it
# at http://127.0.0.1:$PORT/ (default 8080) with mono-fastcgi-server4 behind nginx, both on
# 127.0.0.1; the FastCGI port is $FASTCGI_PORT (default PORT + 1). Ctrl-C stops both.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8080}
fastcgi=${FASTCGI_PORT:-$((port + 1))}
site=$(mktemp -d)
dotnet build "$here/../src" -o "$site/bin"
cp "$here/Default.aspx" "$site/"
mkdir -p "$site/_CONTROLTEMPLATES/SharePointMultipleFileUploader/FileUploader"
cp "$here/../src/FileUploader/FileUploaderUserControl.ascx" "$site/_CONTROLTEMPLATES/SharePointMultipleFileUploader/FileUploader/"
cat > "$site/nginx.conf" <<CONF
pid $site/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_index Default.aspx;
            fastcgi_pass 127.0.0.1:$fastcgi;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fastcgi &
servers=$!
nginx -c "$site/nginx.conf" -g "daemon off;" &
servers="$servers $!"
trap 'kill $servers 2>/dev/null; wait; rm -rf "$site"' EXIT
trap 'exit 0' INT TERM
echo "Open http://127.0.0.1:$port/"
wait
