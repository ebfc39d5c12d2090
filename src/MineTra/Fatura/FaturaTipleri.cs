using System;

namespace MineTra.Fatura
{
    public enum FatIslem
    {
        Satis, Alis
    }

    /// <summary>
    /// Faturanın bir KDV oranına düşen matrah, KDV, tevkifat ve tahakkuk eden KDV toplamı.
    /// </summary>
    public class KdvAyrintisi
    {
        public int ID { get; set; }
        public int UstID { get; set; }
        public decimal Kdv { get; set; }
        public decimal Matrah { get; set; }
        public decimal KdvTutari { get; set; }
        public decimal TevkifatTutari { get; set; }
        public decimal TahakkukEdenKdv { get; set; }
    }

    /// <summary>
    /// Bir seri numarasının stok hareketi. GirisCikis harfin kendisidir:
    /// (char)BRIRODOR.Genel.GirisCikis.Giris 'G', Cikis 'C'.
    /// </summary>
    public class StokSeriHareketi
    {
        public int SeriID { get; set; } = -1;
        public string StokKod { get; set; }
        public int HareketID { get; set; }
        public int UstID { get; set; }
        public string SeriNo { get; set; }
        public DateTime Tarih { get; set; } = DateTime.Now;
        public char GirisCikis { get; set; }
        public decimal Miktar { get; set; }
        public string Birim { get; set; }
        public string Aciklama1 { get; set; }
        public string Aciklama2 { get; set; }
        public string Aciklama3 { get; set; }
        public string Aciklama4 { get; set; }
        public string KayitYapanKullanici { get; set; }
        public int? DepoID { get; set; }
        public Guid? GuidID { get; set; }
    }
}
