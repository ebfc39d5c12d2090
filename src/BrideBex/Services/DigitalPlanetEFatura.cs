using BrideBex.Entities;
using BrideBex.Enums;
using System;

namespace BrideBex.Services
{
    /// <summary>
    /// Digital Planet e-invoice lists, with the API user and firm code in UserInformation. Each
    /// call opens its own session, as nothing renews a Digital Planet session.
    /// </summary>
    public static class DigitalPlanetEFatura
    {
        /// <summary>GidenFatura lists the outgoing invoices, GelenFatura the incoming ones.</summary>
        public static FormParameters GetInvoice(FaturaTur faturaTur, DateTime bas, DateTime bit)
        {
            try
            {
                EntegratorIstemci.Login("DP");
            }
            catch (Exception ex)
            {
                return new FormParameters { ifHaveError = new Exception(ex.Message) };
            }
            return EntegratorIstemci.Liste("DP", "FATURA", faturaTur == FaturaTur.GidenFatura ? "OUT" : "IN", bas, bit, "", "", false, null);
        }
    }
}
