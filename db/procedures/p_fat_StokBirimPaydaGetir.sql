-- Birimin stoğun temel birimine çarpanı.
SELECT Payda FROM StokBirimleri WHERE StokKod = @StokKod AND BirimKodu = @BirimKodu ORDER BY StokBirimID LIMIT 1;
