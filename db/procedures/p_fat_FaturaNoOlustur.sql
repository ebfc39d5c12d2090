-- Türün (SF satış, AF alış) sıradaki fatura numarası: tür kodu ve altı haneli sıra, silinenler dahil en büyük numaradan bir sonraki.
SELECT @TIP || printf('%06d', IFNULL(MAX(CAST(substr(FaturaNo, length(@TIP) + 1) AS INTEGER)), 0) + 1) AS FaturaNo
FROM Fatura WHERE FaturaTuru = @TIP AND FaturaNo GLOB @TIP || '[0-9]*';
