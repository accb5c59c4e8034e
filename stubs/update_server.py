#!/usr/bin/env python3
"""Stand-in for the update web service (UpdateService.asmx) that the settings menu asks.

Usage: update_server.py PORT LATEST_VERSION
Listens on 127.0.0.1:PORT and answers the SOAP 1.1 call Check(version) with true when the version
sent is below LATEST_VERSION (dots removed, as the client does). The program reaches it through
http_proxy, so request lines with an absolute URL are taken too.
"""
import re
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

LATEST = float(sys.argv[2].replace(".", ""))

RESPONSE = """<?xml version="1.0" encoding="utf-8"?>
<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body>
<CheckResponse xmlns="http://tempuri.org/"><CheckResult>{}</CheckResult></CheckResponse>
</soap:Body></soap:Envelope>"""


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        found = re.search(r"<version>([^<]*)</version>", body)
        if not self.path.endswith("UpdateService.asmx") or not found:
            self.send_response(404)
            self.send_header("Content-Length", "0")
            self.end_headers()
            return
        newer = float(found.group(1)) < LATEST
        data = RESPONSE.format("true" if newer else "false").encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
