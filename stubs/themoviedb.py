#!/usr/bin/env python3
# Stand-in for the themoviedb.org XML API (v2.1) and its image host. A plain HTTP server on
# 127.0.0.1 that the program reaches as its proxy (http_proxy), so it answers requests whose
# path is an absolute URI. It serves Movie.search, Movie.getImages and the images themselves
# from the catalogue in movies.json. Usage: themoviedb.py PORT
import json
import os
import struct
import sys
import zlib
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import unquote, urlsplit
from xml.sax.saxutils import escape, quoteattr

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "movies.json")) as catalogue:
    MOVIES = json.load(catalogue)

IMAGE_HOST = "http://images.themoviedb.org"
# Every movie has these images: (size, width, height).
IMAGES = [("cover", 185, 278), ("original", 1000, 1500), ("original", 1920, 1080), ("thumb", 92, 138)]


def movie_xml(movies):
    if not movies:
        return "<movies>Nothing found.</movies>"
    return "<movies>%s</movies>" % "".join(
        "<movie><id>%s</id><name>%s</name><overview>%s</overview><released>%s</released></movie>"
        % tuple(escape(m[key]) for key in ("id", "name", "overview", "released")) for m in movies)


def image_xml(movie_id):
    if not any(m["id"] == movie_id for m in MOVIES):
        return "<movies>Nothing found.</movies>"
    return "".join("<image size=%s url=%s width=\"%d\" height=\"%d\"/>"
                   % (quoteattr(size), quoteattr("%s/%s/%d/%s.png" % (IMAGE_HOST, movie_id, index, size)), width, height)
                   for index, (size, width, height) in enumerate(IMAGES))


def png(width, height):
    """A grey PNG of the given size."""
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    rows = b"".join(b"\0" + b"\x80" * (width * 3) for _ in range(height))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", width, height, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(rows)) + chunk(b"IEND", b""))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        parts = url.path.strip("/").split("/")
        body, kind = None, "text/xml"
        if url.netloc == "api.themoviedb.org" and len(parts) >= 5 and parts[0] == "2.1":
            query = unquote(parts[5]) if len(parts) > 5 else ""
            if parts[1] == "Movie.search":
                body = movie_xml([m for m in MOVIES if query and query.lower() in m["name"].lower()])
            elif parts[1] == "Movie.getImages":
                body = image_xml(query)
            if body is not None:
                body = ('<?xml version="1.0" encoding="UTF-8"?>\n<OpenSearchDescription>%s</OpenSearchDescription>'
                        % body).encode("utf-8")
        elif IMAGE_HOST == "http://" + url.netloc and len(parts) == 3 and parts[1].isdigit() \
                and any(m["id"] == parts[0] for m in MOVIES) and int(parts[1]) < len(IMAGES):
            size, width, height = IMAGES[int(parts[1])]
            if parts[2] == size + ".png":
                body, kind = png(width, height), "image/png"
        if body is None:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
