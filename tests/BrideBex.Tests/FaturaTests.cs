/*
 * Drives the Fatura screen the way a user would. Each test sets up data both at the integrator,
 * through JSON endpoints at a fixed local address, and in the ERP database, using rows whose
 * FaturaNo starts with UI. It then opens a screen for a FaturaTur, fills the number box, calls the
 * screen's click and row-click handlers directly, and reads the grid's DataTable back. One
 * SqlCommand is shared by the Sql helper and every screen, so its text and parameters are reset on
 * each use. Every opened form is kept and disposed together with the connection when the test
 * ends.
 */
using BrideBex.Entities;
using BrideBex.Enums;
using BrideBex.Modules;
using BrideBex.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPdfViewer;
using IDUtils.Genel;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BrideBex.Tests
{
    /// <summary>
    /// Modules.Fatura's jobs, through the screen's own handlers, against the SQL Server and
    /// integrator stand-ins. Documents are made at the integrator by its own users (demo is the
    /// company, tedarik a supplier) and each list is narrowed to the document's number.
    /// </summary>
    public class FaturaTests : IDisposable
    {
        /// <summary>
        /// A single client is shared by all tests; each request blocks on Result.
        /// </summary>
        static readonly HttpClient http = new HttpClient();
        readonly SqlConnection baglanti = TestDb.Open("UiFatura");
        /// <summary>
        /// Handed to every screen as well as used by Sql, so whatever a screen leaves in it is
        /// overwritten by the next Sql call.
        /// </summary>
        readonly SqlCommand sorgu;
        /// <summary>
        /// The user name here matches the KayitYapanKullanici that ErpFaturasi writes.
        /// </summary>
        readonly SirketBilgileri sirket = new SirketBilgileri { KullaniciID = 3, KullaniciAdi = "admin" };
        readonly List<Form> formlar = new List<Form>();

        public FaturaTests()
        {
            sorgu = baglanti.CreateCommand();
            // Removes UI rows left by earlier runs, so fixed numbers such as UIT0001 are never
            // inserted twice.
            Sql("delete from Fatura where FaturaNo like 'UI%'");
            // The screens work against EDM as the company's account "demo".
            UserInformation.Entegrator = Entegrator.EDM;
            UserInformation.ApiUserName = "demo";
            UserInformation.ApiPassword = "demo";
            Ui.AutoAnswer();
        }

        public void Dispose()
        {
            foreach (Form f in formlar) f.Dispose();
            baglanti.Dispose();
        }

        static JObject Istek(string yol, JObject istek)
        {
            // Posts the JSON body and blocks until the reply is parsed.
            var cevap = http.PostAsync("http://127.0.0.1:8090/" + yol, new StringContent(istek.ToString(), Encoding.UTF8, "application/json")).Result;
            JObject sonuc = JObject.Parse(cevap.Content.ReadAsStringAsync().Result);
            // Any reply carrying a "hata" key fails the test, so the helpers below never return on
            // an integrator error.
            Assert.Null(sonuc["hata"]);
            return sonuc;
        }

        /// <summary>
        /// Logs in with the password equal to the user name and returns the session token that the
        /// other endpoints take.
        /// </summary>
        static string Oturum(string kullanici) => (string)Istek("login", new JObject { ["kullanici"] = kullanici, ["sifre"] = kullanici })["session"];

        /// <summary>Sends an invoice as the user; returns its number and ETTN.</summary>
        static (string No, string Ettn) Gonder(string kullanici, string profil, string aliciVkn)
        {
            // The sender's tax number follows from the user: "demo" gets one, any other user gets
            // the other.
            string gonderen = kullanici == "demo" ? "1234567890" : "9876543210";
            // A minimal UBL invoice with empty ID and UUID, which the integrator fills. An
            // 11-character recipient number gets the TCKN scheme and any other length VKN;
            // "10000000146" becomes TCKN and "1234567890" becomes VKN.
            string xml = "<Invoice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\" xmlns:cac=\"urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2\" xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\">"
                + "<cbc:ProfileID>" + profil + "</cbc:ProfileID><cbc:ID/><cbc:UUID/><cbc:IssueDate>" + DateTime.Today.ToString("yyyy-MM-dd") + "</cbc:IssueDate>"
                + "<cac:AccountingSupplierParty><cac:Party><cac:PartyIdentification><cbc:ID schemeID=\"VKN\">" + gonderen + "</cbc:ID></cac:PartyIdentification></cac:Party></cac:AccountingSupplierParty>"
                + "<cac:AccountingCustomerParty><cac:Party><cac:PartyIdentification><cbc:ID schemeID=\"" + (aliciVkn.Length == 11 ? "TCKN" : "VKN") + "\">" + aliciVkn + "</cbc:ID></cac:PartyIdentification></cac:Party></cac:AccountingCustomerParty>"
                + "<cac:LegalMonetaryTotal><cbc:PayableAmount currencyID=\"TRY\">118.00</cbc:PayableAmount></cac:LegalMonetaryTotal></Invoice>";
            JObject cevap = Istek("gonder", new JObject { ["session"] = Oturum(kullanici), ["tur"] = "FATURA", ["xml"] = xml });
            // Returns the number and ETTN the integrator assigned, which tests later write into
            // ERP rows to link them.
            return ((string)cevap["belgeNo"], (string)cevap["ettn"]);
        }

        object Sql(string sql, params object[] degerler)
        {
            // Parameters are cleared first because the command is reused; values are bound in
            // order as @p0, @p1 and so on.
            sorgu.Parameters.Clear();
            sorgu.CommandType = CommandType.Text;
            sorgu.CommandText = sql;
            for (int i = 0; i < degerler.Length; i++)
                sorgu.Parameters.AddWithValue("@p" + i, degerler[i]);
            // ExecuteScalar returns the first column of the first row, or null for statements that
            // return no rows, such as insert and update.
            return sorgu.ExecuteScalar();
        }

        /// <summary>
        /// Inserts an ERP invoice for the supplier. GibGonderimDurumu is true only when an
        /// integrator number is given, and nulls become DBNull. Rows made without one, as in the
        /// draft test, are the ones the draft list shows.
        /// </summary>
        void ErpFaturasi(string faturaNo, string faturaTuru, string gibBelgeNo, string ettn, string baglantiBelgeNo = null, string faturaTipi = "N") =>
            Sql("insert into Fatura (SubeID, FaturaTuru, FaturaTipi, FaturaNo, FaturaTarihi, CariID, CariIsim, CariVergiNumarasi, GenelToplam, EBelge, GibBelgeTipi, GibBelgeNo, ETTN, GibGonderimDurumu, BaglantiBelgeNo, KayitYapanKullanici) values (1, @p0, @p1, @p2, @p3, 1, 'Tedarik Ltd. Şti.', '9876543210', 118, 1, 'E-Fatura', @p4, @p5, @p6, @p7, 'admin')",
                faturaTuru, faturaTipi, faturaNo, DateTime.Today, (object)gibBelgeNo ?? DBNull.Value, (object)ettn ?? DBNull.Value, gibBelgeNo != null, (object)baglantiBelgeNo ?? DBNull.Value);

        /// <summary>
        /// Builds the screen for one FaturaTur with an empty Yetki and shows it. The form is kept
        /// for disposal, and the number box is set, which narrows later listings; the default ""
        /// leaves it unfiltered.
        /// </summary>
        Fatura Ac(FaturaTur tur, string belgeNo = "")
        {
            Fatura ekran = new Fatura(baglanti, sorgu, sirket, new Yetki(), tur);
            formlar.Add(Ekran.Goster(ekran));
            Ekran.Al<TextEdit>(ekran, "txtFaturaNo").Text = belgeNo;
            return ekran;
        }

        static DataTable Liste(Fatura ekran)
        {
            // Runs the query handler directly, then takes the grid's bound DataTable as the
            // result.
            ekran.btnSorgula_Click(null, null);
            return (DataTable)Ekran.Al<GridControl>(ekran, "grFatura").DataSource;
        }

        static void IlkSatiriSec(Fatura ekran)
        {
            GridView gv = Ekran.Al<GridView>(ekran, "gvFatura");
            // Clearing first leaves row 0 as both the only selected and the focused row, whichever
            // of the two a handler reads.
            gv.ClearSelection();
            gv.SelectRow(0);
            gv.FocusedRowHandle = 0;
        }

        /// <summary>
        /// Invokes the screen's handler by name through Ekran.Cagir, passing a null sender and
        /// EventArgs.Empty.
        /// </summary>
        static void Tikla(Fatura ekran, string dugme) => Ekran.Cagir(ekran, dugme + "_Click", null, EventArgs.Empty);

        /// <summary>
        /// A draft to Tedarik (SelveNia.FaturaKaydet) and this year's counter of the series, next number 5, with the
        /// shipped XSLT; the draft is listed on Fatura Taslakları and ticked, which fills the default series.
        /// </summary>
        Fatura TaslakSecili(string seri)
        {
            // The counter row stores '5' as the series' next number for the current year, together
            // with the XSLT taken from BelgeTests.
            Sql("insert into GibFaturaSayaci (SayacTipi, Seri, FaturaNo, XSLT, XSLTDosyaAdi, Yil) values ('E-FATURA', @p0, '5', @p1, 'belge.xslt', @p2)", seri, BelgeTests.Xslt, DateTime.Today.Year);
            // Makes this series the default that ticking the draft fills in.
            UserInformation.EFaturaSeri = seri;
            int id = BelgeTests.Taslak(sorgu, baglanti);
            // Opens the draft screen narrowed to the draft's own FaturaNo, so exactly one row is
            // listed.
            Fatura ekran = Ac(FaturaTur.FaturaTaslak, (string)Sql("select FaturaNo from Fatura where FaturaID = @p0", id));
            Tikla(ekran, "btnSorgula");
            GridView gv = Ekran.Al<GridView>(ekran, "gvTaslak");
            gv.SelectRow(0);
            gv.FocusedRowHandle = 0;
            Assert.Equal(seri, gv.GetRowCellValue(0, "GibFaturaSeri"));
            return ekran;
        }

        [Fact]
        public void Gonder_TaslakSayacinNumarasiylaGider()
        {
            Fatura ekran = TaslakSecili("UGN");
            // Sending removes the ticked draft from the draft grid.
            Tikla(ekran, "btnGonder");
            Assert.Empty(((DataTable)Ekran.Al<GridControl>(ekran, "grTaslak").DataSource).Rows);
            // Series, four-digit year and counter 5 padded to nine digits: 3 + 4 + 9 = 16
            // characters.
            string no = "UGN" + DateTime.Today.Year + "000000005";
            FrmDurumMesaj durum = Application.OpenForms.OfType<FrmDurumMesaj>().Last();
            // The status form reports one success; it is closed so it does not linger among the
            // open forms.
            Assert.Equal("1", durum.lblBasarili.Text);
            durum.Close();
            DataRow giden = Liste(Ac(FaturaTur.GidenFatura, no)).Rows.Cast<DataRow>().Single();
            // The ERP row has been marked sent under the integrator number and carries the same
            // ETTN as the outgoing list.
            Assert.Equal(giden["ETTN"], Sql("select ETTN from Fatura where GibBelgeNo = @p0 and GibGonderimDurumu = 1", no));
            // Sending consumed 5 and advanced the counter to 6.
            Assert.Equal("6", Sql("select FaturaNo from GibFaturaSayaci where Seri = 'UGN'"));
        }

        /// <summary>The previewed number, and a PDF with text laid out (the XSLT's page, not an empty one) in the viewer.</summary>
        static void Onizlenen(Fatura ekran, string no)
        {
            Assert.Empty(Ui.Shown);
            Assert.Equal(no, Ekran.Al<LabelControl>(ekran, "lblFaturaNo").Text);
            // The viewer's document is saved to a temp file, read as ASCII only to search for
            // markers, and deleted before the asserts run.
            string yol = Path.GetTempFileName();
            Ekran.Al<PdfViewer>(ekran, "pdfViewer").SaveDocument(yol);
            string pdf = Encoding.ASCII.GetString(File.ReadAllBytes(yol));
            File.Delete(yol);
            Assert.StartsWith("%PDF", pdf);
            // An embedded TrueType font entry shows the page holds text.
            Assert.Contains("/FontFile2", pdf);
        }

        [Fact]
        public void Onizleme_TaslakVeGidenSatiri()
        {
            Fatura ekran = TaslakSecili("UON");
            string no = "UON" + DateTime.Today.Year + "000000005";
            // The row-click handler previews the focused draft; null sender and args are enough
            // for it.
            Ekran.Cagir(ekran, "gvTaslak_RowClick", null, null);
            Onizlenen(ekran, no);
            Tikla(ekran, "btnGonder");
            Application.OpenForms.OfType<FrmDurumMesaj>().Last().Close();
            // The sent invoice is reopened from the outgoing list by its series number, and its
            // preview must show the same number.
            Fatura giden = Ac(FaturaTur.GidenFatura, no);
            Liste(giden);
            IlkSatiriSec(giden);
            Ekran.Cagir(giden, "gvFatura_RowClick", null, null);
            Onizlenen(giden, no);
        }

        [Fact]
        public void Taslak_BosGrupKoduFiltresizListeler()
        {
            // Two drafts in different first group codes, both matched by the "UIT000" number
            // filter.
            ErpFaturasi("UIT0001", "SF", null, null);
            Sql("update Fatura set FatGrupKodu1ID = 1 where FaturaNo = 'UIT0001'");
            ErpFaturasi("UIT0002", "SF", null, null);
            Sql("update Fatura set FatGrupKodu1ID = 2 where FaturaNo = 'UIT0002'");
            Fatura ekran = Ac(FaturaTur.FaturaTaslak, "UIT000");
            Tikla(ekran, "btnSorgula");
            DataTable taslaklar = (DataTable)Ekran.Al<GridControl>(ekran, "grTaslak").DataSource;
            Assert.Equal(new[] { "UIT0001", "UIT0002" }, taslaklar.Rows.Cast<DataRow>().Select(r => (string)r["FaturaNo"]).ToArray());
            // With the group box left empty, both rows are listed and no error message is raised.
            Assert.DoesNotContain(Ui.Shown, s => s.Contains("HATA"));

            // Choosing code 2 narrows the list to the draft in that group.
            Ekran.Al<CheckedComboBoxEdit>(ekran, "txtGrupKodu1").EditValue = "2";
            Tikla(ekran, "btnSorgula");
            taslaklar = (DataTable)Ekran.Al<GridControl>(ekran, "grTaslak").DataSource;
            Assert.Equal("UIT0002", taslaklar.Rows.Cast<DataRow>().Single()["FaturaNo"]);
        }

        [Fact]
        public void Gelen_ErpDurumuAktarildiVeyaSenkronizeEdildi()
        {
            // Two invoices received from the supplier; only the first gets an ERP row holding its
            // integrator number and ETTN.
            var aktarilan = Gonder("tedarik", "TEMELFATURA", "1234567890");
            var bekleyen = Gonder("tedarik", "TEMELFATURA", "1234567890");
            ErpFaturasi("UIA0001", "AF", aktarilan.No, aktarilan.Ettn);
            Fatura ekran = Ac(FaturaTur.GelenFatura);
            // Filtered by the supplier's tax number instead of a document number, so both invoices
            // are listed.
            Ekran.Al<TextEdit>(ekran, "txtVergiNo").Text = "9876543210";
            DataTable liste = Liste(ekran);
            string Erp(string no) => (string)liste.Rows.Cast<DataRow>().Single(r => (string)r["FaturaNo"] == no)["ErpDurumu"];
            // The invoice with a matching ERP row reads AKTARILDI, the other SENKRONİZE EDİLDİ,
            // and the column is visible on the incoming screen.
            Assert.Equal("AKTARILDI", Erp(aktarilan.No));
            Assert.Equal("SENKRONİZE EDİLDİ", Erp(bekleyen.No));
            Assert.True(Ekran.Al<GridColumn>(ekran, "colErpDurumu").Visible);
        }

        [Fact]
        public void Giden_ReddedilenVeIptalSatirlariEtiketlenir()
        {
            var reddedilen = Gonder("demo", "TICARIFATURA", "9876543210");
            // Rejected through the integrator directly as the receiver; no ERP row exists for it.
            Istek("yanit", new JObject { ["session"] = Oturum("tedarik"), ["belgeNo"] = reddedilen.No, ["kabul"] = false, ["aciklama"] = "Hatalı" });
            Assert.Equal("SENKRONİZE EDİLMEDİ", Liste(Ac(FaturaTur.GidenFatura, reddedilen.No)).Rows[0]["ErpDurumu"]);

            var iptal = Gonder("demo", "EARSIVFATURA", "10000000146");
            // The e-archive invoice gets a linked ERP sale before it is cancelled on screen.
            ErpFaturasi("UIG0001", "SF", iptal.No, iptal.Ettn);
            Fatura giden = Ac(FaturaTur.GidenFatura, iptal.No);
            Liste(giden);
            IlkSatiriSec(giden);
            Tikla(giden, "btnIptal");
            Fatura iptaller = Ac(FaturaTur.GidenIptaller, iptal.No);
            // The cancelled invoice shows in the cancellations list as not yet synced until
            // btnSenkronizeEt runs.
            Assert.Equal("SENKRONİZE EDİLMEDİ", Liste(iptaller).Rows[0]["ErpDurumu"]);
            IlkSatiriSec(iptaller);
            Tikla(iptaller, "btnSenkronizeEt");
            Assert.Equal("SENKRONİZE EDİLDİ", ((DataTable)Ekran.Al<GridControl>(iptaller, "grFatura").DataSource).Rows[0]["ErpDurumu"]);
        }

        [Fact]
        public void Kabul_SeciliGelenFaturayiKabulEder()
        {
            var fatura = Gonder("tedarik", "TICARIFATURA", "1234567890");
            Fatura ekran = Ac(FaturaTur.GelenFatura, fatura.No);
            // A commercial invoice arrives waiting for an application response.
            Assert.Equal("RECEIVE - WAIT_APPLICATION_RESPONSE", Liste(ekran).Rows[0]["Status"]);
            IlkSatiriSec(ekran);
            Tikla(ekran, "btnKabul");
            Assert.Contains(Ui.Shown, s => s.Contains("Kabul Yanıtı Gönderildi"));
            // After accepting, the grid is refreshed and shows the new status without a new query.
            Assert.Equal("ACCEPT - SUCCEED", ((DataTable)Ekran.Al<GridControl>(ekran, "grFatura").DataSource).Rows[0]["Status"]);
        }

        [Fact]
        public void Red_AciklamasiylaReddeder()
        {
            var fatura = Gonder("tedarik", "TICARIFATURA", "1234567890");
            Fatura ekran = Ac(FaturaTur.GelenFatura, fatura.No);
            Liste(ekran);
            IlkSatiriSec(ekran);
            // Types the reason and does what Tamam does (Onaylandi, Close), but after the helper's tick:
            // the closing opens FrmTamam, which the helper answers only on a later tick.
            Ui.AutoAnswer(f =>
            {
                // Acts only on the reason form and only once; Onaylandi set to true marks it
                // answered.
                if (!(f is FrmRedAciklama red) || red.Onaylandi) return;
                red.gvListe.SetRowCellValue(0, "Aciklama", "Fiyat hatalı");
                red.Onaylandi = true;
                // The close is queued with BeginInvoke instead of run inside this callback.
                red.BeginInvoke(new Action(red.Close));
            });
            Tikla(ekran, "btnRed");
            Assert.Contains(Ui.Shown, s => s.Contains("Red Yanıtı Gönderildi"));
            Assert.DoesNotContain(Ui.Shown, s => s.StartsWith("HATA"));
            DataRow satir = ((DataTable)Ekran.Al<GridControl>(ekran, "grFatura").DataSource).Rows[0];
            Assert.Equal("REJECT - SUCCEED", satir["Status"]);
            Assert.Contains("Fiyat hatalı", (string)satir["Durum"]);

            // A second reply is refused by the integrator: the error is shown and the wait form closed.
            IlkSatiriSec(ekran);
            // Same row, second reject: the integrator refuses it.
            Tikla(ekran, "btnRed");
            Assert.Contains(Ui.Shown, s => s.StartsWith("HATA"));
            // No visible form may still carry the wait label after the error.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Visible && f.Controls.OfType<Label>().Any(l => l.Text == "Fatura Yanıtlanıyor..."));
        }

        [Fact]
        public void Arsivle_VeArsivdenAl_ListelerArasindaTasir()
        {
            var fatura = Gonder("tedarik", "TEMELFATURA", "1234567890");
            Fatura gelen = Ac(FaturaTur.GelenFatura, fatura.No);
            Liste(gelen);
            IlkSatiriSec(gelen);
            // Archiving removes the row from the open incoming grid at once.
            Tikla(gelen, "btnArsivle");
            Assert.Contains(Ui.Shown, s => s.Contains("Arşiv e Aktarıldı"));
            Assert.Equal(0, ((DataTable)Ekran.Al<GridControl>(gelen, "grFatura").DataSource).Rows.Count);

            Fatura arsiv = Ac(FaturaTur.GelenArsiv, fatura.No);
            Assert.Equal(1, Liste(arsiv).Rows.Count);
            IlkSatiriSec(arsiv);
            Tikla(arsiv, "btnArsivdenAl");
            Assert.Contains(Ui.Shown, s => s.Contains("Fatura Arşivden Geri Alındı"));
            Assert.Equal(0, ((DataTable)Ekran.Al<GridControl>(arsiv, "grFatura").DataSource).Rows.Count);
            // Taking it back out of the archive returns it to the incoming list on requery.
            Assert.Equal(1, Liste(gelen).Rows.Count);
        }

        [Fact]
        public void Iptal_EntegratordeVeErpdeIptalEder()
        {
            var fatura = Gonder("demo", "EARSIVFATURA", "10000000146");
            ErpFaturasi("UIP0001", "SF", fatura.No, fatura.Ettn);
            // A second ERP row of type IS with FaturaTipi "S" points at the sale through
            // BaglantiBelgeNo.
            ErpFaturasi("UIP0000", "IS", null, null, "UIP0001", "S");
            Fatura ekran = Ac(FaturaTur.GidenFatura, fatura.No);
            Liste(ekran);
            // With nothing selected, the cancel handler only asks for a selection.
            Ekran.Al<GridView>(ekran, "gvFatura").ClearSelection();
            Tikla(ekran, "btnIptal");
            Assert.Contains(Ui.Shown, s => s.Contains("İptal Etmek İstediğiniz E-Arşiv Faturayı Seçiniz"));

            IlkSatiriSec(ekran);
            Tikla(ekran, "btnIptal");
            Assert.Contains(Ui.Shown, s => s.Contains("Fatura İptal Edildi."));
            // Cancelling marks the ERP sale as cancelled and clears the linked row's
            // BaglantiBelgeNo.
            Assert.True(Convert.ToBoolean(Sql("select FaturasiIptal from Fatura where FaturaNo = 'UIP0001'")));
            Assert.Equal(DBNull.Value, Sql("select BaglantiBelgeNo from Fatura where FaturaNo = 'UIP0000'"));
            Assert.Equal(1, Liste(Ac(FaturaTur.GidenIptaller, fatura.No)).Rows.Count);
        }

        [Fact]
        public void SenkronizeEt_EntegratordeIptalEdileniErpdeIptalEder()
        {
            var fatura = Gonder("demo", "EARSIVFATURA", "10000000146");
            ErpFaturasi("UIS0001", "SF", fatura.No, fatura.Ettn);
            // Cancelled at the integrator only, so the ERP row is still uncancelled until it is
            // synced.
            Istek("iptal", new JObject { ["session"] = Oturum("demo"), ["belgeNo"] = fatura.No });
            Fatura ekran = Ac(FaturaTur.GidenIptaller, fatura.No);
            Liste(ekran);
            Ekran.Al<GridView>(ekran, "gvFatura").ClearSelection();
            Tikla(ekran, "btnSenkronizeEt");
            Assert.Contains(Ui.Shown, s => s.Contains("Senkronize Etmek İstediğiniz Faturayı Seçiniz"));

            IlkSatiriSec(ekran);
            Tikla(ekran, "btnSenkronizeEt");
            Assert.Contains(Ui.Shown, s => s.Contains("Erp İle Faturalar Senkronize Edildi"));
            // Syncing sets both FaturasiIptal and GibRedDurumu on the linked ERP row.
            Assert.True(Convert.ToBoolean(Sql("select FaturasiIptal from Fatura where FaturaNo = 'UIS0001'")));
            Assert.True(Convert.ToBoolean(Sql("select GibRedDurumu from Fatura where FaturaNo = 'UIS0001'")));
        }

        [Fact]
        public void Oturum_SuresiDolunca_YenilenirVeSoylenir()
        {
            Fatura ekran = Ac(FaturaTur.GelenFatura);
            Liste(ekran);
            // Ends demo's session between two listings of the same screen.
            Istek("test/expire", new JObject { ["kullanici"] = "demo" });
            Liste(ekran);
            // The next listing raises a message starting with UYARI, and a further listing still
            // returns a table.
            Assert.Contains(Ui.Shown, s => s.StartsWith("UYARI"));
            Assert.NotNull(Liste(ekran));
        }

        [Fact]
        public void Tasarim_KaydedilirYenidenAcilistaGelir_Sifirlanir()
        {
            Fatura ekran = Ac(FaturaTur.GidenArsiv);
            LayoutControl layout = Ekran.Al<LayoutControl>(ekran, "layoutControl1");
            // Hiding a layout item and a grid column while customizing, then closing the
            // customization form, stores the design.
            layout.ShowCustomization();
            Ekran.Al<LayoutControlItem>(ekran, "lyVergiNo").Visibility = LayoutVisibility.Never;
            Ekran.Al<GridColumn>(ekran, "colTutar").Visible = false;
            layout.HideCustomizationForm();

            Fatura yeni = Ac(FaturaTur.GidenArsiv);
            // A new archive screen comes up with the stored design, while the GidenFatura screen
            // keeps its own layout.
            Assert.Equal(LayoutVisibility.Never, Ekran.Al<LayoutControlItem>(yeni, "lyVergiNo").Visibility);
            Assert.False(Ekran.Al<GridColumn>(yeni, "colTutar").Visible);
            Assert.Equal(LayoutVisibility.Always, Ekran.Al<LayoutControlItem>(Ac(FaturaTur.GidenFatura), "lyVergiNo").Visibility);

            // Resetting restores the open screen and also removes the stored design, so the next
            // archive screen opens with the default layout.
            Ekran.Al<DevExpress.XtraBars.BarButtonItem>(yeni, "deleteBBI").PerformClick();
            Assert.Contains(Ui.Shown, s => s.Contains("Tasarım Sıfırlandı"));
            Assert.Equal(LayoutVisibility.Always, Ekran.Al<LayoutControlItem>(yeni, "lyVergiNo").Visibility);
            Assert.True(Ekran.Al<GridColumn>(yeni, "colTutar").Visible);
            Assert.Equal(LayoutVisibility.Always, Ekran.Al<LayoutControlItem>(Ac(FaturaTur.GidenArsiv), "lyVergiNo").Visibility);
        }
    }
}
