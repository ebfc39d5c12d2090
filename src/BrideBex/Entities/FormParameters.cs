using System;
using System.Data;

namespace BrideBex.Entities
{
    /// <summary>
    /// What an integrator call answers: a list, an error, or the outcome of a login or a send.
    /// </summary>
    public class FormParameters
    {
        public DataTable GetDataTable { get; set; }
        public Exception ifHaveError { get; set; }
        public string ifHaveErrorCode { get; set; } = "";
        public bool loginEnter { get; set; }
        public string sendInvoiceEnter { get; set; } = "";
        public string BelgeNo { get; set; } = "";
        public string ETTN { get; set; } = "";
        public DateTime BelgeTarihi { get; set; }
    }
}
