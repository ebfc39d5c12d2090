-- 1: bu GIB numarası ve ETTN ile gelen e-fatura alış faturası olarak aktarılmış, 0: aktarılmamış.
SELECT CASE WHEN EXISTS (SELECT 1 FROM Fatura WHERE Silindi = 0 AND FaturaTuru = 'AF' AND GibBelgeNo = @FaturaNo AND ETTN = @ETTN)
  THEN 1 ELSE 0 END AS Sonuc;
