-- Virgüllü listedeki faturaların (FaturaID) cari hareketlerini siler (Silindi = 1).
UPDATE CariHareketleri SET Silindi = 1, SilinenTarih = strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime'), SilenKullanici = @Kullanici
WHERE Silindi = 0 AND Baglanti = 'Fatura' AND ',' || replace(IFNULL(@KISIT, ''), ' ', '') || ',' LIKE '%,' || UstID || ',%';
