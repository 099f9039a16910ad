# Starts and stops the stand-in services (sourced by run-tests.sh and start.sh):
# Xvfb on :99 when no DISPLAY is set, the Jabber server (prosody, stubs/prosody) and the FenteTix
# web-services server stand-in (stubs/FenteTixServer) with a fresh copy of its data file.
# A service that already listens on its port is used as it is, and left running.
STUBS="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
export FENTETIX_PROSODY_DIR="${FENTETIX_PROSODY_DIR:-/tmp/fentetix-prosody}"
SERVER_DIR=/tmp/fentetix-server

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

start_services() {
    if [ -z "$DISPLAY" ]; then
        Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
        XVFB_PID=$!
        export DISPLAY=:99
        for i in $(seq 50); do [ -e /tmp/.X11-unix/X99 ] && break; sleep 0.2; done
    fi
    if ! listening 5222; then
        rm -rf "$FENTETIX_PROSODY_DIR"
        bash "$STUBS/prosody/start.sh"
        PROSODY_STARTED=1
    fi
    if ! listening 50001; then
        rm -rf "$SERVER_DIR" && mkdir -p "$SERVER_DIR"
        cp "$STUBS/FenteTixServer/data.xml" "$SERVER_DIR/data.xml"
        mono "$STUBS/FenteTixServer/bin/Release/net48/FenteTixServer.exe" "$SERVER_DIR/data.xml" >"$SERVER_DIR/server.log" 2>&1 &
        SERVER_PID=$!
        for i in $(seq 50); do listening 50001 && break; sleep 0.2; done
    fi
}

stop_services() {
    [ -n "$SERVER_PID" ] && kill "$SERVER_PID" 2>/dev/null || true
    [ -n "$PROSODY_STARTED" ] && kill "$(cat "$FENTETIX_PROSODY_DIR/prosody.pid")" 2>/dev/null || true
    [ -n "$XVFB_PID" ] && kill "$XVFB_PID" 2>/dev/null && wait "$XVFB_PID" 2>/dev/null || true
}
