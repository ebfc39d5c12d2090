-- Faturanın (UstID) bir stok hareketini yazar, kimliğini döndürür. StokID parametresi stok kodudur, stoğun kimliğine çevrilir.
INSERT INTO StokHareketleri (UstID, SubeID, StokID, StokKod, StokIsim, IslemTarihi, BelgeNo, BelgeTipi, DepoID, PlasiyerID, GC, Miktar, Birim,
  TemelMiktar, TemelBirim, Fiyat, Tutar, DovizFiyat, DovizID, DovizTutar, Aciklama, KayitYapanKullanici, Kur, Kdv, KdvDahil,
  Iskonto1, Iskonto2, Iskonto3, Iskonto4, Iskonto5, Iskonto6, IskontoTutar1, IskontoTutar2, IskontoTutar3, IskontoTutar4, IskontoTutar5,
  IskontoTutar6, Vade, TevkifatPay, TevkifatPayda, Aciklama1, Aciklama2, Aciklama3, Aciklama4, Aciklama5, Aciklama6, KdvliBirimFiyat,
  KdvliTutar, IndirimliTutar, IndirimTutari, KdvTutari, Islenmis, Sira, Otv, OtvliBirimFiyat, OtvliTutar, OtvTutari, Tip, Seri, BaglantiID,
  Barkod, KdvliIndirimliTutar, KdvsizBirimFiyat, KdvsizIndirimliBirimFiyat, GrupKodu1ID, OzgulKutle)
VALUES (@UstID, @SubeID, (SELECT StokID FROM Stoklar WHERE StokKod = @StokID AND Silindi = 0 ORDER BY StokID LIMIT 1), @StokID, @StokIsim,
  @IslemTarihi, @BelgeNo, @BelgeTipi, NULLIF(@DepoID, ''), @Plasiyer, @GC, @Miktar, @Birim,
  @TemelMiktar, @TemelBirim, @Fiyat, @Tutar, @DovizFiyat, @DovizID, @DovizTutar, @Aciklama, @KayitYapanKullanici, @Kur, @Kdv, @KdvDahil,
  @Iskonto1, @Iskonto2, @Iskonto3, @Iskonto4, @Iskonto5, @Iskonto6, @IskontoTutar1, @IskontoTutar2, @IskontoTutar3, @IskontoTutar4, @IskontoTutar5,
  @IskontoTutar6, @Vade, @TevkifatPay, @TevkifatPayda, @Aciklama1, @Aciklama2, @Aciklama3, @Aciklama4, @Aciklama5, @Aciklama6, @KdvliBirimFiyat,
  @KdvliTutar, @IndirimliTutar, @IndirimTutari, @KdvTutari, IFNULL(@Islenmis, 1), @Sira, @Otv, @OtvliBirimFiyat, @OtvliTutar, @OtvTutari, @Tip, @Seri,
  @BaglantiID, @Barkod, @KdvliIndirimliTutar, @KdvsizBirimFiyat, @KdvsizIndirimliBirimFiyat, @GrupKodu1ID, @OzgulKutle);
SELECT last_insert_rowid() AS StokHareketleriID;
