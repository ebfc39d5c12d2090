/*
 * Invoice totals are computed two ways and must agree. One way is the MineTra engine fed
 * view-model rows. The other is SelveNia's per-line detail pass followed by its sub-total pass
 * over the same DataTable. Kalemler builds that table with the grid's columns and appends lines.
 * IkiYoldan runs both paths, compares nine pairs of totals and returns the engine's result for
 * further checks. The cases cover VAT-exclusive chained discounts, VAT-inclusive prices, an
 * invoice-level discount, rounding, six mixed discounts at four decimals, special consumption tax,
 * and recalculation when a row is edited.
 */
using BRIRODOR;
using BRIRODOR.Fatura;
using MineTra.Genel;
using MineTra.HesaplamaMotoru;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace BrideBex.Tests
{
    /// <summary>
    /// Fatura kalemleri tablosu, ekranın ızgarasındaki sütunlarla: SelveNia.FaturaKalemDetayHesapla,
    /// AltToplamlariHesapla ve FaturaKaydet bunu okur.
    /// </summary>
    internal static class Kalemler
    {
        /// <summary>
        /// These amount columns are decimal with a default of 0. An unset amount therefore reads as
        /// 0m, and the (decimal) casts in Motor never meet DBNull.
        /// </summary>
        static readonly string[] Tutarlar = { "TemelMiktar", "Miktar", "Tutar", "Fiyat", "Iskonto1", "Iskonto2", "Iskonto3", "Iskonto4", "Iskonto5", "Iskonto6",
            "IskontoTutar1", "IskontoTutar2", "IskontoTutar3", "IskontoTutar4", "IskontoTutar5", "IskontoTutar6", "IndirimTutari", "IndirimliTutar", "Otv",
            "OtvliBirimFiyat", "OtvliTutar", "OtvTutari", "Kdv", "KdvliBirimFiyat", "KdvliTutar", "KdvTutari", "KdvsizBirimfiyat", "KdvsizIndirimliBirimFiyat",
            "KdvliIndirimliTutar", "OzgulKutle" };
        static readonly string[] Metinler = { "StokKod", "StokIsim", "Birim", "KdvDahil", "TemelBirim", "DepoID", "DovizFiyat", "DovizKod", "DovizTutar", "Kur",
            "Aciklama1", "Aciklama2", "Aciklama3", "Aciklama4", "Aciklama5", "Aciklama6", "Seri", "BaglantiID", "Barkod", "GrupKodu1ID", "BaglantiBelgeNo" };

        public static DataTable Tablo()
        {
            var t = new DataTable("Kalemler");
            foreach (string s in Tutarlar) t.Columns.Add(s, typeof(decimal)).DefaultValue = 0m;
            // Integer columns with a default of 0; Sira holds the line order that Ekle assigns.
            foreach (string s in new[] { "Vade", "TevkifatPay", "TevkifatPayda", "Sira" }) t.Columns.Add(s, typeof(int)).DefaultValue = 0;
            // Text columns default to an empty text, so the (string) casts in Motor do not fail on
            // unset cells.
            foreach (string s in Metinler) t.Columns.Add(s, typeof(string)).DefaultValue = "";
            return t;
        }

        /// <summary>
        /// Appends one line and returns the same table, so calls can chain. Discounts fill
        /// Iskonto1, Iskonto2 and so on in the order given. Tablo creates only six discount
        /// columns, so a seventh discount would name a column that is not there.
        /// </summary>
        public static DataTable Ekle(this DataTable t, string stokKod, decimal fiyat, decimal miktar, decimal kdv, bool kdvDahil, params decimal[] iskontolar)
        {
            DataRow r = t.NewRow();
            // STK003 gets KOLİ and every other code gets ADET, written to both Birim and
            // TemelBirim.
            r["StokKod"] = stokKod; r["StokIsim"] = stokKod + " ürünü"; r["Birim"] = r["TemelBirim"] = stokKod == "STK003" ? "KOLİ" : "ADET";
            r["Fiyat"] = fiyat; r["Miktar"] = miktar; r["Kdv"] = kdv; r["KdvDahil"] = kdvDahil ? "Dahil" : "Hariç";
            for (int i = 0; i < iskontolar.Length; i++) r["Iskonto" + (i + 1)] = iskontolar[i];
            // Sira is 1-based: it is the row count before this add, plus one, so the third line
            // gets 3.
            r["DovizKod"] = "TL"; r["Seri"] = "A"; r["Sira"] = t.Rows.Count + 1;
            t.Rows.Add(r);
            return t;
        }

        /// <summary>FaturaKaydet'in yaptığı gibi: satırları motora verir, genel toplamı hesaplatır.</summary>
        public static FaturaGenelToplam Motor(DataTable t, decimal altIskonto, GenelParametre p = null)
        {
            // The manager is created before any row is added and is not kept. Rows added to the
            // list afterwards get their line amounts computed, as
            // GenelIndirimManager_DegisenSatiriYenidenHesaplar shows.
            var liste = new BindingList<HesaplamaSatiriViewModel>();
            new GenelIndirimManager(liste, p);
            // Only code, name, unit, price, quantity, VAT, the inclusive flag and the six
            // discounts go to the engine. Otv and the other columns are not passed.
            foreach (DataRow r in t.Rows)
                liste.Add(new HesaplamaSatiriViewModel
                {
                    StokKod = (string)r["StokKod"], StokIsim = (string)r["StokIsim"], Birim = (string)r["Birim"], Fiyat = (decimal)r["Fiyat"],
                    Miktar = (decimal)r["Miktar"], Kdv = (decimal)r["Kdv"], KdvDahil = (string)r["KdvDahil"] == "Dahil",
                    Iskonto1 = (decimal)r["Iskonto1"], Iskonto2 = (decimal)r["Iskonto2"], Iskonto3 = (decimal)r["Iskonto3"],
                    Iskonto4 = (decimal)r["Iskonto4"], Iskonto5 = (decimal)r["Iskonto5"], Iskonto6 = (decimal)r["Iskonto6"]
                });
            return new GenelToplamlarHesaplamaManager(liste, p).GenelToplamHesapla(new FaturaGenelToplamHesaplamaParametreleri { AltIskonto = altIskonto });
        }
    }

    /// <summary>
    /// Fatura toplam kuralları: motorun (MineTra.HesaplamaMotoru) toplamları, aynı satırlarla
    /// SelveNia.FaturaKalemDetayHesapla + AltToplamlariHesapla'nın verdikleriyle aynıdır.
    /// </summary>
    public class HesaplamaTests : IDisposable
    {
        /// <summary>
        /// A connection is opened for each test instance, and Dispose closes it after that test.
        /// </summary>
        readonly SqlConnection baglanti = TestDb.Open("hesaplama_tests");
        readonly SqlCommand sorgu;
        public HesaplamaTests() { sorgu = baglanti.CreateCommand(); }
        public void Dispose() => baglanti.Dispose();

        /// <summary>
        /// Runs both paths on the same table with the same parameters. It then asserts that each
        /// engine total equals the screen's text value converted to decimal. The detail pass leaves
        /// its line amounts in t, and later asserts read them from there.
        /// </summary>
        FaturaGenelToplam IkiYoldan(DataTable t, decimal altIskonto, GenelParametre p = null)
        {
            // Defaults replace a null parameter set, so both paths get one shared object.
            p = p ?? new GenelParametre();
            FaturaGenelToplam motor = Kalemler.Motor(t, altIskonto, p);
            FaturaAltToplam ekran = SelveNia.AltToplamlariHesapla(SelveNia.FaturaKalemDetayHesapla(t, p, sorgu), altIskonto, p);
            // Convert.ToDecimal turns a null text into 0. This check keeps an unfilled grand total
            // from passing silently.
            Assert.NotNull(ekran.txtFaturaToplami);
            var ciftler = new (decimal, string)[] { (motor.Toplam, ekran.txtToplam), (motor.AraToplam, ekran.txtAraToplam),
                (motor.SatirIskontosu, ekran.txtSatirIskontosu), (motor.HesaplananKdv, ekran.txtHesaplananKdv), (motor.ToplamIskonto, ekran.txtToplamIskonto),
                (motor.TevkifatTutari, ekran.txtTevkifatTutari), (motor.OdenecekKdv, ekran.txtOdenecekKdv),
                (motor.GenelToplam, ekran.txtFaturaToplami), (motor.YuvarlamaFarki, ekran.Yuvarlama) };
            foreach (var (m, e) in ciftler) Assert.Equal(Convert.ToDecimal(e), m);
            return motor;
        }

        [Fact]
        public void KdvHaric_ZincirIskonto()
        {
            // 100 x 2 = 200, then 10% off gives 180 and 5% of that gives 171. The line discount is
            // 29, VAT is 20% of 171 = 34.2, and the grand total is 205.2.
            var t = Kalemler.Tablo().Ekle("STK001", 100, 2, 20, false, 10, 5);
            var g = IkiYoldan(t, 0);
            Assert.Equal(171m, (decimal)t.Rows[0]["IndirimliTutar"]);
            Assert.Equal((200m, 29m, 171m, 34.2m, 205.2m), (g.Toplam, g.SatirIskontosu, g.AraToplam, g.HesaplananKdv, g.GenelToplam));
        }

        [Fact]
        public void KdvDahil_KdvFiyatinIcindenAyrilir()
        {
            // The 120 already contains 20% VAT. 120 / 1.2 gives 100 net and 20 VAT, and the grand
            // total stays 120 with no rounding difference.
            var g = IkiYoldan(Kalemler.Tablo().Ekle("STK002", 120, 1, 20, true), 0);
            Assert.Equal((100m, 20m, 120m, 0m), (g.AraToplam, g.HesaplananKdv, g.GenelToplam, g.YuvarlamaFarki));
        }

        [Fact]
        public void AltIskonto_GenelToplamdanDusulur()
        {
            // Toplam is 200 + 100 net = 300, and AraToplam is 300 - 29 = 271. VAT is 34.2 + 20 =
            // 54.2, and ToplamIskonto is 29 + 5.2 = 34.2. The grand total is 271 + 54.2 - 5.2 =
            // 320, and YuvarlamaFarki comes out as 5.2.
            var t = Kalemler.Tablo().Ekle("STK001", 100, 2, 20, false, 10, 5).Ekle("STK002", 120, 1, 20, true);
            var g = IkiYoldan(t, 5.2m);
            Assert.Equal((300m, 271m, 54.2m, 34.2m, 5.2m, 320m), (g.Toplam, g.AraToplam, g.HesaplananKdv, g.ToplamIskonto, g.YuvarlamaFarki, g.GenelToplam));
        }

        [Fact]
        public void Yuvarlama_SatirlarinKdvliToplaminaGore()
        {
            // 3,335 x 3 = 10,005: ara toplam 10,00 + KDV 1,80 = 11,80; satırın KDV'li tutarı 11,806 -> 11,81.
            var g = IkiYoldan(Kalemler.Tablo().Ekle("STK001", 3.335m, 3, 18, false), 0);
            Assert.Equal((10.00m, 1.80m, -0.01m, 11.81m), (g.AraToplam, g.HesaplananKdv, g.YuvarlamaFarki, g.GenelToplam));
            // Satır tutarları üç ondalıkla: 2,565 x 1,08 = 2,770 (KDV 0,205); toplamda yarımlar çifte yuvarlanır: 0,435 -> 0,44, 0,205 -> 0,20.
            g = IkiYoldan(Kalemler.Tablo().Ekle("STK002", 1, 3, 8, false, 10, 5), 0);
            Assert.Equal((0.44m, 2.56m, 0.20m, 2.76m), (g.SatirIskontosu, g.AraToplam, g.HesaplananKdv, g.GenelToplam));
        }

        [Fact]
        public void AltiIskonto_KarisikSatirlar_DortOndalik()
        {
            // The first line carries all six discounts, the second is a VAT-inclusive KOLİ line
            // with some zero discounts, and the third is a plain line at 1% VAT. The table is
            // checked first with four price decimals and two total decimals, then with defaults
            // and a 12.34 invoice discount.
            var t = Kalemler.Tablo().Ekle("STK001", 17.35m, 7, 20, false, 10, 5, 2.5m, 1, 0.5m, 0.25m)
                .Ekle("STK003", 233.33m, 3, 10, true, 12.5m, 3, 0, 0, 0, 1).Ekle("STK002", 9.99m, 11, 1, false);
            IkiYoldan(t, 0, new GenelParametre { OndalikFiyat = 4, GenelToplamOndalik = 2 });
            // After the detail pass, the KOLİ line's quantity 3 becomes TemelMiktar 15, which is
            // five base units per KOLİ.
            Assert.Equal(15m, (decimal)t.Rows[1]["TemelMiktar"]);
            // The second run reuses t, which still holds the line amounts written by the first
            // run.
            IkiYoldan(t, 12.34m);
        }

        [Fact]
        public void Otv_AltToplamSatirlarinOtvTutariniToplar()
        {
            // OtvKullan switches special consumption tax on. Otv is set after Ekle because Ekle
            // leaves it at 0.
            var p = new GenelParametre { OtvKullan = true };
            var t = Kalemler.Tablo().Ekle("STK001", 200, 1, 20, false);
            t.Rows[0]["Otv"] = 25m;
            DataTable satirlar = SelveNia.FaturaKalemDetayHesapla(t, p, sorgu);
            // 25% of 200 gives 50 on the line.
            Assert.Equal(50m, (decimal)satirlar.Rows[0]["OtvTutari"]);
            Assert.Equal(50m, Convert.ToDecimal(SelveNia.AltToplamlariHesapla(satirlar, 0, p).txtOtvTutari));
            // The fast sub-total variant is given an Iptal column that is false on every line, and
            // it must also give 50.
            satirlar.Columns.Add(new DataColumn("Iptal", typeof(bool)) { DefaultValue = false });
            Assert.Equal(50m, Convert.ToDecimal(SelveNia.AltToplamlariHesaplaHizli(satirlar, 0, p).txtOtvTutari));
        }

        [Fact]
        public void GenelIndirimManager_DegisenSatiriYenidenHesaplar()
        {
            var liste = new BindingList<HesaplamaSatiriViewModel>();
            new GenelIndirimManager(liste);
            // Adding the row to the list computes it: 50 x 2 = 100, with 10% VAT = 10.
            liste.Add(new HesaplamaSatiriViewModel { StokKod = "STK001", Fiyat = 50, Miktar = 2, Kdv = 10 });
            Assert.Equal((100m, 10m), (liste[0].IndirimliTutar, liste[0].KdvTutari));
            // Changing a discount on a listed row recalculates it in place: 20% of 100 is 20 off,
            // leaving 80 net and 8 VAT.
            liste[0].Iskonto1 = 20;
            Assert.Equal((80m, 20m, 8m), (liste[0].IndirimliTutar, liste[0].IndirimTutari, liste[0].KdvTutari));
        }
    }
}
