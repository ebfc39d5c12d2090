/*
 * Field selector enum numbered 0 to 52 with no gaps. Values 0 to 42 mirror CariAlan by number,
 * with Stok in place of Cari in four names. Values 43 to 52 exist only here.
 */
namespace BRIRODOR.Stok
{
    public enum StokAlan
    {
        Durumu = 0,
        VarsayilanBirim = 1,
        VadeGunu = 2,
        KdvAlis = 3,
        KdvSatis = 4,
        Otv = 5,
        Oiv = 6,
        OtvFiyati = 7,
        TevkifatOraniPay = 8,
        TevkifatOraniPayda = 9,
        GrupKodu1 = 10,
        GrupKodu2 = 11,
        GrupKodu3 = 12,
        GrupKodu4 = 13,
        GrupKodu5 = 14,
        GrupKodu6 = 15,
        Marka = 16,
        Model = 17,
        Renk = 18,
        Beden = 19,
        UreticiFirma = 20,
        Kalite = 21,
        StokAnaKod = 22,
        SatisIskonto1 = 23,
        SatisIskonto2 = 24,
        SatisIskonto3 = 25,
        SatisIskonto4 = 26,
        AlisIskonto1 = 27,
        AlisIskonto2 = 28,
        AlisIskonto3 = 29,
        AlisIskonto4 = 30,
        MinimumStok = 31,
        MaksimumStok = 32,
        LimitUyarisi = 33,
        LimitDisindaIslemiDurdur = 34,
        EksiBakiyeUyarisi = 35,
        EksiBakiyeUyarisindaIslemiDurdur = 36,
        StokKilitle = 37,
        TeraziUrunu = 38,
        VarsayilanDepo = 39,
        GiristeSeriKullan = 40,
        CikistaSeriKullan = 41,
        FiyatGuncelle = 42,
        /// <summary>
        /// From here on the values have no CariAlan counterpart, so code mapping between the two
        /// enums by number must stop at 42.
        /// </summary>
        StokIsim = 43,
        StokKod = 44,
        OlcuBirimi = 45,
        UreticiKodu = 46,
        Aciklama1 = 47,
        Aciklama2 = 48,
        Aciklama3 = 49,
        Aciklama4 = 50,
        YerliUretimAdi = 51,
        YerliUretim = 52
    }

}
