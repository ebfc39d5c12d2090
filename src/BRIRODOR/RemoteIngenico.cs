/*
 * Remoting bridge. A cTransfer instance is shared across an application boundary, and CallSlave
 * hands a kAction to whatever handler subscribed to ev_SlaveCall, returning that handler's
 * kResponse. The request and response structs are marked Serializable so they can be copied across
 * the boundary by value.
 */
using System;
using System.Data;
using static BRIRODOR.GenelEnumlar;


namespace BRIRODOR
{
    public static class RemoteIngenico
    {
        public class cTransfer : MarshalByRefObject
        {
            public delegate kResponse del_SlaveCall(kAction k_Action);
            public event del_SlaveCall ev_SlaveCall;
            public cTransfer()
            {

            }

            public kResponse CallSlave(kAction k_Action)
            {
                // With no subscriber the event is null and this throws NullReferenceException.
                // With several subscribers, only the last handler's return value comes back.
                return ev_SlaveCall(k_Action);
            }

            /// <summary>
            /// A null lease makes the remoting lease infinite, so the object is not reclaimed after
            /// an idle timeout.
            /// </summary>
            public override object InitializeLifetimeService()
            {
                return null; // Sonsuz Yaşam
            }
        }

        /// <summary>
        /// The uint totals cannot hold negative amounts. The DataTable fields serialize with their
        /// rows.
        /// </summary>
        [Serializable]
        public struct kAction
        {
            public string s_ConnectionString;
            public string s_Islem;
            public string s_SirketAdi;
            public string DosyaYolu;
            public DataTable dataTable;
            public DataTable IngenicoParcaliOdeme;
            public uint NakitToplam;
            public uint KrediToplam;
            public uint VeresiyeToplam;
            public uint YemekCekiToplam;
            public string YemekCekiIsim;
            public string tckNo;
            public string vknNo;
            public string FaturaNo;
            public string Ondalik;
            public bool tahsilat;
            public bool veresiye;
            public uint stanno;
            public uint batchno;
            public string terminalno;
            public string uniqid;
            public string Tip;
            public DataTable Indirimler;
            public decimal ParcaliToplamIndirim;
            public decimal CariTahsilatToplami;
            public string MusteriAdSoyadUnvan;
            public bool NakitOrKredi;
            public string BelgeNo ;
            public DateTime BelgeTarihi;
            public CariTahsilatTipi cariTahsilatTipi;
        }

        [Serializable]
        public struct kResponse
        {
            /// <summary>
            /// Nullable, so a missing result can be told apart from a result of 0.
            /// </summary>
            public uint? s_Result;
            public string uniqid;
            public string errorMessage;
        }

    }
}
