/*
 * Exercises start-up: the login form's company list and password check, loading a user's saved
 * e-transformation parameters into the static UserInformation, and opening every main-menu screen
 * as a tab. After a failed login the form must hold no command. After a successful login it must
 * hold an open connection that its command shares. The parameter test saves its values through a
 * stored procedure before loading them, then resets Entegrator because UserInformation is shared
 * static state.
 */
using BrideBex.Entities;
using BrideBex.Enums;
using BrideBex.Modules;
using BrideBex.Views;
using BRIRODOR.Models;
using IDUtils.Genel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrideBex.Tests
{
    /// <summary>
    /// The start: login against the control-panel stand-in, the user's parameters, the main window.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void Giris_YanlisSifreReddedilir_DogruSifreBaglantiAcar()
        {
            using (FrmGiris giris = new FrmGiris())
            {
                // The company combo is bound to a List of Sirket, and the entry is picked by its
                // database name.
                Sirket sirket = ((System.Collections.Generic.List<Sirket>)giris.cmbSirket.DataSource).Single(s => s.VeritabaniAdi == "DEMO");
                Assert.Equal("Demo Ticaret A.Ş.", sirket.SirketAdi);

                Assert.False(giris.Login(sirket, "admin", "yanlis"));
                Assert.Contains("hatalı", giris.lblMesaj.Text);
                // After a wrong password no command has been created.
                Assert.Null(giris.Sorgu);

                Assert.True(giris.Login(sirket, "admin", "1234"));
                // A good login clears the error label.
                Assert.Equal("", giris.lblMesaj.Text);
                Assert.Equal("admin", giris.Sirket.KullaniciAdi);
                Assert.Equal(ConnectionState.Open, giris.Baglanti.State);
                // The command uses the form's own connection, and the test closes that connection
                // itself.
                Assert.Same(giris.Baglanti, giris.Sorgu.Connection);
                giris.Baglanti.Close();
            }
        }

        [Fact]
        public void KayitliParametreler_UserInformationaYuklenir()
        {
            using (SqlConnection baglanti = TestDb.Open("UiStartParametre"))
            {
                SqlCommand sorgu = baglanti.CreateCommand();
                var sirket = new SirketBilgileri { KullaniciID = 1, KullaniciAdi = "admin" };
                // Each value is saved per user under the E-Donusum module. Parameters are cleared
                // on every pass because AddWithValue would otherwise stack duplicates.
                foreach (var p in new[] { ("Entegrator", "DigitalPlanet"), ("FirmaKodu", "F1"), ("ApiKullaniciAdi", "demo"), ("ApiSifre", "demo"), ("VarsayilanEArsivSeri", "EAR") })
                {
                    sorgu.Parameters.Clear();
                    sorgu.CommandType = CommandType.StoredProcedure;
                    sorgu.CommandText = "p_ParametreKaydetKullanici";
                    sorgu.Parameters.AddWithValue("@Modul", "E-Donusum");
                    sorgu.Parameters.AddWithValue("@ParametreAdi", p.Item1);
                    sorgu.Parameters.AddWithValue("@Deger", p.Item2);
                    sorgu.Parameters.AddWithValue("@Kullanici", "admin");
                    sorgu.ExecuteNonQuery();
                }
                // ApiKullaniciAdi ends up in ApiUserName, and VarsayilanEArsivSeri ends up in
                // EArsivSeri.
                Program.ParametreleriYukle(sorgu, sirket);
                Assert.Equal(Entegrator.DigitalPlanet, UserInformation.Entegrator);
                Assert.Equal("F1", UserInformation.FirmaKodu);
                Assert.Equal("demo", UserInformation.ApiUserName);
                Assert.Equal("EAR", UserInformation.EArsivSeri);
                // Resets the static integrator so that later tests do not see this test's value.
                UserInformation.Entegrator = Entegrator.EDM;
            }
        }

        [Fact]
        public void Anasayfa_HerMenuEkraniniSekmedeAcar()
        {
            using (SqlConnection baglanti = TestDb.Open("UiStartMenu"))
            {
                var sirket = new SirketBilgileri { KullaniciID = 1, KullaniciAdi = "admin", SirketAdi = "Demo" };
                using (FrmAnasayfa anasayfa = new FrmAnasayfa(baglanti, baglanti.CreateCommand(), sirket, new Yetki()))
                {
                    // Show registers the form in Application.OpenForms under its name.
                    anasayfa.Show();
                    Assert.Same(anasayfa, Application.OpenForms["FrmAnasayfa"]);
                    MenuStrip menu = anasayfa.Controls.OfType<MenuStrip>().Single();
                    // A top item that has a submenu contributes its submenu items, and a childless
                    // top item counts as itself.
                    var ogeler = menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Count > 0 ? m.DropDownItems.OfType<ToolStripMenuItem>() : new[] { m }).ToList();
                    Assert.Equal(14, ogeler.Count);
                    foreach (ToolStripMenuItem oge in ogeler)
                        oge.PerformClick();
                    // Every click must open one document in the tabbed view.
                    var acilan = anasayfa.tabbedView.Documents.Cast<object>().ToList();
                    Assert.Equal(14, acilan.Count);
                    // Thirteen of the opened screens hold a layoutControl1 whose parent is a
                    // Fatura, so exactly one screen is of another kind.
                    Assert.Equal(13, Application.OpenForms["FrmAnasayfa"].Controls.Find("layoutControl1", true).Count(c => c.Parent is Fatura));
                    anasayfa.Close();
                }
            }
        }
    }
}
