#!/usr/bin/env bash
# Starts the WebDAV stand-in (nginx.conf beside this file) unless something already
# answers on 127.0.0.1:8090, then waits until it answers. Safe to run again.
set -euo pipefail
dir="$(cd "$(dirname "$0")" && pwd)"
run="$dir/run"

answers() { (exec 3<>/dev/tcp/127.0.0.1/8090) 2>/dev/null; }

if ! answers; then
    mkdir -p "$run/files" "$run/tmp"
    nginx -p "$run/" -e "$run/error.log" -c "$dir/nginx.conf"
fi

for _ in $(seq 50); do
    answers && exit 0
    sleep 0.1
done
echo "WebDAV stand-in does not answer on 127.0.0.1:8090; see $run/error.log" >&2
exit 1
