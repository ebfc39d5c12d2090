/*
 * Holds an invoice's sub-totals as plain strings, one property per total, ready to be written into
 * screen text boxes as they are. Nothing here parses, formats, rounds or checks the values, so
 * whoever fills the object must apply any number format or rounding.
 */
namespace BRIRODOR.Fatura
{
    /// <summary>
    /// Fatura alt toplamları, ekrandaki kutulara yazılacak metinler olarak.
    /// </summary>
    public class FaturaAltToplam
    {
        public string Yuvarlama { get; set; }
        public string txtAltIskonto { get; set; }
        public string txtAraToplam { get; set; }
        public string txtDovizGenelToplam { get; set; }
        public string txtDovizTuruToplam { get; set; }
        public string txtFaturaToplami { get; set; }
        public string txtHesaplananKdv { get; set; }
        public string txtIskontoTutar1 { get; set; }
        public string txtOdenecekKdv { get; set; }
        public string txtSatirIskontosu { get; set; }
        public string txtTevkifatTutari { get; set; }
        public string txtTLGenelToplam { get; set; }
        public string txtToplam { get; set; }
        public string txtToplamIskonto { get; set; }
        public string txtOtvTutari { get; set; }
    }
}
