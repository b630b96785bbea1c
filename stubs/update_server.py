#!/usr/bin/env python3
"""Stand-in for SelraRio's update server (www.updates.example), which cannot be had here.

It answers the two URLs UpdateForm asks for:
  pad_file.xml  a PAD file built from the command line: Program_Version, the release date as
                Program_Release_Month/Day/Year, and File_Info/File_Size_Bytes of the offered file;
  selrario.zip  the offered file itself.
Mono's WebClient reaches it through http_proxy=http://127.0.0.1:PORT, so the path of each request
is the whole URL (GET http://www.updates.example/pad_file.xml). With --error every request is
answered with a server error (500). Binds 127.0.0.1 only; runs until killed. --port 0 takes a free
port; the port is printed on the first line either way.

  python3 stubs/update_server.py --version 1.2.3 --date 2024-05-17 --file setup.zip --port 8765
"""
import argparse
import datetime
import os
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit


def pad_file(args):
    """The PAD XML UpdateForm reads, as bytes."""
    root = ET.Element("XML_DIZ_INFO")
    info = ET.SubElement(root, "Program_Info")
    ET.SubElement(info, "Program_Version").text = args.version
    ET.SubElement(info, "Program_Release_Month").text = str(args.date.month)
    ET.SubElement(info, "Program_Release_Day").text = str(args.date.day)
    ET.SubElement(info, "Program_Release_Year").text = str(args.date.year)
    file_info = ET.SubElement(info, "File_Info")
    ET.SubElement(file_info, "File_Size_Bytes").text = str(os.path.getsize(args.file))
    return ET.tostring(root, encoding="utf-8", xml_declaration=True)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        args = self.server.args
        if args.error:
            self.send_error(500)
            return
        name = urlsplit(self.path).path.rsplit("/", 1)[-1]
        if name == "pad_file.xml":
            body, kind = pad_file(args), "text/xml"
        elif name == "selrario.zip":
            with open(args.file, "rb") as f:
                body, kind = f.read(), "application/octet-stream"
        else:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    parser = argparse.ArgumentParser(description="Stand-in update server for SelraRio.")
    parser.add_argument("--version", required=True,
                        help="version offered, three parts (1.2.3) as UpdateForm compares")
    parser.add_argument("--date", required=True, type=datetime.date.fromisoformat,
                        help="release date, YYYY-MM-DD")
    parser.add_argument("--file", required=True, help="the setup file to offer")
    parser.add_argument("--port", required=True, type=int)
    parser.add_argument("--error", action="store_true", help="answer every request with 500")
    args = parser.parse_args()

    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.args = args
    print(server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
