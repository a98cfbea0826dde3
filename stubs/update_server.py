#!/usr/bin/env python3
"""Stand-in for the installer's update servers (api.example, static.example), which can't be had here.

The installer reaches it as its HTTP proxy (http_proxy=http://127.0.0.1:PORT), so each request
comes with its full URL. It answers with the file ROOT/<host>/<path> (the query is left out),
404 when it holds none, and refuses CONNECT: it cannot serve https.
Usage: update_server.py ROOT PORT
"""
import os
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        path = os.path.join(sys.argv[1], url.hostname or "", urllib.parse.unquote(url.path).lstrip("/"))
        if not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_CONNECT(self):
        self.send_error(405, "CONNECT is not served here")


HTTPServer(("127.0.0.1", int(sys.argv[2])), Handler).serve_forever()
