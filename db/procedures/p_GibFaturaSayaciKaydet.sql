-- ID -1 ise yeni sayaç eklenir, değilse o sayaç güncellenir.
INSERT INTO GibFaturaSayaci (SayacTipi, Seri, FaturaNo, XSLT, XSLTDosyaAdi, Yil, IslemTarihi)
SELECT @SayacTipi, @Seri, @FaturaNo, @xslt, @xsltDosyaAdi, CAST(NULLIF(@Yil, '') AS INT), strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')
WHERE IFNULL(CAST(@ID AS INT), -1) = -1;
UPDATE GibFaturaSayaci SET SayacTipi = @SayacTipi, Seri = @Seri, FaturaNo = @FaturaNo, XSLT = @xslt, XSLTDosyaAdi = @xsltDosyaAdi,
  Yil = CAST(NULLIF(@Yil, '') AS INT), IslemTarihi = strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')
WHERE ID = CAST(@ID AS INT) AND CAST(@ID AS INT) <> -1;
