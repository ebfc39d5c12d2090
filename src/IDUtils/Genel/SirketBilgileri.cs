namespace IDUtils.Genel
{
    /// <summary>
    /// The signed-in user and company, as the control panel's login answers it. An empty one
    /// (no KullaniciAdi) means the login was refused.
    /// </summary>
    public class SirketBilgileri
    {
        public int SirketID { get; set; }
        public string SirketAdi { get; set; }
        public string VeritabaniAdi { get; set; }
        public int KullaniciID { get; set; }
        public string KullaniciAdi { get; set; }
        public int SubeID { get; set; }
        public SirketParametreleri Parametreler { get; set; } = new SirketParametreleri();
    }

    public class SirketParametreleri
    {
        public bool EFaturaKullan { get; set; }
        public bool EIrsaliyeKullan { get; set; }
    }

    /// <summary>
    /// The user's permissions, handed from the start to each screen.
    /// </summary>
    public class Yetki
    {
    }
}

namespace IDUtils.TUM { }
namespace IDUtils.Enum { }
