-- Sayaçlar: boş tür ya da boş yıl hepsi demektir.
SELECT ID, Seri, SayacTipi, FaturaNo, XSLTDosyaAdi, XSLT, Yil FROM GibFaturaSayaci
WHERE (IFNULL(@SayacTipi, '') = '' OR SayacTipi = @SayacTipi) AND (IFNULL(@Yil, '') = '' OR Yil = CAST(@Yil AS INT))
ORDER BY Yil DESC, SayacTipi, Seri;
