-- Faturayı yeni kayıt olarak yazar, kimliğini (FaturaID) döndürür. GrupKodu1ID/GrupKodu2ID faturanın belge grup kodlarıdır.
INSERT INTO Fatura (SubeID, FaturaTuru, FaturaTipi, FaturaNo, FaturaTarihi, FaturaSaati, VadeGunu, VadeTarihi, AK, FatGrupKodu1ID, FatGrupKodu2ID,
  Muhasebelestirilmis, FaturasiKesilmis, FaturasiIptal, CariHareketineIslensin, StokHareketineIslensin, IskontoTutari, IskontoOrani, Toplam,
  AraToplam, SatirIskontosu, HesaplananKdv, AltIskonto, TevkifatTutari, ToplamIskonto, OdenecekKdv, GenelToplam, PlasiyerID, CariID, CariIsim,
  CariAdres, CariVergiDairesi, CariVergiNumarasi, CariTelefon, CariCepTelefonu, CariIlce, CariIl, CariUlke, UlkeKod, TeslimCariID,
  TeslimCariIsim, TeslimCariAdres, TeslimCariIlce, TeslimCariIl, TeslimCariUlke, TeslimCariTelefon, TeslimCariCepTelefonu,
  Aciklama1, Aciklama2, Aciklama3, Aciklama4, Aciklama5, Aciklama6, KayitYapanKullanici, GelenIrsaliye, Gecici, GeciciID, EkKesintiler,
  OtvTutari, CariDovizHareketineIsle, Dovizli, DovizVarsayilanID, DovizVarsayilanKur, Yuvarlama, GibBelgeTipi, GibBelgeTuru, GibBelge,
  GibPostaKutusu, EBelge)
VALUES (@SubeID, @FaturaTuru, @FaturaTipi, @FaturaNo, @FaturaTarihi, @FaturaSaati, IFNULL(@VadeGunu, 0), @VadeTarihi, @AK, @GrupKodu1ID, @GrupKodu2ID,
  IFNULL(@Muhasebelestirilmis, 0), IFNULL(@FaturasiKesilmis, 0), IFNULL(@FaturasiIptal, 0), IFNULL(@CariHareketineIslensin, 1),
  IFNULL(@StokHareketineIslensin, 1), @IskontoTutari, @IskontoOrani, @Toplam,
  @AraToplam, @SatirIskontosu, @HesaplananKdv, @AltIskonto, @TevkifatTutari, @ToplamIskonto, @OdenecekKdv, @GenelToplam, @PlasiyerID, @CariID, @CariIsim,
  @CariAdres, @CariVergiDairesi, @CariVergiNumarasi, @CariTelefon, @CariCepTelefonu, @CariIlce, @CariIl, @CariUlke, @UlkeKod, NULLIF(@TeslimCariID, ''),
  @TeslimCariIsim, @TeslimCariAdres, @TeslimCariIlce, @TeslimCariIl, @TeslimCariUlke, @TeslimCariTelefon, @TeslimCariCepTelefonu,
  @Aciklama1, @Aciklama2, @Aciklama3, @Aciklama4, @Aciklama5, @Aciklama6, @KayitYapanKullanici, IFNULL(@GelenIrsaliye, 0), IFNULL(@Gecici, 0),
  @GeciciID, @EkKesintiler, @OtvTutari, IFNULL(@CariDovizHareketineIsle, 0), IFNULL(@Dovizli, 0), @DovizVarsayilanID, @DovizVarsayilanKur,
  @Yuvarlama, @GibBelgeTipi, @GibBelgeTuru, @GibBelge, @GibPostaKutusu, IFNULL(@EBelge, 0));
SELECT last_insert_rowid() AS FaturaID;
