#!/usr/bin/env python3
"""Stand-in for the e-invoice integrators (EDM and Digital Planet), which are remote paid SOAP
services. This stand-in is one small JSON-over-HTTP service on 127.0.0.1 that BrideBex.Services
calls for both of them; it keeps the documents as JSON files in its data folder.

Protocol: every call is a POST with a JSON body and answers JSON; an error answers {"hata": text}.
  /login        {kullanici, sifre, firma}  -> {session}   (firma: Digital Planet's firm code, any)
  /gonder       {session, tur: FATURA|IRSALIYE, xml, gondericiMail, aliciMail}
                -> {belgeNo, ettn, tarih}
  /liste        {session, tur, yon: IN|OUT, bas, bit (yyyy-MM-dd), vkn, belgeNo, arsiv, durum}
                -> {belgeler: [{belgeNo, ettn, vkn, unvan, tarih, tutar, status, durum, mail, xml}]}
  /yanit        {session, belgeNo, kabul, aciklama}  -> {sayi}   (receiver's accept / reject)
  /arsiv        {session, belgeNo, arsiv}            -> {sayi}   (moves the user's side in/out)
  /iptal        {session, belgeNo}                   -> {sayi}   (e-archive invoice, 0 if not)
  /test/expire  {kullanici} (or {} for all)          -> {sayi}   (ends sessions, for tests)
A new data folder starts with seed/gelen-fatura.xml, an invoice from tedarik to demo dated that day.
A call without a live session answers "Aktif Session bulunamadi"; a session ends after
--session-minutes (30) unused. The sender's VKN in the UBL must be the user's. A document sent
again with the same sender and number replaces the earlier one.
"""
import argparse, datetime, json, os, re, threading, time, uuid
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

CBC = "{urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2}"
CAC = "{urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2}"
OTURUM_YOK = "Aktif Session bulunamadi"
DURUMLAR = {"SEND - SUCCEED": "Gönderildi", "RECEIVE - SUCCEED": "Alındı",
            "RECEIVE - WAIT_APPLICATION_RESPONSE": "Yanıt Bekliyor", "ACCEPT - SUCCEED": "Kabul Edildi",
            "REJECT - SUCCEED": "Reddedildi", "CANCELLED - SUCCEED": "İptal Edildi"}
PARTILER = {"FATURA": ("AccountingSupplierParty", "AccountingCustomerParty"),
            "IRSALIYE": ("DespatchSupplierParty", "DeliveryCustomerParty")}

kilit = threading.Lock()
oturumlar = {}  # session -> {kullanici, vkn, son}


class Hata(Exception):
    pass


def metin(el, yol):
    e = el.find(yol) if el is not None else None
    return (e.text or "").strip() if e is not None else ""


def parti(kok, ad):
    p = kok.find(CAC + ad + "/" + CAC + "Party")
    vkn = ""
    for i in (p.findall(CAC + "PartyIdentification/" + CBC + "ID") if p is not None else []):
        if i.get("schemeID") in ("VKN", "TCKN"):
            vkn = (i.text or "").strip()
    unvan = metin(p, CAC + "PartyName/" + CBC + "Name") or " ".join(
        x for x in (metin(p, CAC + "Person/" + CBC + "FirstName"), metin(p, CAC + "Person/" + CBC + "FamilyName")) if x)
    return vkn, unvan


class Depo:
    def __init__(self, klasor, kullanicilar, dakika):
        self.klasor = os.path.join(klasor, "belgeler")
        os.makedirs(self.klasor, exist_ok=True)
        self.kullanicilar, self.sure = kullanicilar, dakika * 60

    def belgeler(self):
        for ad in sorted(os.listdir(self.klasor)):
            if ad.endswith(".json"):
                with open(os.path.join(self.klasor, ad), encoding="utf-8") as f:
                    yield ad, json.load(f)

    def yaz(self, ad, b):
        with open(os.path.join(self.klasor, ad), "w", encoding="utf-8") as f:
            json.dump(b, f, ensure_ascii=False)

    def sonraki_no(self, yil):
        yol = os.path.join(self.klasor, "..", "sayac.json")
        sayac = json.load(open(yol)) if os.path.exists(yol) else {}
        sayac[yil] = sayac.get(yil, 0) + 1
        json.dump(sayac, open(yol, "w"))
        return "EDM%s%09d" % (yil, sayac[yil])

    # --- calls ---
    def login(self, q):
        k = self.kullanicilar.get(q.get("kullanici") or "")
        if k is None or k["sifre"] != q.get("sifre"):
            raise Hata("Kullanici adi veya sifre hatali")
        s = uuid.uuid4().hex
        oturumlar[s] = {"kullanici": q["kullanici"], "vkn": k["vkn"], "son": time.time() + self.sure}
        return {"session": s}

    def oturum(self, q):
        o = oturumlar.get(q.get("session") or "")
        if o is None or o["son"] < time.time():
            oturumlar.pop(q.get("session") or "", None)
            raise Hata(OTURUM_YOK)
        o["son"] = time.time() + self.sure
        return o

    def gonder(self, q):
        o = self.oturum(q)
        tur, xml = q.get("tur", "FATURA"), q.get("xml") or ""
        try:
            kok = ET.fromstring(xml)
        except ET.ParseError as e:
            raise Hata("XML okunamadi: %s" % e)
        gvkn, gunvan = parti(kok, PARTILER[tur][0])
        avkn, aunvan = parti(kok, PARTILER[tur][1])
        if gvkn != o["vkn"]:
            raise Hata("Gonderici VKN (%s) kullanicinin VKN'si (%s) degil" % (gvkn, o["vkn"]))
        if not avkn:
            raise Hata("Alici VKN/TCKN bulunamadi")
        tarih = (metin(kok, CBC + "IssueDate") or datetime.date.today().isoformat())[:10]
        no, ettn = metin(kok, CBC + "ID"), metin(kok, CBC + "UUID")
        if not no:
            no = self.sonraki_no(tarih[:4])
            xml = re.sub(r"<(cbc:)?ID(\s[^>]*)?(/>|>\s*</(cbc:)?ID>)", "<\\1ID\\2>%s</\\1ID>" % no, xml, 1)
        if not ettn:
            ettn = str(uuid.uuid4()).upper()
            xml = re.sub(r"<(cbc:)?UUID(\s[^>]*)?(/>|>\s*</(cbc:)?UUID>)", "<\\1UUID\\2>%s</\\1UUID>" % ettn, xml, 1)
        profil = metin(kok, CBC + "ProfileID")
        gelen = "RECEIVE - WAIT_APPLICATION_RESPONSE" if tur == "FATURA" and profil == "TICARIFATURA" else "RECEIVE - SUCCEED"
        b = {"tur": tur, "belgeNo": no, "ettn": ettn, "profil": profil, "tarih": tarih,
             "tutar": metin(kok, CAC + "LegalMonetaryTotal/" + CBC + "PayableAmount") or "0",
             "OUT": {"vkn": gvkn, "unvan": gunvan, "mail": q.get("gondericiMail") or "", "status": "SEND - SUCCEED", "arsiv": False},
             "IN": {"vkn": avkn, "unvan": aunvan, "mail": q.get("aliciMail") or "", "status": gelen, "arsiv": False},
             "redAciklama": "", "xml": xml}
        self.yaz(re.sub(r"\W", "_", "%s_%s_%s" % (tur, gvkn, no)) + ".json", b)  # the same number again replaces it
        return {"belgeNo": no, "ettn": ettn, "tarih": tarih}

    def liste(self, q):
        o = self.oturum(q)
        yon = "IN" if q.get("yon") == "IN" else "OUT"
        karsi = "OUT" if yon == "IN" else "IN"
        bas, bit = (q.get("bas") or "")[:10], (q.get("bit") or "9999")[:10]
        sonuc = []
        for _, b in self.belgeler():
            s = b[yon]
            if (b["tur"] != q.get("tur", "FATURA") or s["vkn"] != o["vkn"] or not bas <= b["tarih"] <= bit
                    or s["arsiv"] != bool(q.get("arsiv")) or (q.get("vkn") and b[karsi]["vkn"] != q["vkn"])
                    or (q.get("belgeNo") and q["belgeNo"] not in b["belgeNo"])
                    or (q.get("durum") and s["status"] != q["durum"])):
                continue
            durum = DURUMLAR.get(s["status"], s["status"])
            if s["status"] == "REJECT - SUCCEED" and b["redAciklama"]:
                durum += ": " + b["redAciklama"]
            sonuc.append({"belgeNo": b["belgeNo"], "ettn": b["ettn"], "vkn": b[karsi]["vkn"], "unvan": b[karsi]["unvan"],
                          "tarih": b["tarih"], "tutar": b["tutar"], "status": s["status"], "durum": durum,
                          "mail": b[karsi]["mail"], "xml": b["xml"]})
        return {"belgeler": sonuc}

    def degistir(self, q, yonler, islem):
        """Applies islem(b, yon) to the user's invoices with that number; counts the changed ones."""
        o, sayi, bulundu = self.oturum(q), 0, False
        for ad, b in self.belgeler():
            for yon in yonler:
                if b["tur"] == "FATURA" and b["belgeNo"] == q.get("belgeNo") and b[yon]["vkn"] == o["vkn"]:
                    bulundu = True
                    if islem(b, yon):
                        self.yaz(ad, b)
                        sayi += 1
        return sayi, bulundu

    def yanit(self, q):
        kabul = bool(q.get("kabul"))

        def islem(b, yon):
            if b["IN"]["status"] != "RECEIVE - WAIT_APPLICATION_RESPONSE":
                raise Hata("Fatura yanitlanamaz, durumu: " + b["IN"]["status"])
            b["IN"]["status"] = b["OUT"]["status"] = "ACCEPT - SUCCEED" if kabul else "REJECT - SUCCEED"
            b["redAciklama"] = "" if kabul else (q.get("aciklama") or "")
            return True
        sayi, bulundu = self.degistir(q, ["IN"], islem)
        if not bulundu:
            raise Hata("Fatura bulunamadi: %s" % q.get("belgeNo"))
        return {"sayi": sayi}

    def arsiv(self, q):
        def islem(b, yon):
            if b[yon]["arsiv"] == bool(q.get("arsiv")):
                return False
            b[yon]["arsiv"] = bool(q.get("arsiv"))
            return True
        sayi, bulundu = self.degistir(q, ["OUT", "IN"], islem)
        if not bulundu:
            raise Hata("Fatura bulunamadi: %s" % q.get("belgeNo"))
        return {"sayi": sayi}

    def iptal(self, q):
        def islem(b, yon):
            if b["profil"] != "EARSIVFATURA" or b["OUT"]["status"] == "CANCELLED - SUCCEED":
                return False
            b["OUT"]["status"] = b["IN"]["status"] = "CANCELLED - SUCCEED"
            return True
        return {"sayi": self.degistir(q, ["OUT"], islem)[0]}

    def expire(self, q):
        bitenler = [s for s, o in oturumlar.items() if not q.get("kullanici") or o["kullanici"] == q["kullanici"]]
        for s in bitenler:
            del oturumlar[s]
        return {"sayi": len(bitenler)}


def sunucu(depo):
    yollar = {"/login": depo.login, "/gonder": depo.gonder, "/liste": depo.liste, "/yanit": depo.yanit,
              "/arsiv": depo.arsiv, "/iptal": depo.iptal, "/test/expire": depo.expire}

    class Isleyici(BaseHTTPRequestHandler):
        protocol_version = "HTTP/1.1"

        def do_POST(self):
            kod = 200
            try:
                q = json.loads(self.rfile.read(int(self.headers.get("Content-Length") or 0)) or b"{}")
                if self.path not in yollar:
                    raise Hata("Bilinmeyen islem: " + self.path)
                with kilit:
                    cevap = yollar[self.path](q)
            except Hata as e:
                kod, cevap = (401 if str(e) == OTURUM_YOK else 400), {"hata": str(e)}
            except Exception as e:
                kod, cevap = 500, {"hata": "%s: %s" % (type(e).__name__, e)}
            veri = json.dumps(cevap, ensure_ascii=False).encode("utf-8")
            self.send_response(kod)
            self.send_header("Content-Type", "application/json; charset=utf-8")
            self.send_header("Content-Length", str(len(veri)))
            self.end_headers()
            self.wfile.write(veri)

        def log_message(self, *a):
            pass
    return Isleyici


if __name__ == "__main__":
    ap = argparse.ArgumentParser(description="Integrator stand-in (EDM / Digital Planet)")
    ap.add_argument("--port", type=int, default=8090)
    ap.add_argument("--data", default=".data/entegrator")
    ap.add_argument("--session-minutes", type=float, default=30)
    a = ap.parse_args()
    with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "users.json"), encoding="utf-8") as f:
        kullanicilar = json.load(f)
    depo = Depo(a.data, kullanicilar, a.session_minutes)
    if not any(depo.belgeler()):  # a new data folder: seed/gelen-fatura.xml from tedarik waits in demo's IN list, dated today
        with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "seed", "gelen-fatura.xml"), encoding="utf-8") as f:
            xml = re.sub(r"(<cbc:IssueDate>)[^<]*", r"\g<1>" + datetime.date.today().isoformat(), f.read())
        depo.gonder({"session": depo.login({"kullanici": "tedarik", "sifre": kullanicilar["tedarik"]["sifre"]})["session"], "tur": "FATURA",
                     "xml": xml, "gondericiMail": "urn:mail:defaultgb@tedarik.com.tr", "aliciMail": "urn:mail:defaultpk@demo.com.tr"})
        oturumlar.clear()
    ThreadingHTTPServer(("127.0.0.1", a.port), sunucu(depo)).serve_forever()
