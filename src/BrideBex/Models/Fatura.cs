using System;
using System.Collections.Generic;

namespace BrideBex.Models
{
    /// <summary>
    /// Bir e-belgenin tarafı: gönderici (firma), alıcı (cari) ya da zarf. Mail, GİB posta kutusu /
    /// gönderici birim etiketidir; EPosta, belgede yazan iletişim adresidir.
    /// </summary>
    public class Taraf
    {
        public string VergiNo { get; set; } = "";
        public string Unvan { get; set; } = "";
        public string VergiDairesi { get; set; } = "";
        public string Adres { get; set; } = "";
        public string Ilce { get; set; } = "";
        public string Il { get; set; } = "";
        public string Ulke { get; set; } = "";
        public string Telefon { get; set; } = "";
        public string EPosta { get; set; } = "";
        public string Mail { get; set; } = "";
    }

    public class BelgeKalemi
    {
        public int Sira { get; set; }
        public string StokKod { get; set; } = "";
        public string StokIsim { get; set; } = "";
        public decimal Miktar { get; set; }
        public string Birim { get; set; } = "";
        /// <summary>KDV hariç birim fiyat.</summary>
        public decimal Fiyat { get; set; }
        /// <summary>KDV hariç, indirimli satır tutarı.</summary>
        public decimal Tutar { get; set; }
        public decimal Kdv { get; set; }
        public decimal KdvTutari { get; set; }
    }

    /// <summary>Veri tabanındaki taslaktan okunan, UBL'e çevrilecek belge (fatura ve irsaliye ortak).</summary>
    public abstract class EBelge
    {
        public int FaturaID { get; set; }
        public string Seri { get; set; } = "";
        public string ETTN { get; set; } = Guid.NewGuid().ToString().ToUpper();
        public DateTime Tarih { get; set; } = DateTime.Today;
        public string ParaBirimi { get; set; } = "TRY";
        public string Aciklama { get; set; } = "";
        public Taraf Gonderici { get; set; } = new Taraf();
        public Taraf Alici { get; set; } = new Taraf();
        public List<BelgeKalemi> Kalemler { get; set; } = new List<BelgeKalemi>();
        /// <summary>Serinin sayacındaki XSLT şablonu ve dosya adı; sayaç yoksa boş.</summary>
        public string XSLT { get; set; } = "";
        public string XSLTAdi { get; set; } = "";
    }

    public class Fatura : EBelge
    {
        /// <summary>GİB belge numarası: 3 harf seri + 4 hane yıl + 9 hane sıra.</summary>
        public string FaturaNo { get; set; } = "";
        public string ErpFaturaNo { get; set; } = "";
        /// <summary>E-FATURA, E-ARŞİV...</summary>
        public string BelgeTipi { get; set; } = "";
        /// <summary>Senaryo: TEMELFATURA, TICARIFATURA, EARSIVFATURA.</summary>
        public string Senaryo { get; set; } = "TEMELFATURA";
        /// <summary>Fatura tipi kodu: SATIS, IADE...</summary>
        public string FaturaTipi { get; set; } = "SATIS";
    }
}
