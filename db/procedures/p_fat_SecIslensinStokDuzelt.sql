-- Virgüllü listedeki bağlı belgelerin (FaturaID) stok hareketleri artık işlenmez.
UPDATE StokHareketleri SET Islenmis = 0
WHERE Silindi = 0 AND ',' || replace(IFNULL(@KISIT, ''), ' ', '') || ',' LIKE '%,' || UstID || ',%';
