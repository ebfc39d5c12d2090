namespace MineTra.Genel
{
    /// <summary>
    /// Stok ve fatura hesaplarının ondalık ayarları: fiyat ve satır tutarları OndalikFiyat,
    /// genel toplam GenelToplamOndalik basamağa yuvarlanır.
    /// </summary>
    public class GenelParametre
    {
        public int OndalikFiyat { get; set; } = 2;
        public int GenelToplamOndalik { get; set; } = 2;
        public bool OtvKullan { get; set; }
    }
}
