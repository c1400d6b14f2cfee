"""Stand-in for the business directory site: a small local server that searches the listings in
listings.csv beside it. Run: python3 server.py PORT (it listens on 127.0.0.1)."""
import csv, html, os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "listings.csv"), encoding="utf-8") as f:
    LISTINGS = list(csv.DictReader(f))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        if url.path == "/search":
            q = query.get("q", [""])[0].lower()
            page = int(query.get("page", ["1"])[0])
            found = [l for l in LISTINGS if q in l["name"].lower() or q in l["category"].lower()]
            return self.reply(200, "".join(f'<li><a href="/biz/{l["id"]}">{html.escape(l["name"])}</a></li>'
                                           for l in found[(page - 1) * 5:page * 5]))
        listing = next((l for l in LISTINGS if url.path == "/biz/" + l["id"]), None)
        if listing is None:
            return self.reply(404, "Not found")
        name, address, phone = (html.escape(listing[k]) for k in ("name", "address", "phone"))
        self.reply(200, f'<h1>{name}</h1><p class="address">{address}</p>' + (f'<a href="tel:{phone}">{phone}</a>' if phone else ""))

    def reply(self, status, body):
        self.send_response(status)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.end_headers()
        self.wfile.write(body.encode("utf-8"))

    def log_message(self, format, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
