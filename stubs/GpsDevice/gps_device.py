#!/usr/bin/env python3
# Stand-in for a GPS receiver: an NMEA source on a loopback TCP port (the "NMEA GPS (Socket Port)"
# device of src/config/gpsDevices.xml). Every client gets a $GPGGA (fix, satellites) and a $GPRMC
# sentence once a second.
# Usage: python3 gps_device.py [--port 10110] [--satellites 7] [--lat 39.0] [--lon -77.0]
import argparse, socket, socketserver, time
from datetime import datetime, timezone


def sentence(body):
    checksum = 0
    for c in body.encode("ascii"):
        checksum ^= c
    return "$%s*%02X\r\n" % (body, checksum)


def nmea_angle(value, width):
    degrees = int(abs(value))
    return "%0*d%07.4f" % (width, degrees, (abs(value) - degrees) * 60)


def sentences(args):
    now = datetime.now(timezone.utc)
    t = now.strftime("%H%M%S.00")
    lat = nmea_angle(args.lat, 2) + ("," + ("N" if args.lat >= 0 else "S"))
    lon = nmea_angle(args.lon, 3) + ("," + ("E" if args.lon >= 0 else "W"))
    return (sentence("GPGGA,%s,%s,%s,1,%02d,1.0,10.0,M,0.0,M,," % (t, lat, lon, args.satellites))
            + sentence("GPRMC,%s,A,%s,%s,0.0,0.0,%s,,,A" % (t, lat, lon, now.strftime("%d%m%y"))))


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        try:
            while True:
                self.request.sendall(sentences(self.server.args).encode("ascii"))
                time.sleep(1)
        except OSError:
            pass


def main():
    p = argparse.ArgumentParser(description="NMEA GPS device stand-in on 127.0.0.1")
    p.add_argument("--port", type=int, default=10110)
    p.add_argument("--satellites", type=int, default=7)
    p.add_argument("--lat", type=float, default=39.0)
    p.add_argument("--lon", type=float, default=-77.0)
    args = p.parse_args()
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer.daemon_threads = True
    with socketserver.ThreadingTCPServer(("127.0.0.1", args.port), Handler) as server:
        server.args = args
        print("GPS device stand-in on 127.0.0.1:%d, %d satellites" % (args.port, args.satellites), flush=True)
        server.serve_forever()


if __name__ == "__main__":
    main()
