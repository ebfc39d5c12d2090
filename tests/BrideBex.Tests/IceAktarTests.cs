/*
 * Imports an incoming e-invoice XML as a purchase invoice and checks the records written: the
 * invoice header, the stock entry, the current-account entry and the VAT line. GelenFatura builds
 * a one-line UBL invoice (20 x 20 = 400 plus 80 VAT) for a given sender tax number. The test
 * imports it and confirms that the transfer-check procedure reports it. A second import of the
 * same XML and an import from an unknown sender are then both refused with a message and add
 * nothing.
 */
using BrideBex.Controllers;
using BrideBex.Models;
using BrideBex.Views;
using IDUtils.Genel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace BrideBex.Tests
{
    /// <summary>
    /// Gelen e-faturanın ERP'ye alış faturası olarak aktarımı (EFaturaIceAktar.Kaydet); tedarikçi, aynı
    /// vergi numaralı cari (C001, 9876543210).
    /// </summary>
    public class IceAktarTests
    {
        readonly SqlConnection Baglanti = TestDb.Open("DOC_ICEAKTAR");
        readonly SqlCommand Sorgu;

        /// <summary>
        /// Dialogs are answered automatically, and their texts are read from Ui.Shown later.
        /// </summary>
        public IceAktarTests() { Sorgu = Baglanti.CreateCommand(); Ui.AutoAnswer(); }

        static string GelenFatura(string vkn, string no) => HelperTools.CreateInvoiceUBL(new Fatura
        {
            FaturaNo = no,
            XSLT = BelgeTests.Xslt,
            Gonderici = new Taraf { VergiNo = vkn, Unvan = "Tedarik Ltd. Şti." },
            Alici = new Taraf { VergiNo = "1234567890", Unvan = "Demo Ticaret A.Ş." },
            Kalemler = { new BelgeKalemi { Sira = 1, StokKod = "STK002", StokIsim = "Spiralli Defter", Miktar = 20, Birim = "ADET", Fiyat = 20, Tutar = 400, Kdv = 20, KdvTutari = 80 } }
        }).Serialize();

        int Say(string sql, params object[] prm) => Convert.ToInt32(BelgeTests.Sql(Sorgu, sql, prm));

        [Fact]
        public void GelenFaturaAlisFaturasiOlarakAktarilir()
        {
            // The ETTN is read back from the generated XML, so the lookups below use the same
            // value the import stored.
            string no = "TDK" + DateTime.Today.Year + "000000001", xml = GelenFatura("9876543210", no), ettn = hm.common.Ubltr.Invoice21.InvoiceType.DeserializeF(xml).UUID.Value;
            Assert.True(new EFaturaIceAktar(Baglanti, Sorgu, BelgeTests.Sirket, new Yetki(), xml, "urn:mail:defaultgb@tedarik.com.tr").Kaydet());

            // The AF row is found by GİB number and ETTN. It must total 480 (400 net + 80 VAT),
            // booked as a credit to current account 1 with 20 units entering stock (G).
            int id = Say("select FaturaID from Fatura where FaturaTuru='AF' and GibBelgeNo=@No and ETTN=@ETTN", "@No", no, "@ETTN", ettn);
            Assert.Equal(1, Say("select count(*) from Fatura where FaturaID=@ID and CariID=1 and GenelToplam=480", "@ID", id));
            Assert.Equal(1, Say("select count(*) from StokHareketleri where UstID=@ID and StokKod='STK002' and GC='G' and Miktar=20", "@ID", id));
            Assert.Equal(1, Say("select count(*) from CariHareketleri where UstID=@ID and CariID=1 and Alacak=480", "@ID", id));
            Assert.Equal(1, Say("select count(*) from FaturaKdv where UstID=@ID and Matrah=400 and KdvTutari=80", "@ID", id));

            // Say leaves parameters on the shared command, so they are cleared before the command
            // is switched to a stored procedure.
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.StoredProcedure;
            Sorgu.CommandText = "p_EDonusum_FaturaAktarimKontrol";
            Sorgu.Parameters.AddWithValue("@FaturaNo", no);
            Sorgu.Parameters.AddWithValue("@ETTN", ettn);
            Assert.True(Convert.ToBoolean(Sorgu.ExecuteScalar()));

            // Importing the same XML again must return false and show a repeat-transfer message.
            Assert.False(new EFaturaIceAktar(Baglanti, Sorgu, BelgeTests.Sirket, new Yetki(), xml, "").Kaydet());
            Assert.Contains(Ui.Shown, s => s.Contains("Tekrar Aktarım Yapamazsınız"));

            // Counting invoices before and after shows that the unknown sender's import adds no
            // row.
            int once = Say("select count(*) from Fatura");
            Assert.False(new EFaturaIceAktar(Baglanti, Sorgu, BelgeTests.Sirket, new Yetki(), GelenFatura("5555555555", "TDK" + DateTime.Today.Year + "000000002"), "").Kaydet());
            Assert.Contains(Ui.Shown, s => s.Contains("Cari Bulunamadı"));
            Assert.Equal(once, Say("select count(*) from Fatura"));
        }
    }
}
