#!/usr/bin/env python3
"""STAND-IN for the web servers the editor posts to over plain http (python3, stdlib only).

The editor's URLs are fixed, so this server is reached as an HTTP proxy: mono's WebClient and
HttpWebRequest honour http_proxy, and the requests then arrive with absolute URLs. It answers:
  POST .../customer_banners/upload_banner.php  hosted banner upload (UploadPage, multipart:
       isFull, id, name, filename and the file "file"). The file is stored as
       <dir>/upload_banner/<id>/<name>/<filename>. An empty 200 reply means OK.
  POST .../report_bug_post.php                 crash report (ExceptionDlg: form fields message
       and stack). Stored as <dir>/bug_report_<n>.json. The reply body is not read; 200 is OK.
  GET  .../stats.php?...                       usage statistics (GeneralTool.SendStats): 200.
  anything else                                404 (the https version check never gets here).
Every request is also logged as one JSON line in <dir>/requests.log.
It stops by itself when its parent process goes away or after --timeout seconds.

  python3 stubs/http_server.py --dir DIR [--port 8080] [--timeout 600]
  export http_proxy=http://127.0.0.1:8080/   (for the editor under mono)
"""
import argparse
import json
import os
import re
import threading
import time
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


def multipart(body, content_type):
    """Fields and files of a multipart/form-data body: {name: (filename or None, bytes)}."""
    m = re.search(r'boundary="?([^";]+)"?', content_type)
    parts = {}
    for part in body.split(b'--' + m.group(1).encode('ascii')):
        head, sep, data = part.partition(b'\r\n\r\n')
        if not sep:
            continue
        head = head.decode('utf-8', 'replace')
        name = re.search(r'name="([^"]*)"', head)
        if name:
            filename = re.search(r'filename="([^"]*)"', head)
            parts[name.group(1)] = (filename.group(1) if filename else None,
                                    data[:-2] if data.endswith(b'\r\n') else data)
    return parts


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'
    store = '.'
    counter = 0
    lock = threading.Lock()

    def reply(self, code, text=''):
        data = text.encode('utf-8')
        self.send_response(code)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_request_json(self, entry):
        entry.update(method=self.command, url=self.path)
        with Handler.lock, open(os.path.join(self.store, 'requests.log'), 'a', encoding='utf-8') as f:
            f.write(json.dumps(entry) + '\n')

    def do_GET(self):
        path = urllib.parse.urlsplit(self.path).path
        if path.endswith('/stats.php'):
            self.log_request_json({'query': urllib.parse.parse_qs(urllib.parse.urlsplit(self.path).query)})
            self.reply(200)
        else:
            self.log_request_json({'status': 404})
            self.reply(404, 'not found')

    def do_POST(self):
        path = urllib.parse.urlsplit(self.path).path
        data = self.rfile.read(int(self.headers['Content-Length']))
        if path.endswith('/customer_banners/upload_banner.php'):
            parts = multipart(data, self.headers['Content-Type'])
            fields = {k: v[1].decode('utf-8', 'replace') for k, v in parts.items() if v[0] is None}
            content = parts['file'][1]
            folder = os.path.join(self.store, 'upload_banner', fields['id'], fields['name'])
            os.makedirs(folder, exist_ok=True)
            target = os.path.join(folder, fields['filename'])
            with open(target, 'wb') as f:
                f.write(content)
            self.log_request_json({'fields': fields, 'stored': target, 'size': len(content)})
            self.reply(200)
        elif path.endswith('/report_bug_post.php'):
            # MyUrlEncode sends the bytes of the system code page, UTF-8 under mono.
            fields = {k: v[0] for k, v in urllib.parse.parse_qs(data.decode('ascii', 'replace'),
                                                                encoding='utf-8', errors='replace').items()}
            with Handler.lock:
                Handler.counter += 1
                target = os.path.join(self.store, 'bug_report_%d.json' % Handler.counter)
            with open(target, 'w', encoding='utf-8') as f:
                json.dump(fields, f, indent=1)
            self.log_request_json({'fields': sorted(fields), 'stored': target})
            self.reply(200, 'OK')
        else:
            self.log_request_json({'status': 404})
            self.reply(404, 'not found')

    def log_message(self, fmt, *args):
        pass


def main():
    parser = argparse.ArgumentParser(description='Stand-in HTTP server (see the top of this file).')
    parser.add_argument('--dir', required=True, help='folder that receives what is posted')
    parser.add_argument('--port', type=int, default=8080, help='port on 127.0.0.1 (0: any free port)')
    parser.add_argument('--timeout', type=float, default=600, help='seconds before it stops by itself')
    args = parser.parse_args()

    os.makedirs(args.dir, exist_ok=True)
    Handler.store = args.dir
    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    server.daemon_threads = True
    threading.Thread(target=server.serve_forever, daemon=True).start()
    print('http_server: listening on 127.0.0.1:%d, storing in %s' % (server.server_address[1], args.dir), flush=True)

    parent = os.getppid()
    deadline = time.monotonic() + args.timeout
    while os.getppid() == parent and time.monotonic() < deadline:
        time.sleep(0.5)
    server.shutdown()
    print('http_server: stopped', flush=True)


if __name__ == '__main__':
    main()
