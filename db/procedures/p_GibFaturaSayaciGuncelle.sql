-- Serinin o yılki sayacı: sıradaki numara Deger olur.
UPDATE GibFaturaSayaci SET FaturaNo = @Deger, IslemTarihi = @IslemTarihi WHERE Seri = @Seri AND Yil = CAST(@Yil AS INT);
