-- Kullanıcının belgesi: kullanıcı, tür, isim, modül ve ID başına bir kayıt, yeniden kaydedilince değiştirilir.
UPDATE Belgeler SET Belge = @Belge, Aciklama = @Aciklama, DuzenlemeTarihi = strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')
WHERE KayitYapanKullanici IS @KayitYapanKullanici AND BelgeTuru IS @BelgeTuru AND BelgeIsmi IS @BelgeIsmi AND Modul IS @Modul AND ID IS @ID;
INSERT INTO Belgeler (KayitYapanKullanici, BelgeTuru, BelgeIsmi, Aciklama, Modul, Belge, ID)
SELECT @KayitYapanKullanici, @BelgeTuru, @BelgeIsmi, @Aciklama, @Modul, @Belge, @ID
WHERE NOT EXISTS (SELECT 1 FROM Belgeler WHERE KayitYapanKullanici IS @KayitYapanKullanici AND BelgeTuru IS @BelgeTuru
  AND BelgeIsmi IS @BelgeIsmi AND Modul IS @Modul AND ID IS @ID);
