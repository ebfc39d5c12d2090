-- Hata kaydı. Tarih yyyy-MM-dd ile başlamıyorsa (istemcinin yerel tarih metni) sunucunun şimdiki zamanı yazılır.
INSERT INTO HataKayitlari (Tarih, Form, Metot, Versiyon, Mesaj, Detay)
VALUES (CASE WHEN @Tarih GLOB '[0-9][0-9][0-9][0-9]-[0-9][0-9]-[0-9][0-9]*' THEN @Tarih ELSE strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime') END,
  @Form, @Metot, @Versiyon, @Mesaj, @Detay);
