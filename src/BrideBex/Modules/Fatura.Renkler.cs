/*
 * Holds two shared lookup tables that turn status text into display colours for the Fatura
 * control. Each hex string is parsed into a Color once, when the class is first used, and every
 * instance reads the same tables.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BrideBex.Modules
{
    public partial class Fatura : UserControl
    {
        #region Renk sözlüğü
        /// <summary>
        /// Keys join an operation and a state with " - ". Several keys share a colour: all three
        /// in-progress SEND states give #00cc44. Lookups are exact and case-sensitive, so the
        /// indexer throws KeyNotFoundException on any unlisted key, while TryGetValue does not.
        /// </summary>
        private static readonly Dictionary<string, System.Drawing.Color> durumRenkleri = new Dictionary<string, System.Drawing.Color>
        {
            { "ACCEPT - SUCCEED", ColorTranslator.FromHtml("#269900") },
            { "RECEIVE - WAIT_SYSTEM_RESPONSE", ColorTranslator.FromHtml("#ffff00") },
            { "RECEIVE - SUCCEED", ColorTranslator.FromHtml("#009933") },
            { "RECEIVE - WAIT_APPLICATION_RESPONSE", ColorTranslator.FromHtml("#ff9900") },
            { "SEND - PROCESSING", ColorTranslator.FromHtml("#00cc44") },
            { "SEND - WAIT_GIB_RESPONSE", ColorTranslator.FromHtml("#00cc44") },
            { "SEND - WAIT_SYSTEM_RESPONSE", ColorTranslator.FromHtml("#00cc44") },
            { "SEND - SUCCEED", ColorTranslator.FromHtml("#00802b") },
            { "SEND - FAILED", ColorTranslator.FromHtml("#ff3333") },
            { "REJECT - PROCESSING", ColorTranslator.FromHtml("#ff1a1a") },
            { "REJECT - WAIT_GIB_RESPONSE", ColorTranslator.FromHtml("#ff1a1a") },
            { "REJECT - WAIT_SYSTEM_RESPONSE", ColorTranslator.FromHtml("#ff1a1a") },
            { "REJECT - SUCCEED", ColorTranslator.FromHtml("#ff0000") },
            { "REJECT - FAILED", ColorTranslator.FromHtml("#ff0000") },
            { "UNKNOWN - UNKNOWN", ColorTranslator.FromHtml("#cccccc") }
        };

        /// <summary>
        /// Keys contain the Turkish dotted capital İ. Because matching is ordinal, a key spelled
        /// with a plain I, such as "SENKRONIZE EDILDI", finds no entry.
        /// </summary>
        private static readonly Dictionary<string, System.Drawing.Color> erpDurumuRenkleri = new Dictionary<string, System.Drawing.Color>
        {
            { "SENKRONİZE EDİLDİ", ColorTranslator.FromHtml("#00802b") },
            { "SENKRONİZE EDİLMEDİ", ColorTranslator.FromHtml("#ff3333") },
            { "AKTARILDI", ColorTranslator.FromHtml("#2E86C1") }
        };
        #endregion
    }
}
