/*
 * Exercises the invoice and despatch services end to end. Each test sends a fresh document as the
 * sending user, then switches the static UserInformation credentials to the side it checks and
 * reads that side's list. It finds the row by the number the integrator gave the document. Every
 * service call reads that shared static user, so each step must set the user before calling. The
 * list window runs from yesterday to tomorrow, so a document issued today falls inside it.
 */
using BrideBex.Entities;
using BrideBex.Enums;
using BrideBex.Services;
using hm.common.Ubltr;
using hm.common.Ubltr.DespatchAdvice21;
using hm.common.Ubltr.Invoice21;
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Xml;
using Xunit;

namespace BrideBex.Tests
{
    /// <summary>
    /// BrideBex.Services against the integrator stand-in at EntegratorUrl: "demo" (VKN 1234567890)
    /// sends to "tedarik" (VKN 9876543210). Documents go out with no number, so the integrator
    /// numbers each one anew on every run.
    /// </summary>
    public class EntegratorTests
    {
        /// <summary>
        /// Tax numbers of the two parties. They identify the parties in documents and serve as the
        /// counterparty filter in list queries.
        /// </summary>
        const string Biz = "1234567890", Tedarikci = "9876543210";
        readonly EdmEFatura service = new EdmEFatura();
        /// <summary>
        /// Computed when the instance is built; xUnit builds one instance per test, so each test
        /// gets its own window.
        /// </summary>
        readonly DateTime bas = DateTime.Today.AddDays(-1), bit = DateTime.Today.AddDays(1);

        /// <summary>
        /// Writes static state read by every service call, so the user in effect is whoever was set
        /// last. The password is the user name itself.
        /// </summary>
        static void Kullanici(string ad)
        {
            UserInformation.ApiUserName = ad;
            UserInformation.ApiPassword = ad;
            UserInformation.FirmaKodu = "DEMO";
        }

        /// <summary>
        /// Builds a party identified only by a VKN-scheme identifier plus a name, which is all
        /// these documents carry.
        /// </summary>
        static PartyType Taraf(string vkn, string unvan) => new PartyType
        {
            PartyIdentification = new[] { new PartyIdentificationType { ID = new IdentifierType { schemeID = "VKN", Value = vkn } } },
            PartyName = new PartyNameType { Name = new TextType { Value = unvan } }
        };

        /// <summary>Sends an invoice from "demo" to "tedarik" and answers its number.</summary>
        string FaturaGonder(string profil)
        {
            // Sends as the company, so after this call the static user is "demo" until a test
            // changes it.
            Kullanici("demo");
            // The empty ID is what makes the integrator assign the number; the upper-case GUID
            // gives each run a distinct UUID.
            FormParameters cevap = service.InvoiceSend(new InvoiceType
            {
                ProfileID = new IdentifierType { Value = profil },
                ID = new IdentifierType { Value = "" },
                UUID = new IdentifierType { Value = Guid.NewGuid().ToString().ToUpper() },
                IssueDate = new DateType { Value = DateTime.Today },
                AccountingSupplierParty = new SupplierPartyType { Party = Taraf(Biz, "Demo Ticaret A.Ş.") },
                AccountingCustomerParty = new CustomerPartyType { Party = Taraf(Tedarikci, "Tedarik Sanayi Ltd. Şti.") },
                LegalMonetaryTotal = new MonetaryTotalType { PayableAmount = new AmountType { currencyID = "TRY", Value = 118.5m } }
            }, "urn:mail:defaultgb@demo", "urn:mail:defaultpk@tedarik");
            // A null ifHaveError is how FormParameters reports success.
            Assert.Null(cevap.ifHaveError);
            Assert.Equal("Fatura Gönderildi", cevap.sendInvoiceEnter);
            // The assigned number is expected to be 16 characters long.
            Assert.Equal(16, cevap.BelgeNo.Length);
            return cevap.BelgeNo;
        }

        /// <summary>
        /// Asserts the listing call succeeded, then returns the first row whose FaturaNo equals no,
        /// or null when none matches. Callers use ?[] on the result, so a document missing from a
        /// list reads as null rather than throwing.
        /// </summary>
        static DataRow Satir(FormParameters liste, string no)
        {
            Assert.Null(liste.ifHaveError);
            return liste.GetDataTable.Rows.Cast<DataRow>().FirstOrDefault(r => (string)r["FaturaNo"] == no);
        }

        string Durum(string kullanici, string yon, string no, bool arsiv = false, string durum = null)
        {
            Kullanici(kullanici);
            // Narrows the list to the one number with no counterparty filter, and passes arsiv and
            // durum through unchanged. Null comes back when the number is not in that list.
            return Satir(service.GetInvoiceListNew(yon, bas, bit, "", no, arsiv, durum), no)?["Status"] as string;
        }

        [Fact]
        public void InvoiceSend_GidenVeGelenListede()
        {
            string no = FaturaGonder("TICARIFATURA");
            Kullanici("demo");
            // Here the outgoing list is filtered by the counterparty's tax number instead of by
            // document number.
            DataRow giden = Satir(service.GetInvoiceListNew("OUT", bas, bit, Tedarikci, "", false, ""), no);
            Assert.Equal("SEND - SUCCEED", giden["Status"]);
            Assert.Equal(118.5m, giden["Tutar"]);
            Assert.Contains(no, (string)giden["Xml"]);
            Kullanici("tedarik");
            // The receiver sees a TICARIFATURA waiting for an accept or reject reply, so that
            // status is the filter.
            DataRow gelen = Satir(service.GetInvoiceListNew("IN", bas, bit, Biz, "", false, "RECEIVE - WAIT_APPLICATION_RESPONSE"), no);
            Assert.Equal("Demo Ticaret A.Ş.", gelen["Unvan"]);
            Assert.Equal("urn:mail:defaultgb@demo", gelen["Mail"]);
        }

        [Fact]
        public void Kabul_IkiTaraftaKabulEdildi()
        {
            string no = FaturaGonder("TICARIFATURA");
            Kullanici("tedarik");
            // The reply must be sent as the receiver, so the user is switched first.
            service.SendInvoiceResponseWithServerSign_KABUL(no);
            Assert.Equal("ACCEPT - SUCCEED", Durum("tedarik", "IN", no, durum: "ACCEPT - SUCCEED"));
            // The acceptance shows on the sender's outgoing row as well.
            Assert.Equal("ACCEPT - SUCCEED", Durum("demo", "OUT", no));
        }

        [Fact]
        public void Red_SebebiyleReddedildi()
        {
            string no = FaturaGonder("TICARIFATURA");
            Kullanici("tedarik");
            service.SendInvoiceResponseWithServerSign_RED(no, "Fiyat hatalı");
            Assert.Equal("REJECT - SUCCEED", Durum("tedarik", "IN", no));
            Kullanici("demo");
            DataRow giden = Satir(service.GetInvoiceListNew("OUT", bas, bit, "", no, false, "REJECT - SUCCEED"), no);
            // The reject reason reaches the sender through the Durum column.
            Assert.Contains("Fiyat hatalı", (string)giden["Durum"]);
        }

        [Fact]
        public void Arsivle_ArsivListesineGecer()
        {
            string no = FaturaGonder("TEMELFATURA");
            // Still running as "demo", the user left set by FaturaGonder.
            service.Arsivle(no);
            // Null here means the row has left the normal outgoing list.
            Assert.Null(Durum("demo", "OUT", no));
            Assert.Equal("SEND - SUCCEED", Durum("demo", "OUT", no, arsiv: true));
            // Archiving changes only the sender's own listing; the receiver's row is untouched.
            Assert.Equal("RECEIVE - SUCCEED", Durum("tedarik", "IN", no));
        }

        [Fact]
        public void ArsivdenAl_ListeyeDoner()
        {
            string no = FaturaGonder("TEMELFATURA");
            service.Arsivle(no);
            service.ArsivdenAl(no);
            Assert.Equal("SEND - SUCCEED", Durum("demo", "OUT", no));
            Assert.Null(Durum("demo", "OUT", no, arsiv: true));
        }

        [Fact]
        public void InvoiceCancel_EArsivIptalEdilir()
        {
            string no = FaturaGonder("EARSIVFATURA");
            // The first cancel reports 1 and a repeat on the same number reports 0.
            Assert.Equal(1, service.InvoiceCancel(no));
            Assert.Equal(0, service.InvoiceCancel(no));
            Assert.Equal("CANCELLED - SUCCEED", Durum("demo", "OUT", no, durum: "CANCELLED - SUCCEED"));
        }

        [Fact]
        public void Current_Login_BitenOturumuYeniler()
        {
            string no = FaturaGonder("TEMELFATURA");
            XmlDocument ayar = new XmlDocument();
            ayar.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            // Reads the integrator address from the running configuration file, falling back to
            // the local default when the key is absent.
            string adres = ayar.SelectSingleNode("//appSettings/add[@key='EntegratorUrl']/@value")?.Value ?? "http://127.0.0.1:8090/";
            // Ends demo's session on the integrator side so the next service call meets an expired
            // session.
            new WebClient().UploadString(adres.TrimEnd('/') + "/test/expire", "{\"kullanici\":\"demo\"}");

            FormParameters liste = service.GetInvoiceListNew("OUT", bas, bit, "", no, false, null);
            // The expired session surfaces as an error on the call rather than as an empty list.
            Assert.Equal("Aktif Session bulunamadi", liste.ifHaveError?.Message);
            // Logging in again restores access; the following lookup then succeeds.
            Assert.True(service.Current_Login().loginEnter);
            Assert.Equal("SEND - SUCCEED", Durum("demo", "OUT", no));
        }

        [Fact]
        public void DespatchSend_GidenVeGelenIrsaliyede()
        {
            Kullanici("demo");
            // The despatch service is called statically, unlike the invoice service instance.
            FormParameters cevap = EdmEIrsaliye.DespatchSend(new DespatchAdviceType
            {
                ProfileID = new IdentifierType { Value = "TEMELIRSALIYE" },
                ID = new IdentifierType { Value = "" },
                UUID = new IdentifierType { Value = Guid.NewGuid().ToString().ToUpper() },
                IssueDate = new DateType { Value = DateTime.Today },
                DespatchSupplierParty = new SupplierPartyType { Party = Taraf(Biz, "Demo Ticaret A.Ş.") },
                DeliveryCustomerParty = new CustomerPartyType { Party = Taraf(Tedarikci, "Tedarik Sanayi Ltd. Şti.") }
            }, "urn:mail:defaultgb@demo", "urn:mail:defaultpk@tedarik");
            Assert.Equal("İrsaliye Gönderildi", cevap.sendInvoiceEnter);
            // The number assigned by the integrator is used straight from the send reply.
            Assert.Equal("SEND - SUCCEED", Satir(EdmEIrsaliye.GetDespatchList("OUT", bas, bit, "", "", false, null), cevap.BelgeNo)?["Status"]);
            Kullanici("tedarik");
            Assert.Equal("RECEIVE - SUCCEED", Satir(EdmEIrsaliye.GetDespatchList("IN", bas, bit, Biz, "", false, null), cevap.BelgeNo)?["Status"]);
        }

        [Fact]
        public void DigitalPlanet_GetInvoice_GelenVeGiden()
        {
            string no = FaturaGonder("TICARIFATURA");
            Kullanici("demo");
            // The invoice list here is chosen by FaturaTur and is not narrowed by number, so Satir
            // searches all of today's rows.
            Assert.Equal("SEND - SUCCEED", Satir(DigitalPlanetEFatura.GetInvoice(FaturaTur.GidenFatura, bas, bit), no)?["Status"]);
            Kullanici("tedarik");
            // On an incoming invoice, VergiNo holds the sender's tax number.
            Assert.Equal(Biz, Satir(DigitalPlanetEFatura.GetInvoice(FaturaTur.GelenFatura, bas, bit), no)?["VergiNo"]);
        }
    }
}
