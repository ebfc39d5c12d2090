-- Veritabanı şeması (SQLite söz dizimi, T-SQL benzeri tür adları). Bir sütun adı her tabloda aynı türdedir.
-- Tarihler yyyy-MM-dd HH:mm:ss.fff metni olarak tutulur, mantıksal alanlar 0/1.

CREATE TABLE Firma (
  FirmaID INTEGER PRIMARY KEY AUTOINCREMENT, Unvan NVARCHAR(250), VergiNo NVARCHAR(20), VergiDairesi NVARCHAR(100),
  Adres NVARCHAR(500), Il NVARCHAR(50), Ilce NVARCHAR(50), Ulke NVARCHAR(50), UlkeKodu NVARCHAR(10), Telefon1 NVARCHAR(30),
  Mail NVARCHAR(250), GibPostaKutusu NVARCHAR(250)
);

CREATE TABLE Cariler (
  CariID INTEGER PRIMARY KEY AUTOINCREMENT, CariKod NVARCHAR(50), CariIsim NVARCHAR(250), Adres NVARCHAR(500),
  Telefon1 NVARCHAR(30), CepTelefonu NVARCHAR(30), VergiDairesi NVARCHAR(100), VergiNumarasi NVARCHAR(20), TCKimlikNo NVARCHAR(20),
  DovizKod NVARCHAR(10), VadeGunu INT NOT NULL DEFAULT 0, Il NVARCHAR(50), Ilce NVARCHAR(50), Ulke NVARCHAR(50), UlkeKodu NVARCHAR(10),
  FaturaTipi NVARCHAR(50), VarsayilanFaturaTuru NVARCHAR(50), MailKutusu NVARCHAR(250), Mail NVARCHAR(250),
  Silindi BIT NOT NULL DEFAULT 0, SilinenTarih DATETIME, SilenKullanici NVARCHAR(50),
  KayitTarihi DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')), KayitYapanKullanici NVARCHAR(50),
  DuzenlemeTarihi DATETIME, DuzenlemeYapanKullanici NVARCHAR(50)
);

CREATE TABLE GrupKodlari (
  GrupKodID INTEGER PRIMARY KEY AUTOINCREMENT, Tur NVARCHAR(50), GrupKod NVARCHAR(50), GrupIsim NVARCHAR(250),
  Silindi BIT NOT NULL DEFAULT 0, SilinenTarih DATETIME, SilenKullanici NVARCHAR(50)
);

CREATE TABLE Stoklar (
  StokID INTEGER PRIMARY KEY AUTOINCREMENT, StokKod NVARCHAR(50), StokIsim NVARCHAR(250), Barkod NVARCHAR(50),
  Durumu BIT NOT NULL DEFAULT 1, OlcuBirimi NVARCHAR(20), UretimYeriID INT, YerliUretim NVARCHAR(50), VadeGunu INT NOT NULL DEFAULT 0,
  KdvAlis DECIMAL(18,4) DEFAULT 0, KdvSatis DECIMAL(18,4) DEFAULT 0, Otv DECIMAL(18,4) DEFAULT 0, Oiv DECIMAL(18,4) DEFAULT 0,
  OtvFiyat DECIMAL(18,4) DEFAULT 0, TevkifatPay INT DEFAULT 0, TevkifatPayda INT DEFAULT 0,
  GrupKodu1ID INT, GrupKodu2ID INT, GrupKodu3ID INT, GrupKodu4ID INT, GrupKodu5ID INT, GrupKodu6ID INT,
  MarkaID INT, ModelID INT, RenkID INT, BedenID INT, UreticiFirmaID INT, KaliteID INT, AnaStokID INT,
  IskontoSatis1 DECIMAL(18,4) DEFAULT 0, IskontoSatis2 DECIMAL(18,4) DEFAULT 0, IskontoSatis3 DECIMAL(18,4) DEFAULT 0, IskontoSatis4 DECIMAL(18,4) DEFAULT 0,
  IskontoAlis1 DECIMAL(18,4) DEFAULT 0, IskontoAlis2 DECIMAL(18,4) DEFAULT 0, IskontoAlis3 DECIMAL(18,4) DEFAULT 0, IskontoAlis4 DECIMAL(18,4) DEFAULT 0,
  MinimumStok DECIMAL(18,4) DEFAULT 0, MaxsimumStok DECIMAL(18,4) DEFAULT 0, LimitUyarisi BIT NOT NULL DEFAULT 0,
  LimitDisindaIslemiDurdur BIT NOT NULL DEFAULT 0, EksiBakiyeUyarisi BIT NOT NULL DEFAULT 0, EksiBakiyedeIslemiDurdur BIT NOT NULL DEFAULT 0,
  StokKilitle BIT NOT NULL DEFAULT 0, TeraziUrunu BIT NOT NULL DEFAULT 0, VarsayilanDepo NVARCHAR(50),
  GiristeSeriKullan BIT NOT NULL DEFAULT 0, CikistaSeriKullan BIT NOT NULL DEFAULT 0, UreticiKodu NVARCHAR(50),
  Aciklama1 NVARCHAR(250), Aciklama2 NVARCHAR(250), Aciklama3 NVARCHAR(250), Aciklama4 NVARCHAR(250),
  Silindi BIT NOT NULL DEFAULT 0, SilinenTarih DATETIME, SilenKullanici NVARCHAR(50),
  KayitTarihi DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')), KayitYapanKullanici NVARCHAR(50),
  DuzenlemeTarihi DATETIME, DuzenlemeYapanKullanici NVARCHAR(50)
);

-- Payda: birimin stoğun temel birimine çarpanı (KOLI = 5 PAKET gibi).
CREATE TABLE StokBirimleri (
  StokBirimID INTEGER PRIMARY KEY AUTOINCREMENT, StokKod NVARCHAR(50), BirimKodu NVARCHAR(20), Payda DECIMAL(18,4) NOT NULL DEFAULT 1
);

-- Tip A alış, S satış, Sira fiyat sırası.
CREATE TABLE StokFiyatlari (
  StokFiyatID INTEGER PRIMARY KEY AUTOINCREMENT, StokID INT, Tip NVARCHAR(20), Sira INT, Fiyat DECIMAL(18,4) NOT NULL,
  KayitYapanKullanici NVARCHAR(50), KayitTarihi DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')),
  DuzenlemeTarihi DATETIME, DuzenlemeYapanKullanici NVARCHAR(50)
);

-- FaturaTuru: SF satış, AF alış, SI satış irsaliyesi, AI alış irsaliyesi. FaturaTipi: F, T, S.
CREATE TABLE Fatura (
  FaturaID INTEGER PRIMARY KEY AUTOINCREMENT, SubeID INT, FaturaTuru NVARCHAR(20), FaturaTipi NVARCHAR(50), FaturaNo NVARCHAR(50),
  FaturaTarihi DATETIME, FaturaSaati NVARCHAR(20), VadeGunu INT NOT NULL DEFAULT 0, VadeTarihi DATETIME, AK NVARCHAR(20),
  FatGrupKodu1ID INT, FatGrupKodu2ID INT, Muhasebelestirilmis BIT NOT NULL DEFAULT 0, FaturasiKesilmis BIT NOT NULL DEFAULT 0,
  FaturasiIptal BIT NOT NULL DEFAULT 0, CariHareketineIslensin BIT NOT NULL DEFAULT 1, StokHareketineIslensin BIT NOT NULL DEFAULT 1,
  IskontoTutari DECIMAL(18,4) DEFAULT 0, IskontoOrani DECIMAL(18,4) DEFAULT 0, Toplam DECIMAL(18,4) DEFAULT 0, AraToplam DECIMAL(18,4) DEFAULT 0,
  SatirIskontosu DECIMAL(18,4) DEFAULT 0, HesaplananKdv DECIMAL(18,4) DEFAULT 0, AltIskonto DECIMAL(18,4) DEFAULT 0,
  TevkifatTutari DECIMAL(18,4) DEFAULT 0, ToplamIskonto DECIMAL(18,4) DEFAULT 0, OdenecekKdv DECIMAL(18,4) DEFAULT 0,
  GenelToplam DECIMAL(18,4) DEFAULT 0, EkKesintiler DECIMAL(18,4) DEFAULT 0, OtvTutari DECIMAL(18,4) DEFAULT 0, Yuvarlama DECIMAL(18,4) DEFAULT 0,
  PlasiyerID INT, CariID INT, CariIsim NVARCHAR(250), CariAdres NVARCHAR(500), CariVergiDairesi NVARCHAR(100), CariVergiNumarasi NVARCHAR(20),
  CariTelefon NVARCHAR(30), CariCepTelefonu NVARCHAR(30), CariIlce NVARCHAR(50), CariIl NVARCHAR(50), CariUlke NVARCHAR(50), UlkeKod NVARCHAR(10),
  TeslimCariID INT, TeslimCariIsim NVARCHAR(250), TeslimCariAdres NVARCHAR(500), TeslimCariIlce NVARCHAR(50), TeslimCariIl NVARCHAR(50),
  TeslimCariUlke NVARCHAR(50), TeslimCariTelefon NVARCHAR(30), TeslimCariCepTelefonu NVARCHAR(30),
  Aciklama1 NVARCHAR(250), Aciklama2 NVARCHAR(250), Aciklama3 NVARCHAR(250), Aciklama4 NVARCHAR(250), Aciklama5 NVARCHAR(250), Aciklama6 NVARCHAR(250),
  GelenIrsaliye BIT NOT NULL DEFAULT 0, Gecici BIT NOT NULL DEFAULT 0, GeciciID INT, CariDovizHareketineIsle BIT NOT NULL DEFAULT 0,
  Dovizli BIT NOT NULL DEFAULT 0, DovizVarsayilanID NVARCHAR(10), DovizVarsayilanKur DECIMAL(18,4) DEFAULT 0, BaglantiBelgeNo NVARCHAR(50),
  EBelge BIT NOT NULL DEFAULT 0, GibBelgeTipi NVARCHAR(50), GibBelgeTuru NVARCHAR(50), GibBelge NVARCHAR(50), GibPostaKutusu NVARCHAR(250),
  GibFaturaSeri NVARCHAR(50), GibFaturaNo NVARCHAR(50), GibBelgeNo NVARCHAR(50), ETTN NVARCHAR(50),
  GibGonderimDurumu BIT NOT NULL DEFAULT 0, GibFaturaDurumu BIT NOT NULL DEFAULT 0, GibRedDurumu BIT NOT NULL DEFAULT 0,
  Silindi BIT NOT NULL DEFAULT 0, SilinenTarih DATETIME, SilenKullanici NVARCHAR(50),
  KayitTarihi DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')), KayitYapanKullanici NVARCHAR(50),
  DuzenlemeTarihi DATETIME, DuzenlemeYapanKullanici NVARCHAR(50)
);

-- Faturanın kalemleri: UstID = FaturaID. StokID stoğun kimliği, StokKod kalemin stok kodu.
CREATE TABLE StokHareketleri (
  StokHareketleriID INTEGER PRIMARY KEY AUTOINCREMENT, UstID INT, SubeID INT, StokID INT, StokKod NVARCHAR(50), StokIsim NVARCHAR(250),
  Barkod NVARCHAR(50), IslemTarihi DATETIME, BelgeNo NVARCHAR(50), BelgeTipi NVARCHAR(50), Tip NVARCHAR(20), Seri NVARCHAR(50),
  DepoID INT, PlasiyerID INT, GC NVARCHAR(1), Sira INT, Miktar DECIMAL(18,4) DEFAULT 0, Birim NVARCHAR(20),
  TemelMiktar DECIMAL(18,4) DEFAULT 0, TemelBirim NVARCHAR(20), Fiyat DECIMAL(18,4) DEFAULT 0, Tutar DECIMAL(18,4) DEFAULT 0,
  DovizFiyat DECIMAL(18,4) DEFAULT 0, DovizID NVARCHAR(10), DovizTutar DECIMAL(18,4) DEFAULT 0, Kur DECIMAL(18,4) DEFAULT 0,
  Kdv DECIMAL(18,4) DEFAULT 0, KdvDahil NVARCHAR(20),
  Iskonto1 DECIMAL(18,4) DEFAULT 0, Iskonto2 DECIMAL(18,4) DEFAULT 0, Iskonto3 DECIMAL(18,4) DEFAULT 0,
  Iskonto4 DECIMAL(18,4) DEFAULT 0, Iskonto5 DECIMAL(18,4) DEFAULT 0, Iskonto6 DECIMAL(18,4) DEFAULT 0,
  IskontoTutar1 DECIMAL(18,4) DEFAULT 0, IskontoTutar2 DECIMAL(18,4) DEFAULT 0, IskontoTutar3 DECIMAL(18,4) DEFAULT 0,
  IskontoTutar4 DECIMAL(18,4) DEFAULT 0, IskontoTutar5 DECIMAL(18,4) DEFAULT 0, IskontoTutar6 DECIMAL(18,4) DEFAULT 0,
  Vade INT DEFAULT 0, TevkifatPay INT DEFAULT 0, TevkifatPayda INT DEFAULT 0,
  Aciklama NVARCHAR(250), Aciklama1 NVARCHAR(250), Aciklama2 NVARCHAR(250), Aciklama3 NVARCHAR(250), Aciklama4 NVARCHAR(250),
  Aciklama5 NVARCHAR(250), Aciklama6 NVARCHAR(250),
  KdvliBirimFiyat DECIMAL(18,4) DEFAULT 0, KdvliTutar DECIMAL(18,4) DEFAULT 0, IndirimliTutar DECIMAL(18,4) DEFAULT 0,
  IndirimTutari DECIMAL(18,4) DEFAULT 0, KdvTutari DECIMAL(18,4) DEFAULT 0, KdvliIndirimliTutar DECIMAL(18,4) DEFAULT 0,
  KdvsizBirimFiyat DECIMAL(18,4) DEFAULT 0, KdvsizIndirimliBirimFiyat DECIMAL(18,4) DEFAULT 0,
  Otv DECIMAL(18,4) DEFAULT 0, OtvliBirimFiyat DECIMAL(18,4) DEFAULT 0, OtvliTutar DECIMAL(18,4) DEFAULT 0, OtvTutari DECIMAL(18,4) DEFAULT 0,
  OzgulKutle DECIMAL(18,4) DEFAULT 0, GrupKodu1ID INT, BaglantiID NVARCHAR(50), BaglantiBelgeNo NVARCHAR(50),
  Islenmis BIT NOT NULL DEFAULT 1,
  Silindi BIT NOT NULL DEFAULT 0, SilinenTarih DATETIME, SilenKullanici NVARCHAR(50),
  KayitTarihi DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')), KayitYapanKullanici NVARCHAR(50),
  DuzenlemeTarihi DATETIME, DuzenlemeYapanKullanici NVARCHAR(50)
);

-- Faturanın KDV dökümü: UstID = FaturaID.
CREATE TABLE FaturaKdv (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, UstID INT, Kdv DECIMAL(18,4) DEFAULT 0, Matrah DECIMAL(18,4) DEFAULT 0,
  KdvTutari DECIMAL(18,4) DEFAULT 0, TevkifatOrani NVARCHAR(20), TevkifatTutari DECIMAL(18,4) DEFAULT 0, TahakkukEdenKdv DECIMAL(18,4) DEFAULT 0,
  Silindi BIT NOT NULL DEFAULT 0
);

-- Baglanti Fatura ise UstID = FaturaID, FaturaKapali ise UstID = FaturaKapali.ID.
CREATE TABLE CariHareketleri (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, UstID INT, Baglanti NVARCHAR(50), SubeID INT, CariID INT, Tarih DATETIME, VadeTarihi DATETIME,
  FisNo NVARCHAR(50), HareketTipi NVARCHAR(50), Tip NVARCHAR(20), Islem NVARCHAR(50), BA NVARCHAR(1),
  Borc DECIMAL(18,4) DEFAULT 0, Alacak DECIMAL(18,4) DEFAULT 0, Kur DECIMAL(18,4) DEFAULT 0, DovizBorc DECIMAL(18,4) DEFAULT 0,
  DovizAlacak DECIMAL(18,4) DEFAULT 0, DovizID NVARCHAR(10), DovizHareketineIsle BIT NOT NULL DEFAULT 0, PlasiyerID INT, GrupKodu1ID INT,
  Aciklama NVARCHAR(250),
  Silindi BIT NOT NULL DEFAULT 0, SilinenTarih DATETIME, SilenKullanici NVARCHAR(50),
  KayitTarihi DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')), KayitYapanKullanici NVARCHAR(50),
  DuzenlemeTarihi DATETIME, DuzenlemeYapanKullanici NVARCHAR(50)
);

-- Faturanın kapanışları (ödemeleri): UstID = FaturaID.
CREATE TABLE FaturaKapali (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, UstID INT, Tip NVARCHAR(20), Tutar DECIMAL(18,4) DEFAULT 0,
  Silindi BIT NOT NULL DEFAULT 0, SilinenTarih DATETIME, SilenKullanici NVARCHAR(50)
);

CREATE TABLE BankaHareketleri (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, UstID INT, Tip2 NVARCHAR(20), Tutar DECIMAL(18,4) DEFAULT 0,
  Silindi BIT NOT NULL DEFAULT 0, SilinenTarih DATETIME, SilenKullanici NVARCHAR(50)
);

CREATE TABLE KasaHareketleri (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, UstID INT, IslemTipi NVARCHAR(50), Tutar DECIMAL(18,4) DEFAULT 0,
  Silindi BIT NOT NULL DEFAULT 0, SilinenTarih DATETIME, SilenKullanici NVARCHAR(50)
);

-- Seri numarası hareketleri: HareketID = StokHareketleriID, UstID = FaturaID.
CREATE TABLE StokSeri (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, StokID INT, StokKod NVARCHAR(50), HareketID INT, UstID INT, SeriNo NVARCHAR(100), Tarih DATETIME,
  GC NVARCHAR(1), Miktar DECIMAL(18,4) DEFAULT 0, Birim NVARCHAR(20), DepoID INT, GuidID UNIQUEIDENTIFIER,
  Aciklama1 NVARCHAR(250), Aciklama2 NVARCHAR(250), Aciklama3 NVARCHAR(250), Aciklama4 NVARCHAR(250),
  Silindi BIT NOT NULL DEFAULT 0, SilinenTarih DATETIME, SilenKullanici NVARCHAR(50),
  KayitTarihi DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')), KayitYapanKullanici NVARCHAR(50),
  DuzenlemeTarihi DATETIME, DuzenlemeYapanKullanici NVARCHAR(50)
);

CREATE TABLE Appointments (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, Type INT, StartDate DATETIME, EndDate DATETIME, AllDay BIT NOT NULL DEFAULT 0,
  Subject NVARCHAR(250), Location NVARCHAR(250), Description NVARCHAR(MAX), Status INT, Label INT, ResourceID INT,
  ResourceIDs NVARCHAR(MAX), ReminderInfo NVARCHAR(MAX), RecurrenceInfo NVARCHAR(MAX), TimeZoneId NVARCHAR(100),
  CustomField1 NVARCHAR(MAX), CustomField2 NVARCHAR(MAX), BelgeNo NVARCHAR(50), Tip NVARCHAR(20)
);

-- GIB belge numarası sayaçları: FaturaNo serinin o yıl için sıradaki numarası. SayacTipi E-FATURA, E-ARŞİV, E-İRSALİYE.
CREATE TABLE GibFaturaSayaci (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, SayacTipi NVARCHAR(50), Seri NVARCHAR(50), FaturaNo NVARCHAR(50), XSLT NVARCHAR(MAX),
  XSLTDosyaAdi NVARCHAR(250), Yil INT, IslemTarihi DATETIME
);

CREATE TABLE ParametrelerKullanici (
  ParametreID INTEGER PRIMARY KEY AUTOINCREMENT, Modul NVARCHAR(50), ParametreAdi NVARCHAR(100), Deger NVARCHAR(MAX), Kullanici NVARCHAR(50)
);

-- Kullanıcının belgeleri (ızgara ve yerleşim ayarları gibi): kullanıcı, tür, isim, modül ve ID başına bir kayıt.
CREATE TABLE Belgeler (
  BelgeID INTEGER PRIMARY KEY AUTOINCREMENT, KayitYapanKullanici NVARCHAR(50), BelgeTuru NVARCHAR(50), BelgeIsmi NVARCHAR(250),
  Aciklama NVARCHAR(250), Modul NVARCHAR(50), Belge NVARCHAR(MAX), ID INT,
  KayitTarihi DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime')), DuzenlemeTarihi DATETIME
);

CREATE TABLE HataKayitlari (
  HataID INTEGER PRIMARY KEY AUTOINCREMENT, Tarih DATETIME, Form NVARCHAR(250), Metot NVARCHAR(250), Versiyon NVARCHAR(50),
  Mesaj NVARCHAR(MAX), Detay NVARCHAR(MAX)
);

INSERT INTO Firma (Unvan, VergiNo, VergiDairesi, Adres, Il, Ilce, Ulke, UlkeKodu, Telefon1, Mail, GibPostaKutusu) VALUES
  ('Demo Ticaret A.Ş.', '1234567890', 'Kadıköy', 'Caferağa Mah. Moda Cad. No:1', 'İstanbul', 'Kadıköy', 'Türkiye', 'TR', '02160000000',
   'info@demo.com.tr', 'urn:mail:defaultgb@demo.com.tr');

INSERT INTO Cariler (CariKod, CariIsim, Adres, Telefon1, CepTelefonu, VergiDairesi, VergiNumarasi, TCKimlikNo, DovizKod, VadeGunu,
  Il, Ilce, Ulke, UlkeKodu, FaturaTipi, VarsayilanFaturaTuru, MailKutusu, Mail) VALUES
  ('C001', 'Tedarik Ltd. Şti.', 'Kızılay Mah. Atatürk Bulvarı No:10', '03120000000', '05320000000', 'Çankaya', '9876543210', '', 'TL', 30,
   'Ankara', 'Çankaya', 'Türkiye', 'TR', 'E-Fatura', 'TEMELFATURA', 'urn:mail:defaultpk@tedarik.com.tr', 'info@tedarik.com.tr'),
  ('C002', 'Ahmet Yılmaz', 'Alsancak Mah. Kıbrıs Şehitleri Cad. No:5', '', '05550000000', 'Konak', '', '10000000146', 'TL', 0,
   'İzmir', 'Konak', 'Türkiye', 'TR', 'E-Arşiv', 'EARSIVFATURA', '', 'ahmet@ornek.com.tr');

INSERT INTO GrupKodlari (Tur, GrupKod, GrupIsim) VALUES
  ('FaturaGrupKodu1', 'MERKEZ', 'Merkez'), ('FaturaGrupKodu1', 'INTERNET', 'İnternet Satışları'),
  ('FaturaGrupKodu2', 'TOPTAN', 'Toptan'), ('FaturaGrupKodu2', 'PERAKENDE', 'Perakende'),
  ('GrupKodu1', 'KIRTASIYE', 'Kırtasiye');

INSERT INTO Stoklar (StokKod, StokIsim, Barkod, OlcuBirimi, KdvAlis, KdvSatis) VALUES
  ('STK001', 'Tükenmez Kalem', '8690000000011', 'ADET', 20, 20),
  ('STK002', 'Spiralli Defter', '8690000000028', 'ADET', 20, 20),
  ('STK003', 'Fotokopi Kağıdı A4', '8690000000035', 'PAKET', 20, 20);

INSERT INTO StokBirimleri (StokKod, BirimKodu, Payda) VALUES
  ('STK001', 'ADET', 1), ('STK001', 'DÜZİNE', 12), ('STK002', 'ADET', 1), ('STK003', 'PAKET', 1), ('STK003', 'KOLİ', 5);

INSERT INTO StokFiyatlari (StokID, Tip, Sira, Fiyat) VALUES
  (1, 'A', 1, 10), (1, 'S', 1, 15), (2, 'A', 1, 20), (2, 'S', 1, 30), (3, 'A', 1, 100), (3, 'S', 1, 140);

-- A draft e-invoice and a draft despatch to Tedarik Ltd. Şti., as the ERP's invoice entry leaves them
-- for the e-Dönüşüm screen (not sent yet, no GIB number).
INSERT INTO Fatura (SubeID, FaturaTuru, FaturaTipi, FaturaNo, FaturaTarihi, CariID, CariIsim, CariVergiNumarasi, CariAdres, CariIl, CariIlce,
  CariUlke, Toplam, AraToplam, HesaplananKdv, GenelToplam, EBelge, GibBelgeTipi, GibBelgeTuru, GibBelge, GibPostaKutusu, KayitYapanKullanici) VALUES
  (1, 'SF', 'F', 'SF900001', strftime('%Y-%m-%d 00:00:00.000','now','localtime'), 1, 'Tedarik Ltd. Şti.', '9876543210',
   'Kızılay Mah. Atatürk Bulvarı No:10', 'Ankara', 'Çankaya', 'Türkiye', 150, 150, 30, 180, 1, 'E-FATURA', 'TEMELFATURA', 'SATIS',
   'urn:mail:defaultpk@tedarik.com.tr', 'admin'),
  (1, 'SI', 'I', 'SI900001', strftime('%Y-%m-%d 00:00:00.000','now','localtime'), 1, 'Tedarik Ltd. Şti.', '9876543210',
   'Kızılay Mah. Atatürk Bulvarı No:10', 'Ankara', 'Çankaya', 'Türkiye', 150, 150, 30, 180, 1, 'TEMELIRSALIYE', '', 'IRSALIYE',
   'urn:mail:defaultpk@tedarik.com.tr', 'admin');

INSERT INTO StokHareketleri (UstID, SubeID, StokID, StokKod, StokIsim, IslemTarihi, BelgeNo, BelgeTipi, Tip, GC, Sira, Miktar, Birim,
  TemelMiktar, TemelBirim, Fiyat, Tutar, Kdv, KdvDahil, KdvliBirimFiyat, KdvliTutar, IndirimliTutar, KdvTutari, KdvliIndirimliTutar,
  KdvsizBirimFiyat, KdvsizIndirimliBirimFiyat) VALUES
  (1, 1, 1, 'STK001', 'Tükenmez Kalem', strftime('%Y-%m-%d 00:00:00.000','now','localtime'), 'SF900001', 'Fatura', 'SF', 'C', 1, 10, 'ADET',
   10, 'ADET', 15, 150, 20, 'Hariç', 18, 180, 150, 30, 180, 15, 15),
  (2, 1, 1, 'STK001', 'Tükenmez Kalem', strftime('%Y-%m-%d 00:00:00.000','now','localtime'), 'SI900001', 'İrsaliye', 'SI', 'C', 1, 10, 'ADET',
   10, 'ADET', 15, 150, 20, 'Hariç', 18, 180, 150, 30, 180, 15, 15);
