#!/bin/bash
# Starts the stand-in Jabber server (Debian prosody) in the background on 127.0.0.1:5222,
# domain "localhost", pubsub on pubsub.localhost. Data, pid (written here) and log in $FENTETIX_PROSODY_DIR.
# Stop it with: kill $(cat "$FENTETIX_PROSODY_DIR/prosody.pid")
export FENTETIX_PROSODY_DIR="${FENTETIX_PROSODY_DIR:-/tmp/fentetix-prosody}"
HERE="$(cd "$(dirname "$0")" && pwd)"
mkdir -p "$FENTETIX_PROSODY_DIR"
nohup prosody -F --config "$HERE/prosody.cfg.lua" >"$FENTETIX_PROSODY_DIR/console.log" 2>&1 &
echo $! >"$FENTETIX_PROSODY_DIR/prosody.pid"
i=0
while ! (exec 3<>/dev/tcp/127.0.0.1/5222) 2>/dev/null; do
    i=$((i + 1))
    if [ $i -ge 50 ]; then echo "prosody did not start; see $FENTETIX_PROSODY_DIR" >&2; exit 1; fi
    sleep 0.2
done
echo "prosody listening on 127.0.0.1:5222"
