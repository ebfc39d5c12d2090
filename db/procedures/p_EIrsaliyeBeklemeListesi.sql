-- Gönderilmeyi bekleyen satış irsaliyeleri (SI). Tarihler gün.ay.yıl (ya da yyyy-MM-dd...) metnidir, boşsa yok sayılır. FaturaID -1 hepsi.
WITH T(K, S) AS (VALUES (1, @BaslangicTarihi), (2, @BitisTarihi)),
U AS (SELECT K, S, substr(S, instr(S, '.') + 1) AS R FROM T),
V AS (SELECT K, CASE WHEN IFNULL(S, '') = '' THEN NULL WHEN substr(S, 5, 1) = '-' THEN date(S)
  ELSE printf('%04d-%02d-%02d', substr(R, instr(R, '.') + 1, 4), substr(R, 1, instr(R, '.') - 1), substr(S, 1, instr(S, '.') - 1)) END AS G FROM U)
SELECT F.FaturaID, F.FaturaNo, F.FaturaTarihi, F.FaturaTuru, F.CariID, F.CariIsim, F.CariVergiNumarasi AS VergiNo, F.GenelToplam,
  F.DovizVarsayilanID, F.GibFaturaNo, F.GibFaturaSeri, COALESCE(NULLIF(F.GibBelgeTipi, ''), 'TEMELIRSALIYE') AS GibBelgeTipi,
  F.GibBelgeTuru, COALESCE(NULLIF(F.GibBelge, ''), 'IRSALIYE') AS GibBelge, F.GibPostaKutusu,
  F.FatGrupKodu1ID, F.FatGrupKodu2ID, F.Aciklama1, F.KayitYapanKullanici
FROM Fatura F
WHERE F.Silindi = 0 AND F.FaturasiIptal = 0 AND F.FaturaTuru = 'SI' AND F.GibGonderimDurumu = 0
  AND (IFNULL(CAST(NULLIF(@FaturaID, '') AS INT), -1) = -1 OR F.FaturaID = @FaturaID)
  AND (IFNULL(@Vkn, '') = '' OR F.CariVergiNumarasi = @Vkn)
  AND (IFNULL(@FaturaNo, '') = '' OR F.FaturaNo LIKE '%' || @FaturaNo || '%' OR F.GibFaturaNo LIKE '%' || @FaturaNo || '%')
  AND ((SELECT G FROM V WHERE K = 1) IS NULL OR date(F.FaturaTarihi) >= (SELECT G FROM V WHERE K = 1))
  AND ((SELECT G FROM V WHERE K = 2) IS NULL OR date(F.FaturaTarihi) <= (SELECT G FROM V WHERE K = 2))
ORDER BY F.FaturaTarihi, F.FaturaID;
