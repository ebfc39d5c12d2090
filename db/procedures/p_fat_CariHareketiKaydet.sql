-- Faturanın cari hareketi: Baglanti Fatura, UstID = FaturaID.
INSERT INTO CariHareketleri (UstID, Baglanti, SubeID, CariID, Tarih, VadeTarihi, FisNo, HareketTipi, Borc, Alacak, BA, Aciklama, Kur,
  DovizBorc, DovizAlacak, DovizID, PlasiyerID, KayitYapanKullanici, Tip, Islem, GrupKodu1ID, DovizHareketineIsle)
VALUES (@FaturaID, 'Fatura', @SubeID, @CariID, @Tarih, @VadeTarihi, @FisNo, @HareketTipi, @Borc, @Alacak, @BA, @Aciklama, @Kur,
  @DovizBorc, @DovizAlacak, @DovizID, @PlasiyerID, @KayitYapanKullanici, @Tip, @Islem, @GrupKodu1ID, IFNULL(@DovizHareketineIsle, 0));
