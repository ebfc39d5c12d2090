/*
 * Plain data holder pairing a DovizCinsi string with three nullable decimal totals; nothing here
 * computes Bakiye.
 */
namespace BRIRODOR.Cari
{
    public class CariToplamBakiye
    {
        public string DovizCinsi { get; set; }
        public decimal? ToplamBorc { get; set; }
        public decimal? ToplamAlacak { get; set; }
        public decimal? Bakiye { get; set; }
    }
}
