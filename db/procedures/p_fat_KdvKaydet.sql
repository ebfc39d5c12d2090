-- Faturanın (UstID) bir KDV satırı: ID -1 ise eklenir, değilse o satır güncellenir.
INSERT INTO FaturaKdv (UstID, Kdv, Matrah, KdvTutari, TevkifatOrani, TevkifatTutari, TahakkukEdenKdv)
SELECT @UstID, @Kdv, @Matrah, @KdvTutari, @TevkifatOrani, @TevkifatTutari, @TahakkukEdenKdv WHERE IFNULL(CAST(@ID AS INT), -1) <= 0;
UPDATE FaturaKdv SET UstID = @UstID, Kdv = @Kdv, Matrah = @Matrah, KdvTutari = @KdvTutari, TevkifatOrani = @TevkifatOrani,
  TevkifatTutari = @TevkifatTutari, TahakkukEdenKdv = @TahakkukEdenKdv
WHERE ID = CAST(@ID AS INT) AND CAST(@ID AS INT) > 0;
