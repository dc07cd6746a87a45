#!/usr/bin/env python3
"""Stand-in for the web servers the program talks to (update check, update download, the offers'
installers, the Utility Kit): serves, from 127.0.0.1, the files the code downloads.

  /update.ini            update INI ([ClientInfo] version, date, url, filesize, sha1, ismandatory,
                         openinbrowser), made per request; App.config ServerLocation1/2
  /download/*.exe        the update installer (app-setup.exe) and the offer installers
                         (App.config WINDOWS_UPDATE_URL, SCHEDULE_WINDOWS_UPDATE_URL, UPGRADE_WINDOWS_URL)
  /utilkit.ini           Utility Kit INI ([Header] TotalProducts, [Product_N] ...); App.config utilkiturl
  /utilkit/images/*.png  the products' images (raw PNG; the program base64-encodes what it gets)
  /utilkit/download/*.exe  the products' installers
  documents              the EULA / privacy / purchase pages the App.config links and the INIs name

Every installer is stubs/installer/Installer.cs, built once with Mono's mcs (or csc) into the
cache folder; it only records that it ran. Range requests ("bytes=N-") are answered, since the
program resumes downloads. Each request is logged to stdout; SIGTERM (or Ctrl-C) stops the server.

  python3 stubs/server/serve.py [--port 8765] [--version 1.1.0.0] [--bad-sha1]
                                [--mandatory] [--open-in-browser] [--cache-dir DIR]
"""
import argparse
import datetime
import hashlib
import os
import re
import shutil
import signal
import struct
import subprocess
import sys
import tempfile
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
INSTALLER_SRC = os.path.join(HERE, "..", "installer", "Installer.cs")

# The update installer named in the update INI (lower case: the program lower-cases the INI).
UPDATE_INSTALLER = "/download/app-setup.exe"
# The offer installers (App.config keys of DAPForm.UpdateDownload.cs DownloadAndRunUpdate).
OFFER_INSTALLERS = ["/download/update-setup.exe", "/download/schedule-setup.exe", "/download/upgrade-setup.exe"]

# Made-up Utility Kit products: (slug, name, title, three key features, image colour).
PRODUCTS = [
    ("sample-cleaner", "Sample Cleaner", "Removes temporary files",
     ["Finds temporary files", "Empties caches", "Frees disk space"], (46, 139, 87)),
    ("sample-backup", "Sample Backup", "Copies your folders to a safe place",
     ["Scheduled copies", "Keeps old versions", "Restores in one step"], (70, 100, 180)),
    ("sample-finder", "Sample Duplicate Finder", "Finds files stored twice",
     ["Compares file contents", "Lists the copies", "Removes the extra copies"], (200, 120, 40)),
]

# Pages the links open in a browser (App.config and the INIs). /offers/asp/{language}/eula.rtf too.
DOCUMENTS = {"/", "/buy.htm", "/eula.htm", "/privacy.htm", "/uninstall.htm", "/product.htm", "/redirect",
             "/offers/aip/privacy.htm", "/offers/asp/privacy.htm", "/offers/pr/eula.pdf",
             "/offers/pr/privacy.htm", "/utilkit/eula.htm", "/utilkit/privacy.htm"}
ASP_EULA = re.compile(r"^/offers/asp/[^/]+/eula\.rtf$")


def build_installer(cache_dir):
    """Compiles Installer.cs into cache_dir once (again when the source is newer); returns the bytes."""
    exe = os.path.join(cache_dir, "Installer.exe")
    if not os.path.exists(exe) or os.path.getmtime(exe) < os.path.getmtime(INSTALLER_SRC):
        os.makedirs(cache_dir, exist_ok=True)
        compiler = shutil.which("mcs") or shutil.which("csc")
        if not compiler:
            sys.exit("serve.py: needs Mono's C# compiler (mcs or csc, Debian package mono-devel)")
        subprocess.run([compiler, "-nologo", "-out:" + exe, INSTALLER_SRC], check=True)
    with open(exe, "rb") as f:
        return f.read()


def make_png(rgb, size=48):
    """A size x size PNG: a square of colour rgb with a white frame."""
    rows = b""
    for y in range(size):
        row = b"\x00"
        for x in range(size):
            edge = x < 3 or y < 3 or x >= size - 3 or y >= size - 3
            row += bytes((255, 255, 255) if edge else rgb)
        rows += row

    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))

    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", size, size, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(rows)) + chunk(b"IEND", b""))


def update_ini(opts, base, installer):
    sha1 = hashlib.sha1(installer).hexdigest()
    if opts.bad_sha1:
        sha1 = hashlib.sha1(installer + b"!").hexdigest()
    text = ("[ClientInfo]\r\n"
            "version={}\r\ndate={}\r\nurl={}{}\r\nfilesize={}\r\nsha1={}\r\nismandatory={}\r\nopeninbrowser={}\r\n"
            ).format(opts.version, datetime.date.today().strftime("%Y%m%d"), base, UPDATE_INSTALLER,
                     len(installer), sha1, int(opts.mandatory), int(opts.open_in_browser))
    return text.lower()


def utilkit_ini(base):
    lines = ["[Header]", "TotalProducts={}".format(len(PRODUCTS)), "",
             "[ClientInfo]", "url={}/utilkit.ini".format(base), ""]
    for i, (slug, name, title, features, _) in enumerate(PRODUCTS, 1):
        lines += ["[Product_{}]".format(i),
                  "ProductName=" + name,
                  "ProductTitle=" + title,
                  "KeyFeaturestr1=" + features[0],
                  "KeyFeaturestr2=" + features[1],
                  "KeyFeaturestr3=" + features[2],
                  "ImageUrl={}/utilkit/images/{}.png".format(base, slug),
                  "DownloadURL={}/utilkit/download/{}-setup.exe".format(base, slug),
                  "EULA={}/utilkit/eula.htm".format(base),
                  "PrivacyPolicy={}/utilkit/privacy.htm".format(base),
                  "Productkey=Software\\ExampleTools\\" + name,
                  "ProductFolder=" + name,
                  "Productexe=" + name.replace(" ", "") + ".exe",
                  "ProductkeyVal=InstallPath",
                  "scanparams=/scan"]
        if i == 1:
            # A title for one language: the program reads ProductTitle_{language} before ProductTitle.
            lines.append("ProductTitle_de-DE=Entfernt temporaere Dateien")
        lines.append("")
    return "\r\n".join(lines)


def main():
    ap = argparse.ArgumentParser(description="Stand-in web server for the update check, downloads and Utility Kit.")
    ap.add_argument("--port", type=int, default=8765)
    ap.add_argument("--version", default="1.1.0.0", help="version the update INI offers (program: 1.0.0.0)")
    ap.add_argument("--bad-sha1", action="store_true", help="put a wrong sha1 in the update INI")
    ap.add_argument("--mandatory", action="store_true", help="ismandatory=1 in the update INI")
    ap.add_argument("--open-in-browser", action="store_true", help="openinbrowser=1 in the update INI")
    ap.add_argument("--cache-dir", default=os.path.join(tempfile.gettempdir(), "dap-stub-installer"),
                    help="where the installer stand-in is built")
    opts = ap.parse_args()

    installer = build_installer(opts.cache_dir)
    base = "http://127.0.0.1:{}".format(opts.port)
    files = {UPDATE_INSTALLER: installer}
    for path in OFFER_INSTALLERS:
        files[path] = installer
    for slug, _, _, _, rgb in PRODUCTS:
        files["/utilkit/download/{}-setup.exe".format(slug)] = installer
        files["/utilkit/images/{}.png".format(slug)] = make_png(rgb)

    class Handler(BaseHTTPRequestHandler):
        def do_GET(self):
            path = urlsplit(self.path).path.lower()
            if path == "/update.ini":
                self.send(update_ini(opts, base, installer).encode(), "text/plain; charset=utf-8")
            elif path == "/utilkit.ini":
                self.send(utilkit_ini(base).encode(), "text/plain; charset=utf-8")
            elif path in files:
                kind = "image/png" if path.endswith(".png") else "application/octet-stream"
                self.send(files[path], kind)
            elif path in DOCUMENTS or ASP_EULA.match(path):
                page = "<html><body><p>Stand-in page for {}</p></body></html>".format(path)
                self.send(page.encode(), "text/html; charset=utf-8")
            else:
                self.send_error(404)

        def send(self, data, kind):
            # Answers "Range: bytes=N-" (and N-M) with 206, as resumed downloads ask.
            m = re.match(r"bytes=(\d+)-(\d*)$", self.headers.get("Range", ""))
            if m:
                start = int(m.group(1))
                end = int(m.group(2)) if m.group(2) else len(data) - 1
                if start >= len(data):
                    self.send_response(416)
                    self.send_header("Content-Range", "bytes */{}".format(len(data)))
                    self.send_header("Content-Length", "0")
                    self.end_headers()
                    return
                end = min(end, len(data) - 1)
                self.send_response(206)
                self.send_header("Content-Range", "bytes {}-{}/{}".format(start, end, len(data)))
                data = data[start:end + 1]
            else:
                self.send_response(200)
            self.send_header("Content-Type", kind)
            self.send_header("Content-Length", str(len(data)))
            self.send_header("Accept-Ranges", "bytes")
            self.end_headers()
            self.wfile.write(data)

        def log_message(self, fmt, *args):
            print("{} {}".format(self.log_date_time_string(), fmt % args), flush=True)

    server = ThreadingHTTPServer(("127.0.0.1", opts.port), Handler)
    server.daemon_threads = True
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    signal.signal(signal.SIGINT, lambda *_: sys.exit(0))
    print("serving on {} (update version {}{})".format(base, opts.version, ", wrong sha1" if opts.bad_sha1 else ""),
          flush=True)
    try:
        server.serve_forever()
    finally:
        server.server_close()


if __name__ == "__main__":
    main()
