/*
 * Drives the Ayarlar settings screen through its own private handlers, found by reflection, as a
 * user would. The screen sits docked in a shown form so its DevExpress grids bind. xUnit builds a
 * new class instance for every test, so every test gets this setup. The constructor opens a
 * connection with TestDb.Open, empties GibFaturaSayaci, calls Ui.AutoAnswer and only then builds
 * the screen. Dispose closes the form and the connection and puts the static
 * UserInformation.Entegrator back to EDM, because saving settings changes it. Al and Cagir read a
 * named field or call a named method on the screen, and SayacDoldur fills the counter fields that
 * btnSayacKaydet_Click reads.
 */
using BrideBex.Entities;
using BrideBex.Enums;
using BrideBex.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using IDUtils.Genel;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrideBex.Tests
{
    /// <summary>
    /// A screen's private controls and handlers, reached as its designer and code name them.
    /// </summary>
    static class Ekran
    {
        /// <summary>
        /// These flags find instance members of any visibility, so designer fields and private
        /// event handlers are reachable. Static members are not found with them.
        /// </summary>
        const BindingFlags Bayrak = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// The field is looked up by its exact name on the runtime type. A misspelt name makes
        /// GetField return null, so the call throws NullReferenceException. A wrong T throws
        /// InvalidCastException.
        /// </summary>
        public static T Al<T>(object ekran, string ad) => (T)ekran.GetType().GetField(ad, Bayrak).GetValue(ekran);
        /// <summary>
        /// Exceptions raised inside the handler come back wrapped in TargetInvocationException, so
        /// they fail the test instead of vanishing.
        /// </summary>
        public static void Cagir(object ekran, string ad, params object[] args) => ekran.GetType().GetMethod(ad, Bayrak).Invoke(ekran, args);
        /// <summary>The screen in a shown form, so its grids bind as on screen.</summary>
        public static Form Goster(Control ekran)
        {
            // The fixed size gives the docked screen room to lay out. Show returns at once, unlike
            // ShowDialog, so the test goes on running on the same thread.
            Form form = new Form { Width = 1280, Height = 860 };
            ekran.Dock = DockStyle.Fill;
            form.Controls.Add(ekran);
            form.Show();
            return form;
        }
    }

    /// <summary>
    /// Views.Ayarlar's jobs, through its own handlers, against the SQL Server stand-in.
    /// </summary>
    public class AyarlarTests : IDisposable
    {
        /// <summary>
        /// Every test opens its own connection under the name UiAyarlar, and Dispose closes it.
        /// </summary>
        readonly SqlConnection baglanti = TestDb.Open("UiAyarlar");
        readonly SqlCommand sorgu;
        /// <summary>
        /// The nested initializer sets EIrsaliyeKullan on the Parametreler object that already
        /// exists, so that object must not be null after construction.
        /// </summary>
        readonly SirketBilgileri sirket = new SirketBilgileri { KullaniciID = 7, KullaniciAdi = "ayarci", Parametreler = { EIrsaliyeKullan = true } };
        readonly Ayarlar ayarlar;
        readonly Form form;

        public AyarlarTests()
        {
            sorgu = baglanti.CreateCommand();
            sorgu.Parameters.Clear();
            // Emptying the counter table first makes the DataRowCount checks exact, because rows
            // left by earlier tests on the same database would otherwise be counted.
            sorgu.CommandText = "delete from GibFaturaSayaci";
            sorgu.ExecuteNonQuery();
            // It runs before the Ayarlar constructor, so it is already in effect for anything the
            // constructor or the handlers show.
            Ui.AutoAnswer();
            ayarlar = new Ayarlar(sorgu, sirket);
            form = Ekran.Goster(ayarlar);
        }

        public void Dispose()
        {
            // Disposing the form also disposes the docked Ayarlar control, because a WinForms
            // control disposes its child controls.
            form.Dispose();
            baglanti.Dispose();
            // Kaydet_AyarlariSaklarVeAcilistaGosterir switches this static to DigitalPlanet.
            // Setting it back here keeps later tests from starting with that value.
            UserInformation.Entegrator = Entegrator.EDM;
        }

        T Al<T>(string ad) => Ekran.Al<T>(ayarlar, ad);
        void Cagir(string ad, params object[] args) => Ekran.Cagir(ayarlar, ad, args);
        /// <summary>
        /// The view is read fresh on every access, so it always reflects the grid after the latest
        /// handler call.
        /// </summary>
        GridView Sayaclar => Al<GridView>("gvFaturaSayaci");

        /// <summary>
        /// Fills every field the counter save needs. The first number is series + current year + a
        /// nine-digit counter, so "ABC" gives ABC, then the year, then 000000001. The XSLT file
        /// name goes into Text and the stylesheet content into Tag.
        /// </summary>
        void SayacDoldur(string tip, string seri)
        {
            Al<ComboBoxEdit>("txtSayacTipi").Text = tip;
            // Single throws if the editor holds no plain ComboBox or more than one. Index 0 is
            // valid because YilListesi_BuYilVeGecenYil shows that this year is the first item.
            Al<ComboBoxEdit>("txtYil").Controls.OfType<ComboBox>().Single().SelectedIndex = 0;   // this year, picked from the list
            Al<TextEdit>("txtSeri").Text = seri;
            Al<TextEdit>("txtFaturaNo").Text = seri + DateTime.Now.Year + "000000001";
            Al<ButtonEdit>("txtXSLTAdi").Text = "fatura.xslt";
            Al<ButtonEdit>("txtXSLTAdi").Tag = "<xsl:stylesheet/>";
        }

        /// <summary>
        /// After the save, the static UserInformation values change at once. A second Ayarlar built
        /// on the same command then proves the values were stored and are loaded back into its
        /// controls.
        /// </summary>
        [Fact]
        public void Kaydet_AyarlariSaklarVeAcilistaGosterir()
        {
            Al<RadioButton>("txtDigitalPlanet").Checked = true;
            Al<TextEdit>("txtFirmaKodu").Text = "FRM1";
            Al<TextEdit>("txtApiKullaniciAdi").Text = "demo";
            Al<ComboBoxEdit>("txtEFaturaSeri").Text = "ABC";
            Al<ComboBoxEdit>("txtEIrsaliyeSeri").Text = "IRS";
            Al<CheckEdit>("txtStokKodEkle").Checked = true;
            Cagir("btnKaydet_Click", null, EventArgs.Empty);

            Assert.Contains(Ui.Shown, s => s.Contains("Ayarlar Kayıt Edildi"));
            Assert.Equal(Entegrator.DigitalPlanet, UserInformation.Entegrator);
            Assert.Equal("FRM1", UserInformation.FirmaKodu);
            Assert.Equal("ABC", UserInformation.EFaturaSeri);

            // This second screen is never shown; the test only checks what its constructor loads.
            Ayarlar yeni = new Ayarlar(sorgu, sirket);
            Assert.True(Ekran.Al<RadioButton>(yeni, "txtDigitalPlanet").Checked);
            Assert.Equal("FRM1", Ekran.Al<TextEdit>(yeni, "txtFirmaKodu").Text);
            Assert.Equal("demo", Ekran.Al<TextEdit>(yeni, "txtApiKullaniciAdi").Text);
            Assert.Equal("IRS", Ekran.Al<ComboBoxEdit>(yeni, "txtEIrsaliyeSeri").Text);
            Assert.True(Ekran.Al<CheckEdit>(yeni, "txtStokKodEkle").Checked);
        }

        /// <summary>
        /// The counter is saved, loaded back into the editor by double-clicking row 0, given a new
        /// series and saved again. The row count stays 1, which shows that the second save updated
        /// the loaded row instead of adding one.
        /// </summary>
        [Fact]
        public void Sayac_KaydetEklerCiftTiklamaSonrasiGunceller()
        {
            SayacDoldur("E-FATURA", "ABC");
            Cagir("btnSayacKaydet_Click", null, EventArgs.Empty);
            Assert.Contains(Ui.Shown, s => s.Contains("Fatura Sayacı Kayıt Edildi"));
            Assert.Equal(1, Sayaclar.DataRowCount);

            Sayaclar.FocusedRowHandle = 0;
            Cagir("gvFaturaSayaci_DoubleClick", null, EventArgs.Empty);
            Assert.Equal("ABC", Al<TextEdit>("txtSeri").Text);
            Assert.Equal("fatura.xslt", Al<ButtonEdit>("txtXSLTAdi").Text);
            Al<TextEdit>("txtSeri").Text = "ABD";
            Cagir("btnSayacKaydet_Click", null, EventArgs.Empty);

            Assert.Equal(1, Sayaclar.DataRowCount);
            Assert.Equal("ABD", Sayaclar.GetRowCellValue(0, "Seri"));

            // The form is cleared after a save; the same year picked again is saved with the next counter.
            SayacDoldur("E-ARŞİV", "EAR");
            // No row is loaded at this point, so this save adds a second row.
            Cagir("btnSayacKaydet_Click", null, EventArgs.Empty);
            Assert.Equal(2, Sayaclar.DataRowCount);
            // Convert.ToInt32 accepts the Yil cell whether it holds a number or its text.
            Assert.All(new[] { 0, 1 }, i => Assert.Equal(DateTime.Now.Year, Convert.ToInt32(Sayaclar.GetRowCellValue(i, "Yil"))));
        }

        /// <summary>
        /// Deleting needs a row loaded by double-click. The delete first shows a message starting
        /// with UYARI, then the deletion message, and leaves the grid empty.
        /// </summary>
        [Fact]
        public void Sayac_CiftTiklananSatirSorulupSilinir()
        {
            SayacDoldur("E-ARŞİV", "EAR");
            Cagir("btnSayacKaydet_Click", null, EventArgs.Empty);
            Sayaclar.FocusedRowHandle = 0;
            Cagir("gvFaturaSayaci_DoubleClick", null, EventArgs.Empty);
            Cagir("btnSayacSil_Click", null, EventArgs.Empty);

            Assert.Contains(Ui.Shown, s => s.StartsWith("UYARI"));
            Assert.Contains(Ui.Shown, s => s.Contains("Fatura Sayacı Silindi"));
            Assert.Equal(0, Sayaclar.DataRowCount);
        }

        /// <summary>
        /// Temizle empties the text fields and resets Tag to null. After that, saving with empty
        /// fields and deleting with nothing loaded each only show a message, and no row is written.
        /// </summary>
        [Fact]
        public void Sayac_TemizleBosaltir_EksikAlanVeSecimsizSilYalnizUyarir()
        {
            SayacDoldur("E-FATURA", "TMZ");
            Cagir("btnSayacTemizle_Click", null, EventArgs.Empty);
            Assert.Equal("", Al<TextEdit>("txtSeri").Text);
            Assert.Equal("", Al<ComboBoxEdit>("txtSayacTipi").Text);
            Assert.Null(Al<ButtonEdit>("txtXSLTAdi").Tag);

            Cagir("btnSayacKaydet_Click", null, EventArgs.Empty);
            Cagir("btnSayacSil_Click", null, EventArgs.Empty);
            Assert.Contains(Ui.Shown, s => s.Contains("Fatura Sayaç Bilgilerini Kontrol Ediniz"));
            Assert.Contains(Ui.Shown, s => s.Contains("Silmek İstediğiniz Fatura Sayacını Seçiniz"));
            Assert.Equal(0, Sayaclar.DataRowCount);
        }

        [Fact]
        public void YilListesi_BuYilVeGecenYil()
        {
            // Items are converted to int, so the check holds whether the combo keeps its years as
            // numbers or as strings. The order must be this year first.
            var yillar = Al<ComboBoxEdit>("txtYil").Properties.Items.Cast<object>().Select(Convert.ToInt32).ToArray();
            Assert.Equal(new[] { DateTime.Now.Year, DateTime.Now.Year - 1 }, yillar);
        }

        [Fact]
        public void SeriVeGrupListeleri_TurununKayitlariniSunar()
        {
            foreach (var (tip, seri) in new[] { ("E-FATURA", "EFA"), ("E-ARŞİV", "EAR"), ("E-İRSALİYE", "EIR") })
            {
                sorgu.Parameters.Clear();
                // The shared command stays in StoredProcedure mode after this loop, while the
                // popup handlers below run.
                sorgu.CommandType = CommandType.StoredProcedure;
                sorgu.CommandText = "p_GibFaturaSayaciKaydet";
                sorgu.Parameters.AddWithValue("@SayacTipi", tip);
                sorgu.Parameters.AddWithValue("@Seri", seri);
                sorgu.Parameters.AddWithValue("@FaturaNo", seri + "2026000000001");
                sorgu.Parameters.AddWithValue("@xslt", "");
                sorgu.Parameters.AddWithValue("@xsltDosyaAdi", "");
                sorgu.Parameters.AddWithValue("@ID", -1);
                sorgu.Parameters.AddWithValue("@Yil", DateTime.Now.Year.ToString());
                sorgu.ExecuteNonQuery();
            }
            foreach (var (combo, seri) in new[] { ("txtEFaturaSeri", "EFA"), ("txtEArsivSeri", "EAR"), ("txtEIrsaliyeSeri", "EIR") })
            {
                // The QueryPopUp handlers fill the combo Items when they are called. Each combo
                // must list only the series of its own document type, and seeding one counter per
                // type exposes any mixing.
                Cagir(combo + "_QueryPopUp", null, new CancelEventArgs());
                Assert.Equal(new object[] { seri }, Al<ComboBoxEdit>(combo).Properties.Items.Cast<object>().ToArray());
            }
            Cagir("txtBelgeGrubu1_QueryPopUp", null, new CancelEventArgs());
            Cagir("txtBelgeGrubu2_QueryPopUp", null, new CancelEventArgs());
            // The group names are read from the DataTable bound as the checked combo's DataSource.
            // The test inserts no groups, so the expected names come from the database that
            // TestDb.Open returns.
            string Gruplar(string combo) => string.Join(",", ((DataTable)Al<CheckedComboBoxEdit>(combo).Properties.DataSource).Rows.Cast<DataRow>().Select(r => r["GrupIsim"]));
            Assert.Equal("İnternet Satışları,Merkez", Gruplar("txtBelgeGrubu1"));
            Assert.Equal("Perakende,Toptan", Gruplar("txtBelgeGrubu2"));
        }

        /// <summary>
        /// Only the radio buttons are toggled, with no save, so the layout item and the editor must
        /// react to the change of check state itself.
        /// </summary>
        [Fact]
        public void Entegrator_EdmFirmaKodunuGizler_DigitalPlanetGosterir()
        {
            LayoutControlItem firmaKodu = Al<LayoutControlItem>("lyFirmaKodu");
            Al<RadioButton>("txtDigitalPlanet").Checked = true;
            Assert.Equal(LayoutVisibility.Always, firmaKodu.Visibility);
            Assert.True(Al<TextEdit>("txtFirmaKodu").Visible);
            Al<RadioButton>("txtEDM").Checked = true;
            Assert.Equal(LayoutVisibility.Never, firmaKodu.Visibility);
            Assert.False(Al<TextEdit>("txtFirmaKodu").Visible);
        }
    }
}
