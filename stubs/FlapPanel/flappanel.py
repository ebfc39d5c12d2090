#!/usr/bin/env python3
"""Stand-in (not the real service) for the local control-panel service FlapPanel that
BRIRODOR.Controllers.FlapKontrolPaneli calls on localhost:8080.

Answers from its data file (companies, their databases' connection strings, users):
  GET /tools/ConnectionString/{db}              -> the connection string as a JSON string literal
                                                   (every answer is UTF-8 text, non-ASCII not escaped)
  GET /Company/GetAllCompany                    -> JSON list of Sirket
  GET /user/login/{user}/{password}/{companyId} -> JSON SirketBilgileri; a wrong user, password or
                                                   company gets 401 with "{}", which Login reads as
                                                   an empty SirketBilgileri.
Usage: python3 flappanel.py [--port 8080] [--data data.json]
"""
import argparse, json, os
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit


class Panel(BaseHTTPRequestHandler):
    veri = {}

    def cevap(self, kod, govde):
        metin = json.dumps(govde, ensure_ascii=False).encode("utf-8")
        self.send_response(kod)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(metin)))
        self.end_headers()
        self.wfile.write(metin)

    def do_GET(self):
        parca = [unquote(p) for p in urlsplit(self.path).path.split("/")[1:]]
        v = self.veri
        if parca[:2] == ["tools", "ConnectionString"] and len(parca) == 3:
            baglanti = {k.upper(): d for k, d in v["Veritabanlari"].items()}.get(parca[2].upper())
            return self.cevap(200, baglanti) if baglanti else self.cevap(404, None)
        if parca == ["Company", "GetAllCompany"]:
            return self.cevap(200, v["Sirketler"])
        if parca[:2] == ["user", "login"] and len(parca) == 5:
            sirket = next((s for s in v["Sirketler"] if str(s["SirketID"]) == parca[4]), None)
            kullanici = next((k for k in v["Kullanicilar"] if k["KullaniciAdi"].lower() == parca[2].lower()
                              and k["Sifre"] == parca[3]), None)
            if not sirket or not kullanici or sirket["SirketID"] not in kullanici["Sirketler"]:
                return self.cevap(401, {})
            return self.cevap(200, dict(sirket, KullaniciID=kullanici["KullaniciID"],
                                        KullaniciAdi=kullanici["KullaniciAdi"], SubeID=kullanici["SubeID"],
                                        Parametreler=kullanici["Parametreler"]))
        self.cevap(404, None)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    a = argparse.ArgumentParser()
    a.add_argument("--port", type=int, default=8080)
    a.add_argument("--data", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "data.json"))
    secenek = a.parse_args()
    with open(secenek.data, encoding="utf-8") as f:
        Panel.veri = json.load(f)
    ThreadingHTTPServer(("127.0.0.1", secenek.port), Panel).serve_forever()
