#!/usr/bin/env python3
"""Stand-in for the query systems (VCIN, MILES) that answer a FenteTix user's queries.

The real query systems are not rebuilt. This one logs into the Jabber server (prosody) as an
account of its own (created in-band on first use) and sends one query response to a user:

    <message to='USER@localhost' type='headline'>
      <body>TEXT</body>
      <query xmlns='urn:fentetix:query' system='VCIN' urgency='Emergency' subject='SUBJECT'/>
    </message>

Usage: python3 query_system.py USER URGENCY [--system VCIN] [--subject S] [--text T]
       [--server 127.0.0.1] [--port 5222] [--domain localhost]
URGENCY is Routine, Priority or Emergency (other values are sent as given).
"""
import argparse
import base64
import re
import socket
from xml.sax.saxutils import escape, quoteattr

ACCOUNT, PASSWORD = "querysystem", "querysystem2024"


class Jabber:
    def __init__(self, server, port, domain):
        self.domain = domain
        self.sock = socket.create_connection((server, port), timeout=10)
        self.buf = ""

    def send(self, xml):
        self.sock.sendall(xml.encode("utf-8"))

    def read_until(self, pattern):
        """Reads until the regular expression matches the received text; returns the match."""
        while True:
            m = re.search(pattern, self.buf, re.S)
            if m:
                self.buf = self.buf[m.end():]
                return m
            data = self.sock.recv(4096)
            if not data:
                raise IOError("Jabber server closed the stream: " + self.buf)
            self.buf += data.decode("utf-8")

    def open_stream(self):
        self.send("<?xml version='1.0'?><stream:stream to=%s xmlns='jabber:client' "
                  "xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>" % quoteattr(self.domain))
        return self.read_until(r"<stream:features.*?</stream:features>").group(0)

    def auth(self):
        token = base64.b64encode(("\0%s\0%s" % (ACCOUNT, PASSWORD)).encode()).decode()
        self.send("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='PLAIN'>%s</auth>" % token)
        return self.read_until(r"<success[^>]*/>|<success.*?</success>|<failure.*?</failure>").group(0).startswith("<success")


def main():
    p = argparse.ArgumentParser(description="Sends a query response to a FenteTix user through Jabber.")
    p.add_argument("user", help="FenteTix user id, e.g. jdoe")
    p.add_argument("urgency", help="Routine, Priority or Emergency")
    p.add_argument("--system", default="VCIN", help="VCIN or MILES")
    p.add_argument("--subject", default="Vehicle registration")
    p.add_argument("--text", default="Plate ABC1234: registration valid, no wants or warrants.")
    p.add_argument("--server", default="127.0.0.1")
    p.add_argument("--port", type=int, default=5222)
    p.add_argument("--domain", default="localhost")
    a = p.parse_args()

    j = Jabber(a.server, a.port, a.domain)
    j.open_stream()
    if not j.auth():
        # First use: create the stand-in's own account in-band, then log in again.
        j.send("<iq type='set' id='reg1'><query xmlns='jabber:iq:register'><username>%s</username>"
               "<password>%s</password></query></iq>" % (ACCOUNT, PASSWORD))
        j.read_until(r"<iq[^>]*id=['\"]reg1['\"].*?(/>|</iq>)")
        if not j.auth():
            raise SystemExit("Jabber login of %s failed" % ACCOUNT)
    j.open_stream()
    j.send("<iq type='set' id='bind1'><bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'>"
           "<resource>%s</resource></bind></iq>" % escape(a.system))
    j.read_until(r"<iq[^>]*id=['\"]bind1['\"].*?</iq>")
    j.send("<message to=%s type='headline'><body>%s</body><query xmlns='urn:fentetix:query' system=%s urgency=%s subject=%s/></message>"
           % (quoteattr("%s@%s" % (a.user, a.domain)), escape(a.text), quoteattr(a.system), quoteattr(a.urgency), quoteattr(a.subject)))
    j.send("</stream:stream>")
    j.read_until(r"</stream:stream>")  # the server has handled the message once it closes the stream
    j.sock.close()
    print("Sent %s %s response to %s@%s" % (a.urgency, a.system, a.user, a.domain))


if __name__ == "__main__":
    main()
