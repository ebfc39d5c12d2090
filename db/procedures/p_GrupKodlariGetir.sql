SELECT GrupKodID, GrupIsim FROM GrupKodlari WHERE Tur = @Tur AND Silindi = 0 ORDER BY GrupIsim;
