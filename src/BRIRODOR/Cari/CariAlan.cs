/*
 * Enum of field selectors numbered 0 to 42 with no gaps, so a value can be cast from a stored int.
 * Values 0 to 42 pair one-to-one with StokAlan by number and mostly by name. The pairs that differ
 * swap Cari for Stok: CariAnaKod, MinimumCari, MaksimumCari and CariKilitle. StokAlan also goes on
 * past 42 where this enum stops.
 */
namespace BRIRODOR.Cari
{
    public enum CariAlan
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
        CariAnaKod = 22,
        SatisIskonto1 = 23,
        SatisIskonto2 = 24,
        SatisIskonto3 = 25,
        SatisIskonto4 = 26,
        AlisIskonto1 = 27,
        AlisIskonto2 = 28,
        AlisIskonto3 = 29,
        AlisIskonto4 = 30,
        MinimumCari = 31,
        MaksimumCari = 32,
        LimitUyarisi = 33,
        LimitDisindaIslemiDurdur = 34,
        EksiBakiyeUyarisi = 35,
        EksiBakiyeUyarisindaIslemiDurdur = 36,
        CariKilitle = 37,
        TeraziUrunu = 38,
        VarsayilanDepo = 39,
        GiristeSeriKullan = 40,
        CikistaSeriKullan = 41,
        FiyatGuncelle = 42,
    }


}
