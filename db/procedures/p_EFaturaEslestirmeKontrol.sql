-- 1: vergi numarası ya da TC kimlik numarası bu olan bir cari var, 0: yok.
SELECT CASE WHEN IFNULL(@VergiNo, '') <> '' AND EXISTS (SELECT 1 FROM Cariler WHERE Silindi = 0 AND (VergiNumarasi = @VergiNo OR TCKimlikNo = @VergiNo))
  THEN 1 ELSE 0 END AS Sonuc;
