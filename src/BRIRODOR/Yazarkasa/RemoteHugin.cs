using System;
using System.Data;
using static BRIRODOR.GenelEnumlar;



namespace BRIRODOR.Yazarkasa
{
    public static class RemoteHugin
    {
        /// <summary>
        /// Same remoting pattern as the Ingenico bridge: CallSlave hands the request to the single
        /// subscribed handler.
        /// </summary>
        public class cTransfer : MarshalByRefObject
        {
            public delegate kResponse del_SlaveCall(kAction k_Action);
            public event del_SlaveCall ev_SlaveCall;

            public cTransfer()
            {
            }

            public kResponse CallSlave(kAction k_Action)
            {
                // Throws if the bridge has not subscribed yet; only the last handler's response is
                // returned.
                return ev_SlaveCall(k_Action);
            }

            public override object InitializeLifetimeService()
            {
                // Null lease disables expiry so the shared object stays reachable.
                return null; // Sonsuz Yaşam
            }
        }

        [Serializable]
        public struct kAction
        {
            public DataTable urunListesi;  // Ürün listesi
            public string Islem;           // Yapılacak işlem
            public decimal NakitOdeme;     // Nakit ödeme miktarı
            public decimal KrediKartiOdeme; // Kredi kartı ödeme miktarı
            public decimal VersiyeOdeme;   // Veresiye ödeme miktarı
            public decimal IndirimTutari;  // İndirim tutarı
            public string TCKN_VKN;        // Tahsilat yapılan kişinin tc kimlik no veya vergi numarası
            public string FaturaNo;        // İndirimli fatura no V25-000000001 9 basamaklı hanesi
            public int BelgeTipi;
        }

        [Serializable]
        public struct kResponse
        {
            /// <summary>
            /// Null distinguishes "no result" from a zero code.
            /// </summary>
            public uint? s_Result;    // İşlem sonucu
            public string hataMesaji; // Hata mesajı
        }
    }
}
