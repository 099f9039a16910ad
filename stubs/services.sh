# Starts and stops the stand-in services (sourced by run-tests.sh and start.sh):
# Xvfb on :99 when no DISPLAY is set, the Jabber server (prosody, stubs/prosody) and the FenteTix
# web-services server stand-in (stubs/FenteTixServer) with a fresh copy of its data file.
STUBS="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
export FENTETIX_PROSODY_DIR="${FENTETIX_PROSODY_DIR:-/tmp/fentetix-prosody}"
SERVER_DIR=/tmp/fentetix-server

start_services() {
    if [ -z "$DISPLAY" ]; then
        Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
        XVFB_PID=$!
        export DISPLAY=:99
    fi
    rm -rf "$FENTETIX_PROSODY_DIR" "$SERVER_DIR"
    bash "$STUBS/prosody/start.sh"
    mkdir -p "$SERVER_DIR"
    cp "$STUBS/FenteTixServer/data.xml" "$SERVER_DIR/data.xml"
    mono "$STUBS/FenteTixServer/bin/Release/net48/FenteTixServer.exe" "$SERVER_DIR/data.xml" >"$SERVER_DIR/server.log" 2>&1 &
    SERVER_PID=$!
    for i in $(seq 50); do
        (exec 3<>/dev/tcp/127.0.0.1/50001) 2>/dev/null && break
        sleep 0.2
    done
}

stop_services() {
    [ -n "$SERVER_PID" ] && kill "$SERVER_PID" 2>/dev/null || true
    [ -f "$FENTETIX_PROSODY_DIR/prosody.pid" ] && kill "$(cat "$FENTETIX_PROSODY_DIR/prosody.pid")" 2>/dev/null || true
    [ -n "$XVFB_PID" ] && kill "$XVFB_PID" 2>/dev/null || true
}
