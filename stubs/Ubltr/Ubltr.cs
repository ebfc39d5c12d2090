// Stand-in for hm.common.Ubltr: UBL-TR 2.1 Invoice and DespatchAdvice classes with only the members
// the program reads and sets, written and read by XmlSerializer in the UBL 2.1 namespaces.
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace hm.common.Ubltr
{
    public static class Ns
    {
        public const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        public const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        public const string Ext = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2";
        public const string Invoice = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        public const string DespatchAdvice = "urn:oasis:names:specification:ubl:schema:xsd:DespatchAdvice-2";
    }

    /// <summary>Serialize / DeserializeF shared by the document classes.</summary>
    public abstract class UblBelge<T> where T : UblBelge<T>
    {
        static XmlSerializer serializer;
        static XmlSerializer Serializer => serializer ?? (serializer = new XmlSerializer(typeof(T)));

        public string Serialize()
        {
            var ns = new XmlSerializerNamespaces();
            ns.Add("cac", Ns.Cac);
            ns.Add("cbc", Ns.Cbc);
            ns.Add("ext", Ns.Ext);
            using (var ms = new MemoryStream())
            {
                using (var w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
                    Serializer.Serialize(w, this, ns);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static T DeserializeF(string xml)
        {
            using (var sr = new StringReader(xml.Trim().TrimStart('\uFEFF')))
                return (T)Serializer.Deserialize(sr);
        }
    }

    // cbc: basic components (text content with their attributes)
    public class TextType { [XmlText] public string Value { get; set; } }
    public class CodeType { [XmlAttribute] public string listAgencyName { get; set; } [XmlText] public string Value { get; set; } }
    public class IdentifierType { [XmlAttribute] public string schemeID { get; set; } [XmlText] public string Value { get; set; } }
    public class AmountType { [XmlAttribute] public string currencyID { get; set; } [XmlText] public decimal Value { get; set; } }
    public class QuantityType { [XmlAttribute] public string unitCode { get; set; } [XmlText] public decimal Value { get; set; } }
    public class NumericType { [XmlText] public decimal Value { get; set; } }
    public class IndicatorType { [XmlText] public bool Value { get; set; } }
    public class DateType { [XmlText(DataType = "date")] public DateTime Value { get; set; } }
    public class TimeType { [XmlText] public string Value { get; set; } }
    public class BinaryObjectType
    {
        [XmlAttribute] public string characterSetCode { get; set; }
        [XmlAttribute] public string encodingCode { get; set; }
        [XmlAttribute] public string filename { get; set; }
        [XmlAttribute] public string mimeCode { get; set; }
        [XmlText(DataType = "base64Binary")] public byte[] Value { get; set; }
    }

    // cac: aggregate components
    [XmlType(Namespace = Ns.Cac)]
    public class DocumentReferenceType
    {
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType ID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public DateType IssueDate { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public TextType DocumentType { get; set; }
        public AttachmentType Attachment { get; set; }
    }
    [XmlType(Namespace = Ns.Cac)]
    public class AttachmentType { [XmlElement(Namespace = Ns.Cbc)] public BinaryObjectType EmbeddedDocumentBinaryObject { get; set; } }

    [XmlType(Namespace = Ns.Cac)]
    public class SupplierPartyType { public PartyType Party { get; set; } }
    [XmlType(Namespace = Ns.Cac)]
    public class CustomerPartyType { public PartyType Party { get; set; } }

    [XmlType(Namespace = Ns.Cac)]
    public class PartyType
    {
        [XmlElement(Namespace = Ns.Cbc)] public TextType WebsiteURI { get; set; }
        [XmlElement("PartyIdentification")] public PartyIdentificationType[] PartyIdentification { get; set; }
        public PartyNameType PartyName { get; set; }
        public AddressType PostalAddress { get; set; }
        public PartyTaxSchemeType PartyTaxScheme { get; set; }
        public ContactType Contact { get; set; }
        public PersonType Person { get; set; }
    }
    [XmlType(Namespace = Ns.Cac)]
    public class PartyIdentificationType { [XmlElement(Namespace = Ns.Cbc)] public IdentifierType ID { get; set; } }
    [XmlType(Namespace = Ns.Cac)]
    public class PartyNameType { [XmlElement(Namespace = Ns.Cbc)] public TextType Name { get; set; } }
    [XmlType(Namespace = Ns.Cac)]
    public class AddressType
    {
        [XmlElement(Namespace = Ns.Cbc)] public TextType StreetName { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public TextType CitySubdivisionName { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public TextType CityName { get; set; }
        public CountryType Country { get; set; }
    }
    [XmlType(Namespace = Ns.Cac)]
    public class CountryType { [XmlElement(Namespace = Ns.Cbc)] public TextType Name { get; set; } }
    [XmlType(Namespace = Ns.Cac)]
    public class PartyTaxSchemeType { public TaxSchemeType TaxScheme { get; set; } }
    [XmlType(Namespace = Ns.Cac)]
    public class TaxSchemeType
    {
        [XmlElement(Namespace = Ns.Cbc)] public TextType Name { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public CodeType TaxTypeCode { get; set; }
    }
    [XmlType(Namespace = Ns.Cac)]
    public class ContactType
    {
        [XmlElement(Namespace = Ns.Cbc)] public TextType Telephone { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public TextType ElectronicMail { get; set; }
    }
    [XmlType(Namespace = Ns.Cac)]
    public class PersonType
    {
        [XmlElement(Namespace = Ns.Cbc)] public TextType FirstName { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public TextType FamilyName { get; set; }
    }

    [XmlType(Namespace = Ns.Cac)]
    public class TaxTotalType
    {
        [XmlElement(Namespace = Ns.Cbc)] public AmountType TaxAmount { get; set; }
        [XmlElement("TaxSubtotal")] public TaxSubtotalType[] TaxSubtotal { get; set; }
    }
    [XmlType(Namespace = Ns.Cac)]
    public class TaxSubtotalType
    {
        [XmlElement(Namespace = Ns.Cbc)] public AmountType TaxableAmount { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public AmountType TaxAmount { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public NumericType Percent { get; set; }
        public TaxCategoryType TaxCategory { get; set; }
    }
    [XmlType(Namespace = Ns.Cac)]
    public class TaxCategoryType { public TaxSchemeType TaxScheme { get; set; } }

    [XmlType(Namespace = Ns.Cac)]
    public class MonetaryTotalType
    {
        [XmlElement(Namespace = Ns.Cbc)] public AmountType LineExtensionAmount { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public AmountType TaxExclusiveAmount { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public AmountType TaxInclusiveAmount { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public AmountType AllowanceTotalAmount { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public AmountType PayableAmount { get; set; }
    }

    [XmlType(Namespace = Ns.Cac)]
    public class ItemType
    {
        [XmlElement(Namespace = Ns.Cbc)] public TextType Name { get; set; }
        public ItemIdentificationType SellersItemIdentification { get; set; }
    }
    [XmlType(Namespace = Ns.Cac)]
    public class ItemIdentificationType { [XmlElement(Namespace = Ns.Cbc)] public IdentifierType ID { get; set; } }
    [XmlType(Namespace = Ns.Cac)]
    public class PriceType { [XmlElement(Namespace = Ns.Cbc)] public AmountType PriceAmount { get; set; } }
}

namespace hm.common.Ubltr.Invoice21
{
    [XmlRoot("Invoice", Namespace = Ns.Invoice)]
    [XmlType(Namespace = Ns.Invoice)]
    public class InvoiceType : UblBelge<InvoiceType>
    {
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType UBLVersionID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType CustomizationID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType ProfileID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType ID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public IndicatorType CopyIndicator { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType UUID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public DateType IssueDate { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public TimeType IssueTime { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public CodeType InvoiceTypeCode { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc)] public TextType[] Note { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public CodeType DocumentCurrencyCode { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public NumericType LineCountNumeric { get; set; }
        [XmlElement("AdditionalDocumentReference", Namespace = Ns.Cac)] public DocumentReferenceType[] AdditionalDocumentReference { get; set; }
        [XmlElement(Namespace = Ns.Cac)] public SupplierPartyType AccountingSupplierParty { get; set; }
        [XmlElement(Namespace = Ns.Cac)] public CustomerPartyType AccountingCustomerParty { get; set; }
        [XmlElement("TaxTotal", Namespace = Ns.Cac)] public TaxTotalType[] TaxTotal { get; set; }
        [XmlElement(Namespace = Ns.Cac)] public MonetaryTotalType LegalMonetaryTotal { get; set; }
        [XmlElement("InvoiceLine", Namespace = Ns.Cac)] public InvoiceLineType[] InvoiceLine { get; set; }
    }

    [XmlType(Namespace = Ns.Cac)]
    public class InvoiceLineType
    {
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType ID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public QuantityType InvoicedQuantity { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public AmountType LineExtensionAmount { get; set; }
        public TaxTotalType TaxTotal { get; set; }
        public ItemType Item { get; set; }
        public PriceType Price { get; set; }
    }
}

namespace hm.common.Ubltr.DespatchAdvice21
{
    [XmlRoot("DespatchAdvice", Namespace = Ns.DespatchAdvice)]
    [XmlType(Namespace = Ns.DespatchAdvice)]
    public class DespatchAdviceType : UblBelge<DespatchAdviceType>
    {
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType UBLVersionID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType CustomizationID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType ProfileID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType ID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public IndicatorType CopyIndicator { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType UUID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public DateType IssueDate { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public TimeType IssueTime { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public CodeType DespatchAdviceTypeCode { get; set; }
        [XmlElement("Note", Namespace = Ns.Cbc)] public TextType[] Note { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public NumericType LineCountNumeric { get; set; }
        [XmlElement("AdditionalDocumentReference", Namespace = Ns.Cac)] public DocumentReferenceType[] AdditionalDocumentReference { get; set; }
        [XmlElement(Namespace = Ns.Cac)] public SupplierPartyType DespatchSupplierParty { get; set; }
        [XmlElement(Namespace = Ns.Cac)] public CustomerPartyType DeliveryCustomerParty { get; set; }
        [XmlElement(Namespace = Ns.Cac)] public ShipmentType Shipment { get; set; }
        [XmlElement("DespatchLine", Namespace = Ns.Cac)] public DespatchLineType[] DespatchLine { get; set; }
    }

    [XmlType(Namespace = Ns.Cac)]
    public class ShipmentType
    {
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType ID { get; set; }
        public DeliveryType Delivery { get; set; }
    }
    [XmlType(Namespace = Ns.Cac)]
    public class DeliveryType
    {
        public AddressType DeliveryAddress { get; set; }
        public DespatchType Despatch { get; set; }
    }
    [XmlType(Namespace = Ns.Cac)]
    public class DespatchType
    {
        [XmlElement(Namespace = Ns.Cbc)] public DateType ActualDespatchDate { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public TimeType ActualDespatchTime { get; set; }
    }
    [XmlType(Namespace = Ns.Cac)]
    public class DespatchLineType
    {
        [XmlElement(Namespace = Ns.Cbc)] public IdentifierType ID { get; set; }
        [XmlElement(Namespace = Ns.Cbc)] public QuantityType DeliveredQuantity { get; set; }
        public OrderLineReferenceType OrderLineReference { get; set; }
        public ItemType Item { get; set; }
    }
    [XmlType(Namespace = Ns.Cac)]
    public class OrderLineReferenceType { [XmlElement(Namespace = Ns.Cbc)] public IdentifierType LineID { get; set; } }
}
