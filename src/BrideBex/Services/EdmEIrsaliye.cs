/*
 * Thin despatch-advice wrappers that forward to EntegratorIstemci with the "EDM" key and the
 * "IRSALIYE" type, so they share that integrator's cached session and its error-to-FormParameters
 * handling.
 */
using BrideBex.Entities;
using System;

namespace BrideBex.Services
{
    /// <summary>
    /// EDM e-despatch service; shares the EDM session with EdmEFatura.
    /// </summary>
    public static class EdmEIrsaliye
    {
        public static FormParameters GetDespatchList(string yon, DateTime bas, DateTime bit, string vkn, string irsaliyeNo, bool arsiv, string durum)
        {
            return EntegratorIstemci.Liste("EDM", "IRSALIYE", yon, bas, bit, vkn, irsaliyeNo, arsiv, durum);
        }

        public static FormParameters DespatchSend(hm.common.Ubltr.DespatchAdvice21.DespatchAdviceType irsaliye, string gondericiMail, string aliciMail)
        {
            // The UBL object is serialized here, and its XML text is what goes out as the
            // request's "xml" field.
            return EntegratorIstemci.BelgeGonder("EDM", "IRSALIYE", irsaliye.Serialize(), gondericiMail, aliciMail, "İrsaliye Gönderildi");
        }
    }
}
