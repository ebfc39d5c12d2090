/*
 * Sends JSON requests to the integrator service and turns the answers into FormParameters for the
 * screens. Gonder does the raw POST and raises any "hata" field as an exception. Cagir adds the
 * cached session token for an integrator, logging in first when none is cached or the credentials
 * in UserInformation have changed. Liste and BelgeGonder build the requests and catch every
 * exception into ifHaveError instead of throwing. Every call blocks the calling thread until the
 * reply arrives.
 */
using BrideBex.Entities;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Net.Http;
using System.Text;

namespace BrideBex.Services
{
    /// <summary>
    /// Calls the integrator's JSON service at the EntegratorUrl setting. One session is kept per
    /// integrator and shared by its classes; it is opened on first use, again when the API user
    /// changes, and on Login (Current_Login). An error answer is thrown as an Exception whose
    /// Message is the integrator's text (e.g. "Aktif Session bulunamadi").
    /// </summary>
    internal static class EntegratorIstemci
    {
        /// <summary>
        /// A single HttpClient serves every request for the life of the process.
        /// </summary>
        private static readonly HttpClient istemci = new HttpClient();
        /// <summary>
        /// Keyed by integrator code. The value pairs the credential string from Kimlik with the
        /// session token the service returned.
        /// </summary>
        private static readonly Dictionary<string, KeyValuePair<string, string>> oturumlar = new Dictionary<string, KeyValuePair<string, string>>();

        /// <summary>
        /// The trailing slash is trimmed and one added back, so a setting written with or without a
        /// final slash gives the same base before the path is appended.
        /// </summary>
        private static string Adres => (ConfigurationManager.AppSettings["EntegratorUrl"] ?? "http://127.0.0.1:8090/").TrimEnd('/') + "/";

        /// <summary>
        /// Credentials are joined with newlines, and FirmaKodu counts only for "DP". Cagir compares
        /// this string with the stored key, so changing the user, the password or (for DP) the
        /// company code forces a fresh login on the next call.
        /// </summary>
        private static string Kimlik(string entegrator) => UserInformation.ApiUserName + "\n" + UserInformation.ApiPassword + "\n" + (entegrator == "DP" ? UserInformation.FirmaKodu : "");

        private static JObject Gonder(string yol, JObject istek)
        {
            // Only the reply body decides success; the HTTP status is not looked at, and a body
            // that is not JSON makes JObject.Parse throw.
            HttpResponseMessage cevap = istemci.PostAsync(Adres + yol, new StringContent(istek.ToString(), Encoding.UTF8, "application/json")).GetAwaiter().GetResult();
            JObject sonuc = JObject.Parse(cevap.Content.ReadAsStringAsync().GetAwaiter().GetResult());
            // Any "hata" field becomes an Exception carrying its text, which Liste and BelgeGonder
            // then copy into ifHaveError.
            if (sonuc["hata"] != null)
                throw new Exception((string)sonuc["hata"]);
            return sonuc;
        }

        public static void Login(string entegrator)
        {
            JObject cevap = Gonder("login", new JObject { ["kullanici"] = UserInformation.ApiUserName, ["sifre"] = UserInformation.ApiPassword, ["firma"] = entegrator == "DP" ? UserInformation.FirmaKodu : "" });
            // Overwrites any earlier session for this integrator; a reply without "session" stores
            // a null token.
            oturumlar[entegrator] = new KeyValuePair<string, string>(Kimlik(entegrator), (string)cevap["session"]);
        }

        public static JObject Cagir(string entegrator, string yol, JObject istek)
        {
            // Logs in when no session is cached for this integrator or the cached one was made
            // with different credentials.
            if (!oturumlar.TryGetValue(entegrator, out KeyValuePair<string, string> oturum) || oturum.Key != Kimlik(entegrator))
            {
                Login(entegrator);
                oturum = oturumlar[entegrator];
            }
            // The token is written into the caller's own request object, so the istek passed in is
            // modified.
            istek["session"] = oturum.Value;
            return Gonder(yol, istek);
        }

        /// <summary>
        /// A list as the Fatura screen reads it; VergiNo, Unvan and Mail are the other party's.
        /// </summary>
        public static FormParameters Liste(string entegrator, string tur, string yon, DateTime bas, DateTime bit, string vkn, string belgeNo, bool arsiv, string durum)
        {
            FormParameters sonuc = new FormParameters();
            try
            {
                // Dates are sent as yyyy-MM-dd with invariant digits, whatever the PC's culture.
                JObject cevap = Cagir(entegrator, "liste", new JObject
                {
                    ["tur"] = tur, ["yon"] = yon, ["bas"] = bas.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    ["bit"] = bit.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), ["vkn"] = vkn, ["belgeNo"] = belgeNo,
                    ["arsiv"] = arsiv, ["durum"] = durum
                });
                DataTable dt = new DataTable();
                // Column order must match the dt.Rows.Add arguments below: four strings, then
                // Tarih, then Tutar, then four more strings. FaturaNo holds belgeNo for despatch
                // lists too.
                foreach (string kolon in new[] { "FaturaNo", "ETTN", "VergiNo", "Unvan" })
                    dt.Columns.Add(kolon, typeof(string));
                dt.Columns.Add("Tarih", typeof(DateTime));
                dt.Columns.Add("Tutar", typeof(decimal));
                foreach (string kolon in new[] { "Status", "Durum", "Mail", "Xml" })
                    dt.Columns.Add(kolon, typeof(string));
                // Tarih must be exactly yyyy-MM-dd and tutar a string with '.' as the decimal
                // separator. Any other form throws, as does a missing "belgeler", and the caller
                // then gets only ifHaveError with no GetDataTable at all.
                foreach (JObject b in cevap["belgeler"])
                    dt.Rows.Add((string)b["belgeNo"], (string)b["ettn"], (string)b["vkn"], (string)b["unvan"],
                        DateTime.ParseExact((string)b["tarih"], "yyyy-MM-dd", CultureInfo.InvariantCulture),
                        decimal.Parse((string)b["tutar"], CultureInfo.InvariantCulture),
                        (string)b["status"], (string)b["durum"], (string)b["mail"], (string)b["xml"]);
                sonuc.GetDataTable = dt;
            }
            catch (Exception ex)
            {
                // The caller receives a new Exception that carries only the message text.
                sonuc.ifHaveError = new Exception(ex.Message);
            }
            return sonuc;
        }

        /// <summary>
        /// Sends a UBL document; on success sendInvoiceEnter is basariMesaji, else the error text.
        /// </summary>
        public static FormParameters BelgeGonder(string entegrator, string tur, string xml, string gondericiMail, string aliciMail, string basariMesaji)
        {
            FormParameters sonuc = new FormParameters();
            try
            {
                JObject cevap = Cagir(entegrator, "gonder", new JObject { ["tur"] = tur, ["xml"] = xml, ["gondericiMail"] = gondericiMail, ["aliciMail"] = aliciMail });
                sonuc.BelgeNo = (string)cevap["belgeNo"];
                sonuc.ETTN = (string)cevap["ettn"];
                // If tarih does not parse, the catch below reports the send as failed even though
                // BelgeNo and ETTN are already filled.
                sonuc.BelgeTarihi = DateTime.ParseExact((string)cevap["tarih"], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                sonuc.sendInvoiceEnter = basariMesaji;
            }
            catch (Exception ex)
            {
                sonuc.ifHaveError = new Exception(ex.Message);
                // On failure the error text also serves as the status message for that document.
                sonuc.sendInvoiceEnter = ex.Message;
            }
            return sonuc;
        }
    }
}
