namespace BrideBex.Models
{
    /// <summary>Taslaktan okunan e-irsaliye; Zarf, belgenin gideceği alıcı posta kutusudur.</summary>
    public class Irsaliye : EBelge
    {
        /// <summary>GİB belge numarası: 3 harf seri + 4 hane yıl + 9 hane sıra.</summary>
        public string BelgeNo { get; set; } = "";
        public string ErpBelgeNo { get; set; } = "";
        public Taraf Zarf { get; set; } = new Taraf();
    }
}
