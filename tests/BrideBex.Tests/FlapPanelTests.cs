/*
 * Checks what FlapKontrolPaneli returns from the control panel's fixed data: the connection string
 * for each database, the single listed company, and login. A correct login fills the company info
 * with user, branch, database and two e-document flags. A wrong password returns that object
 * unfilled. The tests share the panel field but need no call order.
 */
using BRIRODOR.Controllers;
using IDUtils.Genel;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace BrideBex.Tests
{
    /// <summary>
    /// FlapKontrolPaneli against the control-panel stand-in on localhost:8080 and its data file
    /// (stubs/FlapPanel/data.json).
    /// </summary>
    public class FlapPanelTests
    {
        /// <summary>
        /// xUnit makes a new instance for each fact, so every test gets a fresh panel.
        /// </summary>
        readonly FlapKontrolPaneli panel = new FlapKontrolPaneli();

        [Fact]
        public void GetConnectionString()
        {
            Assert.Equal("Data Source=127.0.0.1,14330;Initial Catalog=DEMO;User ID=sa;Password=sa", panel.GetConnectionString("DEMO"));
            Assert.Equal("Data Source=127.0.0.1,14330;Initial Catalog=YEDEK;User ID=sa;Password=Şifre1", panel.GetConnectionString("YEDEK"));
        }

        [Fact]
        public async Task GetAllCompany()
        {
            var sirket = (await panel.GetAllCompany()).Single();
            Assert.Equal((1, "Demo Ticaret A.Ş.", "DEMO"), (sirket.SirketID, sirket.SirketAdi, sirket.VeritabaniAdi));
        }

        [Fact]
        public async Task Login_DogruSifre()
        {
            SirketBilgileri s = await panel.Login("admin", "1234", 1);
            Assert.Equal(("admin", 1, 1, "DEMO", true, true), (s.KullaniciAdi, s.KullaniciID, s.SubeID, s.VeritabaniAdi, s.Parametreler.EFaturaKullan, s.Parametreler.EIrsaliyeKullan));
        }

        [Fact]
        public async Task Login_YanlisSifre_BosSirketBilgileri()
        {
            SirketBilgileri s = await panel.Login("admin", "12345", 1);
            // A wrong password returns an unfilled object, with no exception and no null. Callers
            // must therefore check KullaniciAdi or KullaniciID to see whether the login failed.
            Assert.Equal((null, 0, null), (s.KullaniciAdi, s.KullaniciID, s.VeritabaniAdi));
        }
    }
}
