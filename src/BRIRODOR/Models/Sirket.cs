namespace BRIRODOR.Models
{
    /// <summary>
    /// A company of the control panel's list; VeritabaniAdi names its database.
    /// </summary>
    public class Sirket
    {
        public int SirketID { get; set; }
        public string SirketAdi { get; set; }
        public string VeritabaniAdi { get; set; }
    }
}
