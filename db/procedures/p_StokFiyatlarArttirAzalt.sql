-- Stoğun Tip/Sira fiyatı, kaynak fiyatın (KaynakAlisSatis/KaynakSira) Tutar kadar artırılmışı (eksi değerde azaltılmışı) olur.
-- Kaynak fiyat yoksa Fiyat NULL olur ve kayıt hata verir.
UPDATE StokFiyatlari SET Fiyat = (SELECT K.Fiyat + @Tutar FROM StokFiyatlari K WHERE K.StokID = @StokID AND K.Tip = @KaynakAlisSatis AND K.Sira = @KaynakSira),
  DuzenlemeTarihi = strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime'), DuzenlemeYapanKullanici = @KayitYapanKullanici
WHERE StokID = @StokID AND Tip = @Tip AND Sira = @Sira;
INSERT INTO StokFiyatlari (StokID, Tip, Sira, Fiyat, KayitYapanKullanici)
SELECT @StokID, @Tip, @Sira, (SELECT K.Fiyat + @Tutar FROM StokFiyatlari K WHERE K.StokID = @StokID AND K.Tip = @KaynakAlisSatis AND K.Sira = @KaynakSira),
  @KayitYapanKullanici
WHERE NOT EXISTS (SELECT 1 FROM StokFiyatlari WHERE StokID = @StokID AND Tip = @Tip AND Sira = @Sira);
