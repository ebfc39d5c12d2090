SELECT Modul, ParametreAdi, Deger FROM ParametrelerKullanici WHERE Kullanici = @Kullanici ORDER BY Modul, ParametreAdi;
