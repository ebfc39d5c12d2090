/*
 * Builds a draft sale and turns it into an e-document: numbering from a counter, checking, UBL-TR,
 * and a preview through the shipped XSLT. Each test seeds one GibFaturaSayaci row for its own
 * series (TSA, TSB, TSC, TSI) and writes a draft with Taslak. This keeps counters seeded by other
 * tests from interfering. Taslak and Sql are public static so that other test classes can build
 * the same draft. Private static helpers of the views are reached by name through Cagir.
 */
using BrideBex.Controllers;
using BrideBex.Enums;
using BRIRODOR;
using hm.common.Ubltr.DespatchAdvice21;
using hm.common.Ubltr.Invoice21;
using IDUtils.Genel;
using MineTra.Fatura;
using MineTra.Genel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using Xunit;

namespace BrideBex.Tests
{
    /// <summary>
    /// Taslaktan e-belge: sayaçtan numara, kontrol, UBL-TR, XSLT ile önizleme ve PDF. Taslak, programın
    /// kendi SelveNia.FaturaKaydet'i ile EBelge olarak yazılır.
    /// </summary>
    public class BelgeTests
    {
        /// <summary>The XSLT shipped with the program (app/belge.xslt).</summary>
        public static readonly string Xslt = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "belge.xslt"));

        /// <summary>
        /// Both e-invoice and e-despatch are switched on in this shared company record, which every
        /// draft is saved under.
        /// </summary>
        public static readonly SirketBilgileri Sirket = new SirketBilgileri { SirketID = 1, SirketAdi = "Demo Ticaret A.Ş.", VeritabaniAdi = "DEMO", KullaniciID = 1, KullaniciAdi = "admin", SubeID = 1, Parametreler = new SirketParametreleri { EFaturaKullan = true, EIrsaliyeKullan = true } };
        readonly SqlConnection Baglanti = TestDb.Open("DOC_BELGE");
        readonly SqlCommand Sorgu;
        /// <summary>
        /// The year is kept as text, the same way Sayac stores it. Expected numbers are built as
        /// series + year + a nine-digit counter.
        /// </summary>
        readonly string Yil = DateTime.Today.Year.ToString();

        public BelgeTests() { Sorgu = Baglanti.CreateCommand(); }

        /// <summary>
        /// Only static non-public methods are found, so the call passes null as the instance. A
        /// wrong name makes GetMethod return null and the call throws.
        /// </summary>
        public static T Cagir<T>(Type tip, string metot, params object[] prm) =>
            (T)tip.GetMethod(metot, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, prm);

        /// <summary>C001'e (VKN 9876543210) 10 adet x 15 TL, %20 KDV'li taslak satış faturası; FaturaID'si.</summary>
        public static int Taslak(SqlCommand sorgu, SqlConnection baglanti)
        {
            // KalemTablosu gives an empty line table with the columns FaturaKaydet reads. One line
            // of 10 × 15 at 20% makes 150 net plus 30 VAT, which is the 180 PayableAmount that
            // UblGidisDonus checks.
            var kalemler = Cagir<DataTable>(typeof(Views.EFaturaIceAktar), "KalemTablosu");
            DataRow r = kalemler.NewRow();
            r["Sira"] = 1; r["StokKod"] = "STK001"; r["StokIsim"] = "Tükenmez Kalem"; r["Birim"] = "ADET"; r["TemelBirim"] = "ADET";
            r["Miktar"] = 10m; r["Fiyat"] = 15m; r["Kdv"] = 20m;
            kalemler.Rows.Add(r);
            // The return value is ignored, so the computed amounts must end up in kalemler itself
            // before it is saved.
            SelveNia.FaturaKalemDetayHesapla(kalemler, new GenelParametre(), sorgu);
            DataRow bilgi = Cagir<DataRow>(typeof(Views.EFaturaIceAktar), "FaturaBilgisi", 1);
            bilgi["EBelge"] = true;
            Assert.True(SelveNia.FaturaKaydet(sorgu, Sirket, baglanti, new GenelParametre(), kalemler, bilgi, FatIslem.Satis, "", "", "", "", "", ""));
            // The new draft is found as the highest FaturaID with type SF.
            return Convert.ToInt32(Sql(sorgu, "select max(FaturaID) from Fatura where FaturaTuru='SF'"));
        }

        /// <summary>
        /// prm holds name/value pairs: prm[0] is a name and prm[1] its value, and so on. An odd
        /// count throws IndexOutOfRangeException. CommandType is reset to Text because the shared
        /// command may have been left on a stored procedure.
        /// </summary>
        public static object Sql(SqlCommand sorgu, string sql, params object[] prm)
        {
            sorgu.Parameters.Clear();
            sorgu.CommandType = CommandType.Text;
            sorgu.CommandText = sql;
            for (int i = 0; i < prm.Length; i += 2) sorgu.Parameters.AddWithValue((string)prm[i], prm[i + 1]);
            return sorgu.ExecuteScalar();
        }

        /// <summary>
        /// The FaturaNo stored here is the counter the next number is built from. Seeding 1 gives
        /// series, year, 000000001, and seeding 5 gives 000000005.
        /// </summary>
        void Sayac(string seri, string tip, string no) =>
            Sql(Sorgu, "insert into GibFaturaSayaci (SayacTipi, Seri, FaturaNo, XSLT, XSLTDosyaAdi, Yil) values (@Tip, @Seri, @No, @XSLT, 'genel.xslt', @Yil)",
                "@Tip", tip, "@Seri", seri, "@No", no, "@XSLT", Xslt, "@Yil", Yil);

        /// <summary>
        /// GetUninitializedObject makes a Modules.Fatura without running any constructor, so no
        /// form is built and all its fields keep their default values. Pdf is called with the
        /// document type, an empty second argument and the raw XML, and returns a string.
        /// </summary>
        static string Onizleme(string belgeTipi, string xml) =>
            (string)typeof(Modules.Fatura).GetMethod("Pdf", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(FormatterServices.GetUninitializedObject(typeof(Modules.Fatura)), new object[] { belgeTipi, "", xml });

        /// <summary>
        /// Raising the stored counter to 2 changes the next number. Once Fatura.GibFaturaNo is set,
        /// that number is used again instead of the counter.
        /// </summary>
        [Fact]
        public void SayactanNumaraVerilir()
        {
            Sayac("TSA", "E-FATURA", "1");
            int id = Taslak(Sorgu, Baglanti);
            Assert.Contains("TSA", HelperTools.SayacGetir(Sorgu, SayacTipi.EFatura, Yil).Cast<string>());
            // With SayacTipi.Tumu and an empty year, the first element is a DataTable rather than
            // a series string.
            Assert.IsType<DataTable>(HelperTools.SayacGetir(Sorgu, SayacTipi.Tumu, "")[0]);
            Assert.Equal("TSA" + Yil + "000000001", HelperTools.CreateInvoice(Sorgu, id, "TSA").FaturaNo);
            Sql(Sorgu, "update GibFaturaSayaci set FaturaNo='2' where Seri='TSA'");
            Models.Fatura f = HelperTools.CreateInvoice(Sorgu, id, "TSA");
            Assert.Equal("TSA" + Yil + "000000002", f.FaturaNo);
            // Characters 7 to 15 hold the counter: the three-letter series and the four-digit year
            // take the first seven.
            Assert.Equal(2, Convert.ToInt32(f.FaturaNo.Substring(7, 9)));
            Sql(Sorgu, "update Fatura set GibFaturaNo=@No where FaturaID=@ID", "@No", "TSA" + Yil + "000000077", "@ID", id);
            Assert.Equal("TSA" + Yil + "000000077", HelperTools.CreateInvoice(Sorgu, id, "TSA").FaturaNo);
        }

        /// <summary>
        /// A complete draft gives an empty string. An unknown series and a customer without a tax
        /// number each give a message containing the text checked.
        /// </summary>
        [Fact]
        public void KontrolEksikBelgeyiReddeder()
        {
            Sayac("TSB", "E-FATURA", "1");
            int id = Taslak(Sorgu, Baglanti);
            Assert.Equal("", HelperTools.FaturaKontrol(HelperTools.CreateInvoice(Sorgu, id, "TSB"), Sorgu));
            Assert.Contains("sayacı bulunamadı", HelperTools.FaturaKontrol(HelperTools.CreateInvoice(Sorgu, id, "YOK"), Sorgu));
            Sql(Sorgu, "insert into Cariler (CariKod, CariIsim) values ('C099', 'Vergisiz Müşteri')");
            // Points the draft at a new customer with no tax number and also clears the tax number
            // stored on the invoice.
            Sql(Sorgu, "update Fatura set CariID=(select max(CariID) from Cariler), CariVergiNumarasi='' where FaturaID=@ID", "@ID", id);
            Assert.Contains("VKN/TCKN", HelperTools.FaturaKontrol(HelperTools.CreateInvoice(Sorgu, id, "TSB"), Sorgu));
        }

        [Fact]
        public void UblGidisDonus()
        {
            Sayac("TSC", "E-FATURA", "5");
            Models.Fatura f = HelperTools.CreateInvoice(Sorgu, Taslak(Sorgu, Baglanti), "TSC");
            // The UBL is serialized and read back through DeserializeF, so only values that
            // survive XmlSerializer are checked.
            InvoiceType u = InvoiceType.DeserializeF(HelperTools.CreateInvoiceUBL(f).Serialize());
            Assert.Equal("TSC" + Yil + "000000005", u.ID.Value);
            Assert.Equal(f.ETTN, u.UUID.Value);
            Assert.Equal("TEMELFATURA", u.ProfileID.Value);
            Assert.Equal("1234567890", u.AccountingSupplierParty.Party.PartyIdentification[0].ID.Value);
            Assert.Equal("VKN", u.AccountingCustomerParty.Party.PartyIdentification[0].ID.schemeID);
            Assert.Equal("9876543210", u.AccountingCustomerParty.Party.PartyIdentification[0].ID.Value);
            Assert.Equal(180m, u.LegalMonetaryTotal.PayableAmount.Value);
            Assert.Equal("C62", u.InvoiceLine.Single().InvoicedQuantity.unitCode);
            // The stylesheet travels as base64 in the AdditionalDocumentReference whose
            // DocumentType is XSLT. It must decode to the shipped file's trimmed text.
            Assert.Equal(Xslt.Trim(), Encoding.UTF8.GetString(u.AdditionalDocumentReference.Single(d => d.DocumentType.Value == "XSLT").Attachment.EmbeddedDocumentBinaryObject.Value));
        }

        [Fact]
        public void IrsaliyeUblVeOnizleme()
        {
            Sayac("TSI", "E-İRSALİYE", "3");
            int id = Taslak(Sorgu, Baglanti);
            // The despatch is built from the same draft invoice, using the series seeded as an
            // E-İRSALİYE counter.
            Models.Irsaliye irsaliye = HelperTools.CreateDespatch(Sorgu, id, "TSI");
            string xml = HelperTools.CreateDespatchUBL(irsaliye).Serialize();
            DespatchAdviceType u = DespatchAdviceType.DeserializeF(xml);
            Assert.Equal("TSI" + Yil + "000000003", u.ID.Value);
            Assert.Equal("9876543210", u.DeliveryCustomerParty.Party.PartyIdentification[0].ID.Value);
            Assert.Equal("urn:mail:defaultpk@tedarik.com.tr", irsaliye.Zarf.Mail);
            // The raw XML goes to the preview with type IRSALIYE, and the rendered text must
            // contain the document number.
            Assert.Contains("BELGE TSI" + Yil + "000000003", Onizleme("IRSALIYE", xml));
        }
    }
}
