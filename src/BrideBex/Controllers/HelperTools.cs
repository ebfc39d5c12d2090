/*
 * Turns a draft row of the Fatura table into an e-document and then into UBL-TR 2.1 objects.
 * BelgeOku reads the draft, its Cariler customer, the single Firma row and its StokHareketleri
 * lines. It then gives the document a number, either the one already stored or the next value of
 * the series counter for that year. CreateInvoice and CreateDespatch add the fields that depend on
 * the type. FaturaKontrol is run before CreateInvoiceUBL or CreateDespatchUBL builds the object to
 * send. Every database call reuses the caller's SqlCommand: it clears the parameters and resets
 * CommandType and CommandText each time, so nothing set on the command before the call survives
 * it.
 */
using BrideBex.Enums;
using BrideBex.Models;
using hm.common.Ubltr;
using hm.common.Ubltr.DespatchAdvice21;
using hm.common.Ubltr.Invoice21;
using IDUtils.Hata;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace BrideBex.Controllers
{
    /// <summary>
    /// E-Dönüşüm belge işlemleri: GİB sayaçları, taslaktan fatura / irsaliye okuma, kontrol ve UBL-TR.
    /// </summary>
    public static class HelperTools
    {
        #region Sayaç
        /// <summary>
        /// GİB sayaçları. Tumu için [0] sayaç tablosudur (Ayarlar'ın gridi); bir tip için o tipin serileri.
        /// </summary>
        public static object[] SayacGetir(SqlCommand Sorgu, SayacTipi Sayac, string Yil)
        {
            // The table is created outside the try, so a failed query still returns something. For
            // Tumu that is an empty table, and for a single type it is an empty array, because the
            // empty table has no Seri column.
            DataTable dtSayac = new DataTable();
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.StoredProcedure;
                Sorgu.CommandText = "p_GibFaturaSayaciGetir";
                // Tumu sends an empty string. Any other type sends its enum name with every "E"
                // turned into "E-", so EFatura becomes "E-Fatura" and EArşiv becomes "E-Arşiv".
                Sorgu.Parameters.AddWithValue("@SayacTipi", Sayac == SayacTipi.Tumu ? "" : Sayac.ToString().Replace("E", "E-"));
                // A blank year is sent as DBNull instead of an empty string.
                Sorgu.Parameters.AddWithValue("@Yil", string.IsNullOrEmpty(Yil) ? (object)DBNull.Value : Yil);
                new SqlDataAdapter(Sorgu).Fill(dtSayac);
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the caller gets the empty result
                // described above.
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), "HelperTools", MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
            if (Sayac == SayacTipi.Tumu) return new object[] { dtSayac };
            // Only distinct series strings are returned, as plain objects, so the caller can pass
            // the array straight to a combo box's AddRange.
            return dtSayac.Columns.Contains("Seri") ? dtSayac.Rows.Cast<DataRow>().Select(r => (object)Convert.ToString(r["Seri"])).Distinct().ToArray() : new object[0];
        }

        /// <summary>Serinin o yıla ait sayacı (sıradaki numara ve XSLT) ya da null.</summary>
        private static DataRow SayacBul(SqlCommand Sorgu, string Seri, int Yil)
        {
            // The year is sent as text, in the same form that SayacGetir uses for @Yil.
            DataTable dt = Tablo(Sorgu, "select * from GibFaturaSayaci where Seri=@Seri and Yil=@Yil", "@Seri", Seri, "@Yil", Yil.ToString());
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }
        #endregion

        #region Okuma
        /// <summary>
        /// prm holds name/value pairs in turn, so its length must be even. A null value is sent as
        /// DBNull. The command is switched to Text, which overwrites any stored-procedure setup
        /// left from an earlier call.
        /// </summary>
        private static DataTable Tablo(SqlCommand Sorgu, string sql, params object[] prm)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = sql;
            for (int i = 0; i < prm.Length; i += 2)
                Sorgu.Parameters.AddWithValue((string)prm[i], prm[i + 1] ?? DBNull.Value);
            DataTable dt = new DataTable();
            new SqlDataAdapter(Sorgu).Fill(dt);
            return dt;
        }

        /// <summary>Satırda bulunan ilk dolu sütunun metni.</summary>
        private static string S(DataRow r, params string[] sutunlar)
        {
            // A null row gives "", which lets BelgeOku read a missing customer, company or draft
            // row without checking for null first.
            if (r == null) return "";
            foreach (string s in sutunlar)
                if (r.Table.Columns.Contains(s) && Convert.ToString(r[s]).Trim() != "") return Convert.ToString(r[s]).Trim();
            return "";
        }

        /// <summary>Satırda bulunan ilk sıfırdan farklı sayı.</summary>
        private static decimal D(DataRow r, params string[] sutunlar)
        {
            // Unlike S, this method has no null-row check. Zero counts as missing, so D(r,
            // "IndirimliTutar", "Tutar") falls back to Tutar when the discounted amount is 0. Text
            // that is not numeric throws in Convert.ToDecimal.
            foreach (string s in sutunlar)
                if (r.Table.Columns.Contains(s) && Convert.ToString(r[s]).Trim() != "" && Convert.ToDecimal(r[s]) != 0) return Convert.ToDecimal(r[s]);
            return 0;
        }

        /// <summary>Taslak belgeyi, kalemlerini, alıcıyı, firmayı ve serinin sayacını okur; numarayı verir.</summary>
        private static T BelgeOku<T>(SqlCommand Sorgu, int FaturaID, string Seri, out DataRow fat) where T : EBelge, new()
        {
            // If no Fatura row exists, the method returns the bare object with fat set to null.
            // Callers still work because S treats a null row as blank.
            T b = new T { FaturaID = FaturaID };
            DataTable dtFat = Tablo(Sorgu, "select * from Fatura where FaturaID=@FaturaID", "@FaturaID", FaturaID);
            fat = dtFat.Rows.Count > 0 ? dtFat.Rows[0] : null;
            if (fat == null) return b;
            if (fat["FaturaTarihi"] != DBNull.Value) b.Tarih = Convert.ToDateTime(fat["FaturaTarihi"]);
            b.Aciklama = S(fat, "Aciklama1");
            string doviz = S(fat, "DovizVarsayilanID").ToUpper();
            // A blank, "TL" or "TRL" currency is sent as "TRY". Any other code passes through
            // upper-cased.
            b.ParaBirimi = doviz == "" || doviz == "TL" || doviz == "TRL" ? "TRY" : doviz;

            // fat["CariID"] is passed as it is. A DBNull is not null, so it reaches SQL unchanged
            // and simply matches no customer.
            DataTable dtCari = Tablo(Sorgu, "select * from Cariler where CariID=@CariID", "@CariID", fat["CariID"]);
            DataRow cari = dtCari.Rows.Count > 0 ? dtCari.Rows[0] : null;
            // Each party field prefers the customer record and falls back to the copy stored on
            // the draft. The GİB mailbox is the opposite: the draft's GibPostaKutusu comes first,
            // then the customer's MailKutusu.
            b.Alici = new Taraf
            {
                VergiNo = S(cari, "VergiNumarasi", "TCKimlikNo") != "" ? S(cari, "VergiNumarasi", "TCKimlikNo") : S(fat, "CariVergiNumarasi"),
                Unvan = S(cari, "CariIsim") != "" ? S(cari, "CariIsim") : S(fat, "CariIsim"),
                VergiDairesi = S(cari, "VergiDairesi") != "" ? S(cari, "VergiDairesi") : S(fat, "CariVergiDairesi"),
                Adres = S(cari, "Adres") != "" ? S(cari, "Adres") : S(fat, "CariAdres"),
                Ilce = S(cari, "Ilce") != "" ? S(cari, "Ilce") : S(fat, "CariIlce"),
                Il = S(cari, "Il") != "" ? S(cari, "Il") : S(fat, "CariIl"),
                Ulke = S(cari, "Ulke") != "" ? S(cari, "Ulke") : S(fat, "CariUlke"),
                Telefon = S(cari, "Telefon1", "CepTelefonu"),
                EPosta = S(cari, "Mail"),
                Mail = S(fat, "GibPostaKutusu") != "" ? S(fat, "GibPostaKutusu") : S(cari, "MailKutusu")
            };

            // Only the first Firma row is used as the sender. With no row, every sender field is
            // "", which FaturaKontrol then reports.
            DataTable dtFirma = Tablo(Sorgu, "select * from Firma");
            DataRow firma = dtFirma.Rows.Count > 0 ? dtFirma.Rows[0] : null;
            b.Gonderici = new Taraf
            {
                VergiNo = S(firma, "VergiNo"),
                Unvan = S(firma, "Unvan"),
                VergiDairesi = S(firma, "VergiDairesi"),
                Adres = S(firma, "Adres"),
                Ilce = S(firma, "Ilce"),
                Il = S(firma, "Il"),
                Ulke = S(firma, "Ulke"),
                Telefon = S(firma, "Telefon1"),
                EPosta = S(firma, "Mail"),
                Mail = S(firma, "GibPostaKutusu", "Mail")
            };

            // Deleted lines are skipped and the rest are ordered by Sira. Each line's own Sira is
            // replaced by a running count from 1, so gaps such as 1, 3, 4 become 1, 2, 3.
            DataTable dtKalem = Tablo(Sorgu, "select * from StokHareketleri where UstID=@UstID and Silindi=0 order by Sira", "@UstID", FaturaID);
            foreach (DataRow r in dtKalem.Rows)
            {
                decimal miktar = D(r, "Miktar"), tutar = D(r, "IndirimliTutar", "Tutar");
                // Tutar and KdvTutari are rounded to 2 places and Fiyat to 4. Dividing by the long
                // 1 literal drops trailing zeros from the decimal's scale, so 5.000 becomes 5 and
                // 12.5000 becomes 12.5 in the XML.
                b.Kalemler.Add(new BelgeKalemi
                {
                    Sira = b.Kalemler.Count + 1,
                    StokKod = S(r, "StokKod", "StokID"),
                    StokIsim = S(r, "StokIsim"),
                    Miktar = miktar / 1.000000000000000000000000000000000m,
                    Birim = S(r, "Birim"),
                    Tutar = Math.Round(tutar, 2),
                    Fiyat = Math.Round(D(r, "KdvsizBirimFiyat", "Fiyat"), 4) / 1.000000000000000000000000000000000m,
                    Kdv = D(r, "Kdv"),
                    KdvTutari = Math.Round(D(r, "KdvTutari"), 2)
                });
            }

            // Numara: taslağın GibFaturaNo'su, yoksa serinin o yılki sayacındaki sıradaki numara.
            string GibNo = S(fat, "GibFaturaNo");
            // With no series given, the first three characters of an existing GIB number are taken
            // as the series.
            if (string.IsNullOrEmpty(Seri) && GibNo.Length >= 3) Seri = GibNo.Substring(0, 3);
            b.Seri = Seri ?? "";
            // The counter is looked up by series and by the year of the document date. A draft
            // with no FaturaTarihi keeps the default DateTime, year 1, so no counter is found.
            DataRow sayac = b.Seri != "" ? SayacBul(Sorgu, b.Seri, b.Tarih.Year) : null;
            if (sayac != null)
            {
                b.XSLT = S(sayac, "XSLT");
                b.XSLTAdi = S(sayac, "XSLTDosyaAdi");
            }
            string no = GibNo;
            if (no == "" && sayac != null)
            {
                // Only the digits of the counter's FaturaNo are kept, and at most the last nine of
                // them. For example, "7" gives sira 7 and the number "ABC" + yyyy + "000000007",
                // which is 3 + 4 + 9 = 16 characters, the length FaturaKontrol checks. A blank or
                // zero counter gives 1.
                string deger = new string(S(sayac, "FaturaNo").Where(char.IsDigit).ToArray());
                if (deger.Length > 9) deger = deger.Substring(deger.Length - 9);
                long sira = Math.Max(1, deger == "" ? 1 : Convert.ToInt64(deger));
                // Upper-casing uses the tr-TR culture, so a lower-case "i" in the series becomes
                // "İ".
                no = b.Seri.ToUpper(new System.Globalization.CultureInfo("tr-TR")) + b.Tarih.Year.ToString("0000") + sira.ToString("000000000");
            }
            // The subtype decides which number fields are set. The ERP's own FaturaNo is kept
            // apart from the GIB number.
            if (b is Models.Fatura f) { f.FaturaNo = no; f.ErpFaturaNo = S(fat, "FaturaNo"); }
            if (b is Irsaliye i) { i.BelgeNo = no; i.ErpBelgeNo = S(fat, "FaturaNo"); }
            return b;
        }

        /// <summary>
        /// CreateInvoice picks the scenario from the draft's type columns. GibBelgeTipi is
        /// upper-cased with tr-TR, so "e-Arşiv" becomes "E-ARŞİV" and matches "ARŞİV". GibBelgeTuru
        /// is upper-cased invariantly and has "İ" replaced by "I", so "Ticari" matches "TICARI".
        /// Archive and internet-sales types win over the commercial check. FaturaTipi is set only
        /// when GibBelge is non-blank; otherwise it keeps the model's default.
        /// </summary>
        public static Models.Fatura CreateInvoice(SqlCommand Sorgu, int FaturaID, string Seri)
        {
            Models.Fatura f = BelgeOku<Models.Fatura>(Sorgu, FaturaID, Seri, out DataRow fat);
            f.BelgeTipi = S(fat, "GibBelgeTipi").ToUpper(new System.Globalization.CultureInfo("tr-TR"));
            string tur = S(fat, "GibBelgeTuru").ToUpperInvariant().Replace("İ", "I");
            f.Senaryo = f.BelgeTipi.Contains("ARŞİV") || f.BelgeTipi.Contains("İNTERNET") ? "EARSIVFATURA" : tur.Contains("TICARI") ? "TICARIFATURA" : "TEMELFATURA";
            if (S(fat, "GibBelge") != "") f.FaturaTipi = S(fat, "GibBelge").ToUpperInvariant();
            return f;
        }

        /// <summary>
        /// The envelope party copies only the receiver's tax number, name and mailbox. The send
        /// code uses its Mail as the envelope recipient.
        /// </summary>
        public static Irsaliye CreateDespatch(SqlCommand Sorgu, int FaturaID, string Seri)
        {
            Irsaliye irsaliye = BelgeOku<Irsaliye>(Sorgu, FaturaID, Seri, out DataRow fat);
            irsaliye.Zarf = new Taraf { VergiNo = irsaliye.Alici.VergiNo, Unvan = irsaliye.Alici.Unvan, Mail = irsaliye.Alici.Mail };
            return irsaliye;
        }
        #endregion

        #region Kontrol
        /// <summary>Gönderilebilecek belge için "", değilse eksiklerin açıklaması.</summary>
        public static string FaturaKontrol(Models.Fatura f, SqlCommand Sorgu)
        {
            // The result is "" when the document passes. Otherwise it starts with a newline and
            // has one problem per line, which the send report adds straight after its heading.
            List<string> hatalar = new List<string>();
            if (f == null || f.Alici == null) return "\nFatura bulunamadı.";
            // A receiver id must be 10 digits long (VKN) or 11 digits long (TCKN). Only the length
            // is tested.
            if (f.Alici.VergiNo.Length != 10 && f.Alici.VergiNo.Length != 11) hatalar.Add("Alıcının VKN/TCKN bilgisi eksik ya da hatalı.");
            if (f.Gonderici.VergiNo == "") hatalar.Add("Firmanın VKN bilgisi bulunamadı.");
            if (f.Kalemler.Count == 0) hatalar.Add("Faturada kalem yok.");
            // Sixteen characters is the length BelgeOku builds from series, year and 9-digit
            // sequence. The XSLT is checked only when numbering worked, so a missing counter
            // yields one message, not two.
            if (f.FaturaNo.Length != 16) hatalar.Add("Belge numarası verilemedi: '" + f.Seri + "' serisinin " + f.Tarih.Year + " yılı sayacı bulunamadı.");
            else if (f.XSLT == "") hatalar.Add("'" + f.Seri + "' serisinin sayacında XSLT şablonu yok.");
            return hatalar.Count == 0 ? "" : "\n" + string.Join("\n", hatalar);
        }
        #endregion

        #region UBL
        /// <summary>
        /// Tx returns null for empty text so that optional UBL elements are left out. Tutar always
        /// rounds amounts to 2 places.
        /// </summary>
        private static IdentifierType Id(string v, string sema = null) => new IdentifierType { Value = v, schemeID = sema };
        private static TextType Tx(string v) => string.IsNullOrEmpty(v) ? null : new TextType { Value = v };
        private static AmountType Tutar(decimal v, string pb) => new AmountType { Value = Math.Round(v, 2), currencyID = pb };

        /// <summary>Birimlerin UBL kodları (UN/ECE Rec 20); listede olmayan birim C62 (adet) sayılır.</summary>
        public static readonly Dictionary<string, string> Birimler = new Dictionary<string, string>
        {
            { "ADET", "C62" }, { "KG", "KGM" }, { "GR", "GRM" }, { "LT", "LTR" }, { "M", "MTR" }, { "M2", "MTK" },
            { "M3", "MTQ" }, { "SAAT", "HUR" }, { "KOLİ", "CT" }, { "PAKET", "PA" }, { "DÜZİNE", "DZN" }
        };

        public static string BirimKodu(string birim)
        {
            // The key is trimmed and upper-cased with tr-TR so that input such as "koli" becomes
            // "KOLİ" and matches the dotted keys. A null or unknown unit gives C62.
            return Birimler.TryGetValue((birim ?? "").Trim().ToUpper(new System.Globalization.CultureInfo("tr-TR")), out string kod) ? kod : "C62";
        }

        private static PartyType Parti(Taraf t)
        {
            // The length of the id alone decides the scheme: 11 characters means TCKN, anything
            // else VKN. Only TCKN parties get a Person block.
            bool tckn = t.VergiNo.Length == 11;
            // For a person, the last word of the title is the family name and the rest is the
            // first name. "A B C" gives "A B" and "C". A single word gives that word and an empty
            // family name.
            string[] ad = t.Unvan.Split(' ');
            return new PartyType
            {
                PartyIdentification = new[] { new PartyIdentificationType { ID = Id(t.VergiNo, tckn ? "TCKN" : "VKN") } },
                PartyName = new PartyNameType { Name = new TextType { Value = t.Unvan } },
                PostalAddress = new AddressType
                {
                    StreetName = Tx(t.Adres),
                    CitySubdivisionName = new TextType { Value = t.Ilce },
                    CityName = new TextType { Value = t.Il },
                    Country = new CountryType { Name = new TextType { Value = t.Ulke == "" ? "Türkiye" : t.Ulke } }
                },
                PartyTaxScheme = new PartyTaxSchemeType { TaxScheme = new TaxSchemeType { Name = new TextType { Value = t.VergiDairesi } } },
                Contact = new ContactType { Telephone = Tx(t.Telefon), ElectronicMail = Tx(t.EPosta) },
                Person = tckn ? new PersonType { FirstName = new TextType { Value = string.Join(" ", ad.Take(Math.Max(1, ad.Length - 1))) }, FamilyName = new TextType { Value = ad.Length > 1 ? ad.Last() : "" } } : null
            };
        }

        /// <summary>Sayacın XSLT'si, belgeye DocumentType "XSLT" olan ek belge olarak.</summary>
        private static DocumentReferenceType Xslt(EBelge b) => new DocumentReferenceType
        {
            ID = Id(b.ETTN),
            IssueDate = new DateType { Value = b.Tarih.Date },
            DocumentType = new TextType { Value = "XSLT" },
            Attachment = new AttachmentType
            {
                EmbeddedDocumentBinaryObject = new BinaryObjectType
                {
                    characterSetCode = "UTF-8",
                    encodingCode = "Base64",
                    filename = b.XSLTAdi == "" ? b.Seri + ".xslt" : b.XSLTAdi,
                    mimeCode = "application/xml",
                    Value = Encoding.UTF8.GetBytes(b.XSLT ?? "")
                }
            }
        };

        /// <summary>
        /// Builds one KDV subtotal. Both amounts go through Tutar and are rounded to 2 places,
        /// while the percent is written as stored.
        /// </summary>
        private static TaxSubtotalType KdvAlt(decimal matrah, decimal kdvTutari, decimal oran, string pb) => new TaxSubtotalType
        {
            TaxableAmount = Tutar(matrah, pb),
            TaxAmount = Tutar(kdvTutari, pb),
            Percent = new NumericType { Value = oran },
            TaxCategory = new TaxCategoryType { TaxScheme = new TaxSchemeType { Name = new TextType { Value = "KDV" }, TaxTypeCode = new CodeType { Value = "0015" } } }
        };

        public static InvoiceType CreateInvoiceUBL(Models.Fatura f)
        {
            string pb = f.ParaBirimi;
            decimal matrah = f.Kalemler.Sum(k => k.Tutar), kdv = f.Kalemler.Sum(k => k.KdvTutari);
            return new InvoiceType
            {
                UBLVersionID = Id("2.1"),
                CustomizationID = Id("TR1.2"),
                ProfileID = Id(f.Senaryo),
                ID = Id(f.FaturaNo),
                CopyIndicator = new IndicatorType { Value = false },
                UUID = Id(f.ETTN),
                IssueDate = new DateType { Value = f.Tarih.Date },
                IssueTime = new TimeType { Value = DateTime.Now.ToString("HH:mm:ss") },
                InvoiceTypeCode = new CodeType { Value = f.FaturaTipi },
                Note = f.Aciklama == "" ? null : new[] { new TextType { Value = f.Aciklama } },
                DocumentCurrencyCode = new CodeType { Value = pb },
                LineCountNumeric = new NumericType { Value = f.Kalemler.Count },
                AdditionalDocumentReference = new[] { Xslt(f) },
                AccountingSupplierParty = new SupplierPartyType { Party = Parti(f.Gonderici) },
                AccountingCustomerParty = new CustomerPartyType { Party = Parti(f.Alici) },
                TaxTotal = new[]
                {
                    new TaxTotalType
                    {
                        // The total tax comes from the same rounded line values as the subtotals,
                        // so it always equals their sum.
                        TaxAmount = Tutar(kdv, pb),
                        TaxSubtotal = f.Kalemler.GroupBy(k => k.Kdv).Select(g => KdvAlt(g.Sum(k => k.Tutar), g.Sum(k => k.KdvTutari), g.Key, pb)).ToArray()
                    }
                },
                LegalMonetaryTotal = new MonetaryTotalType
                {
                    LineExtensionAmount = Tutar(matrah, pb),
                    TaxExclusiveAmount = Tutar(matrah, pb),
                    TaxInclusiveAmount = Tutar(matrah + kdv, pb),
                    AllowanceTotalAmount = Tutar(0, pb),
                    PayableAmount = Tutar(matrah + kdv, pb)
                },
                InvoiceLine = f.Kalemler.Select(k => new InvoiceLineType
                {
                    ID = Id(k.Sira.ToString()),
                    InvoicedQuantity = new QuantityType { Value = k.Miktar, unitCode = BirimKodu(k.Birim) },
                    LineExtensionAmount = Tutar(k.Tutar, pb),
                    TaxTotal = new TaxTotalType { TaxAmount = Tutar(k.KdvTutari, pb), TaxSubtotal = new[] { KdvAlt(k.Tutar, k.KdvTutari, k.Kdv, pb) } },
                    Item = new ItemType { Name = new TextType { Value = k.StokIsim }, SellersItemIdentification = k.StokKod == "" ? null : new ItemIdentificationType { ID = Id(k.StokKod) } },
                    Price = new PriceType { PriceAmount = new AmountType { Value = k.Fiyat, currencyID = pb } }
                }).ToArray()
            };
        }

        /// <summary>
        /// A despatch carries no amounts or currency. Profile and type code are fixed, and the
        /// shipment date is the document date. The delivery address is built by a second Parti call
        /// on the receiver. Each line's order reference reuses the line's own number.
        /// </summary>
        public static DespatchAdviceType CreateDespatchUBL(Irsaliye irsaliye)
        {
            return new DespatchAdviceType
            {
                UBLVersionID = Id("2.1"),
                CustomizationID = Id("TR1.2.1"),
                ProfileID = Id("TEMELIRSALIYE"),
                ID = Id(irsaliye.BelgeNo),
                CopyIndicator = new IndicatorType { Value = false },
                UUID = Id(irsaliye.ETTN),
                IssueDate = new DateType { Value = irsaliye.Tarih.Date },
                IssueTime = new TimeType { Value = DateTime.Now.ToString("HH:mm:ss") },
                DespatchAdviceTypeCode = new CodeType { Value = "SEVK" },
                Note = irsaliye.Aciklama == "" ? null : new[] { new TextType { Value = irsaliye.Aciklama } },
                LineCountNumeric = new NumericType { Value = irsaliye.Kalemler.Count },
                AdditionalDocumentReference = new[] { Xslt(irsaliye) },
                DespatchSupplierParty = new SupplierPartyType { Party = Parti(irsaliye.Gonderici) },
                DeliveryCustomerParty = new CustomerPartyType { Party = Parti(irsaliye.Alici) },
                Shipment = new ShipmentType
                {
                    ID = Id("1"),
                    Delivery = new DeliveryType
                    {
                        DeliveryAddress = Parti(irsaliye.Alici).PostalAddress,
                        Despatch = new DespatchType { ActualDespatchDate = new DateType { Value = irsaliye.Tarih.Date }, ActualDespatchTime = new TimeType { Value = DateTime.Now.ToString("HH:mm:ss") } }
                    }
                },
                DespatchLine = irsaliye.Kalemler.Select(k => new DespatchLineType
                {
                    ID = Id(k.Sira.ToString()),
                    DeliveredQuantity = new QuantityType { Value = k.Miktar, unitCode = BirimKodu(k.Birim) },
                    OrderLineReference = new OrderLineReferenceType { LineID = Id(k.Sira.ToString()) },
                    Item = new ItemType { Name = new TextType { Value = k.StokIsim }, SellersItemIdentification = k.StokKod == "" ? null : new ItemIdentificationType { ID = Id(k.StokKod) } }
                }).ToArray()
            };
        }
        #endregion
    }
}
