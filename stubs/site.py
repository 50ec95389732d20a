#!/usr/bin/env python3
"""Stand-in for the car-ad site on 127.0.0.1 at the port given: search pages of ads, and ad pages
with the seller and, for a visitor who has logged in, the phone."""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse

ADS = {  # id: title, seller, phone
    "1": ("Volvo V70 2012", "Anna Berg", "070-123 45 67"),
    "2": ("Volvo XC60 2016", "Bo Lind", "08-555 123 45"),
    "3": ("Saab 9-3 2008", "Cecilia Ek", "+46 72 345 67 89"),
    "4": ("Volvo S60 2014", "Dan Holm", ""),
    "5": ("Volvo V40 2015", "Anna Berg", "070 123 45 67"),
    "6": ("Volvo 240 1990", "Erik Sand", "+46 73 111 22 33"),
    "7": ("Volvo V90 2019", "Fia Nord", "0768-90 12 34"),
    "8": ("Audi A4 2011", "Gustav Ros", "08-444 55 66"),
}


class Site(BaseHTTPRequestHandler):
    def send(self, body, *header):
        self.send_response(200)
        self.send_header(*header or ("Content-Type", "text/html"))
        self.end_headers()
        self.wfile.write(body.encode())

    def do_GET(self):
        url = urlparse(self.path)
        query = parse_qs(url.query)
        ad = ADS.get(url.path[4:])
        if url.path == "/search":
            page = int(query["page"][0])
            found = [i for i, a in ADS.items() if query.get("q", [""])[0].lower() in a[0].lower()]
            self.send("".join('<a class="ad" href="/ad/%s">%s</a>' % (i, ADS[i][0]) for i in found[page * 5 - 5:page * 5]))
        elif url.path.startswith("/ad/") and ad:
            phone = ad[2] and "session=" in self.headers.get("Cookie", "")
            self.send('<h1>%s</h1><span class="seller">%s</span>' % ad[:2] + ('<span class="phone">%s</span>' % ad[2] if phone else ""))
        else:
            self.send_error(404)

    def do_POST(self):
        fields = parse_qs(self.rfile.read(int(self.headers["Content-Length"])).decode())
        if self.path == "/login" and fields.get("username") and fields.get("password"):
            self.send("", "Set-Cookie", "session=1; Path=/")
        else:
            self.send_error(403)

    def log_message(self, *args):
        pass


HTTPServer(("127.0.0.1", int(sys.argv[1])), Site).serve_forever()
