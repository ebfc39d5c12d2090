SELECT Belge FROM Belgeler
WHERE KayitYapanKullanici IS @KayitYapanKullanici AND BelgeTuru IS @BelgeTuru AND BelgeIsmi IS @BelgeIsmi AND Modul IS @Modul AND ID IS @ID
ORDER BY BelgeID DESC LIMIT 1;
