"""Scores web server stand-in.

Serves what WebStuff asks for from files: first the FTP stand-in's folders (what the program
uploaded into public_html, and Garsatix/Version where an update is tried), then the sample data
in stubs/data. In feed files {today} and {tomorrow} become those dates as month/day. Heartbeats
are appended to <run>/heartbeats.txt. The licence part always refuses: the registered-sites list
is empty and registration is never granted.

usage: python3 web.py <host:port> <run folder>
"""
import datetime
import os
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
ADDRESS, RUN = sys.argv[1], sys.argv[2]
ROOTS = [os.path.join(RUN, "ftp", "public_html"), os.path.join(RUN, "ftp"), os.path.join(HERE, "data")]


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body):
        self.send_response(status)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        path = urllib.parse.unquote(url.path)
        if path.endswith("/meldalio.txt"):
            return self.answer(200, b"")
        if path.endswith("/register.cgi"):
            return self.answer(200, b"Registration refused.")
        if path.endswith("/rwtsedit2.cgi"):
            query = urllib.parse.parse_qs(url.query, keep_blank_values=True)
            with open(os.path.join(RUN, "heartbeats.txt"), "a") as log:
                log.write("%s\t%s\t%s\n" % (datetime.datetime.now().isoformat(timespec="seconds"),
                                            query.get("user", [""])[0], query.get("rwtsstring", [""])[0]))
            return self.answer(200, b"OK")
        relative = os.path.normpath(path).lstrip("/")
        for root in ROOTS:
            name = os.path.join(root, relative)
            if relative and not relative.startswith("..") and os.path.isfile(name):
                with open(name, "rb") as f:
                    body = f.read()
                today = datetime.date.today()
                for token, day in ((b"{today}", today), (b"{tomorrow}", today + datetime.timedelta(days=1))):
                    body = body.replace(token, ("%d/%d" % (day.month, day.day)).encode())
                return self.answer(200, body)
        self.answer(404, b"Not found")

    def log_message(self, format, *args):
        pass


host, port = ADDRESS.rsplit(":", 1)
ThreadingHTTPServer((host, int(port)), Handler).serve_forever()
