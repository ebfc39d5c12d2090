using BrideBex.Entities;
using Newtonsoft.Json.Linq;
using System;

namespace BrideBex.Services
{
    /// <summary>
    /// EDM e-invoice service with the API user in UserInformation. Lists and sends answer errors
    /// in ifHaveError; the other calls throw them.
    /// </summary>
    public class EdmEFatura
    {
        /// <param name="yon">"IN" incoming, "OUT" outgoing</param>
        /// <param name="durum">status such as "ACCEPT - SUCCEED"; null or "" for all</param>
        public FormParameters GetInvoiceListNew(string yon, DateTime bas, DateTime bit, string vkn, string faturaNo, bool arsiv, string durum)
        {
            return EntegratorIstemci.Liste("EDM", "FATURA", yon, bas, bit, vkn, faturaNo, arsiv, durum);
        }

        /// <summary>Opens a new session; loginEnter is true when it did.</summary>
        public FormParameters Current_Login()
        {
            FormParameters sonuc = new FormParameters();
            try
            {
                EntegratorIstemci.Login("EDM");
                sonuc.loginEnter = true;
            }
            catch (Exception ex)
            {
                sonuc.ifHaveError = new Exception(ex.Message);
            }
            return sonuc;
        }

        public void SendInvoiceResponseWithServerSign_KABUL(string faturaNo)
        {
            EntegratorIstemci.Cagir("EDM", "yanit", new JObject { ["belgeNo"] = faturaNo, ["kabul"] = true });
        }

        public void SendInvoiceResponseWithServerSign_RED(string faturaNo, string aciklama)
        {
            EntegratorIstemci.Cagir("EDM", "yanit", new JObject { ["belgeNo"] = faturaNo, ["kabul"] = false, ["aciklama"] = aciklama });
        }

        public void Arsivle(string faturaNo)
        {
            EntegratorIstemci.Cagir("EDM", "arsiv", new JObject { ["belgeNo"] = faturaNo, ["arsiv"] = true });
        }

        public void ArsivdenAl(string faturaNo)
        {
            EntegratorIstemci.Cagir("EDM", "arsiv", new JObject { ["belgeNo"] = faturaNo, ["arsiv"] = false });
        }

        /// <summary>Cancels an outgoing e-archive invoice; answers how many were cancelled.</summary>
        public int InvoiceCancel(string faturaNo)
        {
            return (int)EntegratorIstemci.Cagir("EDM", "iptal", new JObject { ["belgeNo"] = faturaNo })["sayi"];
        }

        public FormParameters InvoiceSend(hm.common.Ubltr.Invoice21.InvoiceType fatura, string gondericiMail, string aliciMail)
        {
            return EntegratorIstemci.BelgeGonder("EDM", "FATURA", fatura.Serialize(), gondericiMail, aliciMail, "Fatura Gönderildi");
        }
    }
}
