-- Kullanıcı, modül ve parametre adı başına bir değer, yeniden kaydedilince değiştirilir.
UPDATE ParametrelerKullanici SET Deger = @Deger WHERE Modul = @Modul AND ParametreAdi = @ParametreAdi AND Kullanici = @Kullanici;
INSERT INTO ParametrelerKullanici (Modul, ParametreAdi, Deger, Kullanici)
SELECT @Modul, @ParametreAdi, @Deger, @Kullanici
WHERE NOT EXISTS (SELECT 1 FROM ParametrelerKullanici WHERE Modul = @Modul AND ParametreAdi = @ParametreAdi AND Kullanici = @Kullanici);
