-- Gönderilen belge: GIB numarası (GibFaturaNo ve serisi de), ETTN ve gönderim durumu yazılır.
UPDATE Fatura SET GibBelgeNo = @GibBelgeNo, GibFaturaNo = @GibBelgeNo, GibFaturaSeri = substr(@GibBelgeNo, 1, 3), ETTN = @ETTN,
  GibGonderimDurumu = IFNULL(@Durum, 0), DuzenlemeTarihi = strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')
WHERE FaturaID = @FaturaID;
