-- Seri numarası hareketi: ID 0 ya da -1 ise eklenir, değilse o kayıt güncellenir. Kaydın kimliğini döndürür. StokID parametresi stok kodudur.
INSERT INTO StokSeri (StokID, StokKod, HareketID, UstID, SeriNo, Tarih, GC, Miktar, Birim, Aciklama1, Aciklama2, Aciklama3, Aciklama4,
  KayitYapanKullanici, DepoID, GuidID)
SELECT (SELECT StokID FROM Stoklar WHERE StokKod = @StokID AND Silindi = 0 ORDER BY StokID LIMIT 1), @StokID, @HareketID, @UstID, @SeriNo,
  @Tarih, @GC, @Miktar, @Birim, @Aciklama1, @Aciklama2, @Aciklama3, @Aciklama4, @KayitYapanKullanici, NULLIF(@DepoID, ''), @GuidID
WHERE IFNULL(CAST(@ID AS INT), -1) <= 0;
UPDATE StokSeri SET StokID = (SELECT StokID FROM Stoklar WHERE StokKod = @StokID AND Silindi = 0 ORDER BY StokID LIMIT 1), StokKod = @StokID,
  HareketID = @HareketID, UstID = @UstID, SeriNo = @SeriNo, Tarih = @Tarih, GC = @GC, Miktar = @Miktar, Birim = @Birim,
  Aciklama1 = @Aciklama1, Aciklama2 = @Aciklama2, Aciklama3 = @Aciklama3, Aciklama4 = @Aciklama4, DepoID = NULLIF(@DepoID, ''),
  GuidID = @GuidID, DuzenlemeTarihi = strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime'), DuzenlemeYapanKullanici = @KayitYapanKullanici
WHERE ID = CAST(@ID AS INT) AND CAST(@ID AS INT) > 0;
SELECT CASE WHEN CAST(@ID AS INT) > 0 THEN CAST(@ID AS INT) ELSE last_insert_rowid() END AS ID;
