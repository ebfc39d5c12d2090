/*
 * Shows an incoming UBL e-invoice and imports it into the ERP as a purchase invoice. The
 * constructor parses the XML and calls Goster. Goster finds the supplier's account by tax number,
 * fills the line table (matching stock codes through StokKodu) and enables saving only when an
 * account was found. Kaydet checks that the invoice was not imported before, passes the lines and
 * a header row from FaturaBilgisi to SelveNia.FaturaKaydet, then stamps the new record with the
 * e-invoice number and ETTN. Every database step reuses the shared Sorgu and resets it first.
 */
using BRIRODOR;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using hm.common.Ubltr.Invoice21;
using IDUtils;
using IDUtils.Genel;
using IDUtils.Hata;
using MineTra.Fatura;
using MineTra.Genel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BrideBex.Views
{
    /// <summary>
    /// Gelen e-faturayı ERP'ye alış faturası olarak aktarır: tedarikçi, vergi numarası aynı olan caridir.
    /// </summary>
    public class EFaturaIceAktar : UserControl
    {
        SqlConnection Baglanti;
        SqlCommand Sorgu;
        SirketBilgileri Sirket;
        Yetki Yetki;
        string Mail;
        InvoiceType EFatura;
        /// <summary>
        /// Goster fills these and Kaydet reads them. CariID stays -1 when no account matches, and
        /// that value blocks saving.
        /// </summary>
        string VergiNo = "", FaturaNo = "", ETTN = "", CariIsim = "";
        int CariID = -1;
        /// <summary>
        /// The line rows built by Goster, handed unchanged to FaturaKalemDetayHesapla and
        /// FaturaKaydet.
        /// </summary>
        DataTable kalemler;

        LabelControl lblTedarikci, lblFatura, lblToplam;
        GridControl grKalemler;
        GridView gvKalemler;
        SimpleButton btnKaydet;

        public EFaturaIceAktar(SqlConnection baglanti, SqlCommand sorgu, SirketBilgileri sirket, Yetki yetki, string xml, string mail)
        {
            Baglanti = baglanti;
            Sorgu = sorgu;
            Sirket = sirket;
            Yetki = yetki;
            Mail = mail;
            InitializeComponent();
            try
            {
                EFatura = InvoiceType.DeserializeF(xml);
                Goster();
            }
            catch (Exception ex)
            {
                // Any failure while reading, including a database error inside Goster, leaves the
                // save button disabled and shows the reason in the invoice label.
                btnKaydet.Enabled = false;
                lblFatura.Text = "E-Fatura okunamadı: " + ex.Message;
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Builds the layout in code. Controls added later dock first, so lblTedarikci sits at the
        /// very top, lblFatura below it, the button panel at the bottom, and the grid fills the
        /// rest. The grid is read-only and shows ten of the kalemler columns, and the button calls
        /// Kaydet without using its bool result.
        /// </summary>
        private void InitializeComponent()
        {
            lblTedarikci = new LabelControl { Dock = DockStyle.Top, Padding = new Padding(6) };
            lblFatura = new LabelControl { Dock = DockStyle.Top, Padding = new Padding(6) };
            lblToplam = new LabelControl { Dock = DockStyle.Fill, Padding = new Padding(6) };
            btnKaydet = new SimpleButton { Text = "Kaydet", Dock = DockStyle.Right, Width = 120 };
            btnKaydet.Click += (s, e) => Kaydet();
            grKalemler = new GridControl { Dock = DockStyle.Fill };
            gvKalemler = new GridView();
            grKalemler.MainView = gvKalemler;
            grKalemler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvKalemler });
            gvKalemler.GridControl = grKalemler;
            gvKalemler.OptionsBehavior.Editable = false;
            gvKalemler.OptionsView.ShowGroupPanel = false;
            string[][] sutunlar =
            {
                new[] { "Sira", "Sıra" }, new[] { "StokKod", "Stok Kodu" }, new[] { "StokIsim", "Stok İsmi" }, new[] { "Miktar", "Miktar" },
                new[] { "Birim", "Birim" }, new[] { "Fiyat", "Fiyat" }, new[] { "Iskonto1", "İskonto %" }, new[] { "Kdv", "KDV %" },
                new[] { "IndirimliTutar", "Tutar" }, new[] { "KdvTutari", "KDV Tutarı" }
            };
            gvKalemler.Columns.AddRange(sutunlar.Select((c, i) => new GridColumn { FieldName = c[0], Caption = c[1], Name = "col" + c[0], Visible = true, VisibleIndex = i }).ToArray());
            Panel alt = new Panel { Dock = DockStyle.Bottom, Height = 44 };
            alt.Controls.Add(lblToplam);
            alt.Controls.Add(btnKaydet);
            Controls.Add(grKalemler);
            Controls.Add(alt);
            Controls.Add(lblFatura);
            Controls.Add(lblTedarikci);
            Name = "EFaturaIceAktar";
            Size = new System.Drawing.Size(900, 500);
        }

        /// <summary>XML'deki tedarikçi, numara, tarih, kalemler ve toplamlar; tedarikçinin carisi.</summary>
        private void Goster()
        {
            var tedarikci = EFatura.AccountingSupplierParty?.Party;
            // Prefers an identification tagged VKN or TCKN, otherwise takes the first of any
            // scheme; having none at all gives an empty VergiNo.
            var kimlik = tedarikci?.PartyIdentification?.FirstOrDefault(p => p.ID?.schemeID == "VKN" || p.ID?.schemeID == "TCKN") ?? tedarikci?.PartyIdentification?.FirstOrDefault();
            VergiNo = kimlik?.ID?.Value?.Trim() ?? "";
            FaturaNo = EFatura.ID?.Value ?? "";
            ETTN = EFatura.UUID?.Value ?? "";
            // Falls back to the person's first and family names when there is no party name; if
            // both are missing, the result is a single space.
            string unvan = tedarikci?.PartyName?.Name?.Value ?? (tedarikci?.Person?.FirstName?.Value + " " + tedarikci?.Person?.FamilyName?.Value);

            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            // Deleted accounts are skipped, and when several accounts share the number the lowest
            // CariID wins.
            Sorgu.CommandText = "select top(1) CariID, CariKod, CariIsim from Cariler where Silindi=0 and (VergiNumarasi=@VergiNo or TCKimlikNo=@VergiNo) order by CariID";
            Sorgu.Parameters.AddWithValue("@VergiNo", VergiNo);
            // The query always runs, but an empty VergiNo never accepts a match, so an invoice
            // without a tax number leaves CariID at -1.
            using (SqlDataReader dr = Sorgu.ExecuteReader())
                if (VergiNo != "" && dr.Read())
                {
                    CariID = Convert.ToInt32(dr["CariID"]);
                    CariIsim = dr["CariKod"] + " - " + dr["CariIsim"];
                }

            lblTedarikci.Text = "Tedarikçi: " + unvan + "   VKN/TCKN: " + VergiNo + "\n" +
                (CariID == -1 ? "Bu vergi numarasına ait cari bulunamadı. Aktarım yapılamaz!" : "Cari: " + CariIsim);
            lblFatura.Text = "Fatura No: " + FaturaNo + "   Tarih: " + EFatura.IssueDate?.Value.ToString("dd.MM.yyyy") + "   ETTN: " + ETTN;

            kalemler = KalemTablosu();
            // A missing InvoiceLine array leaves the table empty.
            foreach (var satir in EFatura.InvoiceLine ?? new InvoiceLineType[0])
            {
                DataRow r = kalemler.NewRow();
                string isim = satir.Item?.Name?.Value ?? "", kod = satir.Item?.SellersItemIdentification?.ID?.Value ?? "";
                decimal miktar = satir.InvoicedQuantity?.Value ?? 0, fiyat = satir.Price?.PriceAmount?.Value ?? 0, tutar = satir.LineExtensionAmount?.Value ?? 0;
                var kdv = satir.TaxTotal?.TaxSubtotal?.FirstOrDefault();
                // Lines are numbered from 1 in file order, because Rows.Count counts only the rows
                // already added.
                r["Sira"] = kalemler.Rows.Count + 1;
                // StokKod is empty when no stock matches; the seller's own code is kept in Barkod
                // either way.
                r["StokKod"] = StokKodu(kod, isim);
                r["StokIsim"] = isim;
                r["Barkod"] = kod;
                r["Miktar"] = miktar;
                // Looks up the UBL unit code among the Birimler values and takes that entry's key
                // as the ERP unit. When nothing matches, the default pair's null Key falls back to
                // "ADET".
                r["Birim"] = Controllers.HelperTools.Birimler.FirstOrDefault(b => b.Value == satir.InvoicedQuantity?.unitCode).Key ?? "ADET";
                r["TemelBirim"] = r["Birim"];
                r["Fiyat"] = fiyat;
                // Uses the first tax subtotal's percent when present. Otherwise the rate is
                // derived from line tax over line amount: tax 18 on an amount of 100 gives 18.00,
                // and a zero amount gives 0.
                r["Kdv"] = kdv?.Percent != null ? kdv.Percent.Value : tutar == 0 ? 0 : Math.Round((satir.TaxTotal?.TaxAmount?.Value ?? 0) / tutar * 100, 2);
                // The discount is the gap between quantity × price and the line amount. For
                // example, 10 × 5 = 50 with an amount of 45 gives (1 − 45/50) × 100 = 10. Gaps
                // smaller than 0.005 are ignored.
                if (miktar * fiyat > 0 && tutar < miktar * fiyat - 0.005m) r["Iskonto1"] = Math.Round((1 - tutar / (miktar * fiyat)) * 100, 6);
                kalemler.Rows.Add(r);
            }
            // Called once over the whole table, after every row exists and before the grid binds
            // to it.
            SelveNia.FaturaKalemDetayHesapla(kalemler, new GenelParametre(), Sorgu);
            grKalemler.DataSource = kalemler;

            var toplam = EFatura.LegalMonetaryTotal;
            // KDV is summed over all invoice-level TaxTotal entries, while a missing monetary
            // total prints as empty text rather than 0.
            lblToplam.Text = "Mal Hizmet Toplamı: " + toplam?.LineExtensionAmount?.Value.ToString("N2") + "   KDV: " + (EFatura.TaxTotal?.Sum(t => t.TaxAmount?.Value ?? 0) ?? 0).ToString("N2") +
                "   Ödenecek Tutar: " + toplam?.PayableAmount?.Value.ToString("N2") + " " + EFatura.DocumentCurrencyCode?.Value;
            btnKaydet.Enabled = CariID != -1;
        }

        /// <summary>Kalemin stok kodu: satıcının kodu ya da ismi ERP'deki bir stokla eşleşirse o stok, yoksa boş.</summary>
        private string StokKodu(string kod, string isim)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            // A seller code matches either StokKod or Barkod, but only when it is non-empty. The
            // name condition always applies, so an empty name matches stocks whose StokIsim is
            // empty. With no row, Convert.ToString turns the null result into "".
            Sorgu.CommandText = "select top(1) StokKod from Stoklar where Silindi=0 and ((@StokKod<>'' and (StokKod=@StokKod or Barkod=@StokKod)) or StokIsim=@StokIsim)";
            Sorgu.Parameters.AddWithValue("@StokKod", kod);
            Sorgu.Parameters.AddWithValue("@StokIsim", isim);
            return Convert.ToString(Sorgu.ExecuteScalar());
        }

        /// <summary>SelveNia.FaturaKaydet'in okuduğu kalem sütunları.</summary>
        private static DataTable KalemTablosu()
        {
            DataTable dt = new DataTable("kalemler");
            // Every column gets a default, so a row from NewRow holds no DBNull in any field that
            // Goster leaves unset.
            foreach (string s in "StokKod StokIsim Barkod Birim TemelBirim KdvDahil DepoID DovizKod Aciklama1 Aciklama2 Aciklama3 Aciklama4 Aciklama5 Aciklama6 Seri BaglantiID BaglantiBelgeNo GrupKodu1ID".Split(' '))
                dt.Columns.Add(s, typeof(string)).DefaultValue = "";
            foreach (string s in ("Miktar Fiyat Kdv Iskonto1 Iskonto2 Iskonto3 Iskonto4 Iskonto5 Iskonto6 IskontoTutar1 IskontoTutar2 IskontoTutar3 IskontoTutar4 IskontoTutar5 IskontoTutar6 " +
                "TemelMiktar Tutar DovizFiyat DovizTutar Kur KdvliBirimFiyat KdvliTutar IndirimliTutar IndirimTutari KdvTutari Otv OtvliBirimFiyat OtvliTutar OtvTutari " +
                "KdvliIndirimliTutar KdvsizBirimfiyat KdvsizIndirimliBirimFiyat OzgulKutle").Split(' '))
                dt.Columns.Add(s, typeof(decimal)).DefaultValue = 0m;
            foreach (string s in "Sira Vade TevkifatPay TevkifatPayda".Split(' '))
                dt.Columns.Add(s, typeof(int)).DefaultValue = 0;
            // Lines default to prices excluding VAT, in TL, with series "H".
            dt.Columns["KdvDahil"].DefaultValue = "Hariç";
            dt.Columns["DovizKod"].DefaultValue = "TL";
            dt.Columns["Seri"].DefaultValue = "H";
            return dt;
        }

        /// <summary>SelveNia.FaturaKaydet'in okuduğu fatura bilgileri.</summary>
        private static DataRow FaturaBilgisi(int CariID)
        {
            // A one-row table whose column defaults carry the header: the given CariID, FaturaID
            // -1, TeslimCariID -1, no bottom discount, TL at rate 1, and every posting flag false.
            DataTable dt = new DataTable("bilgi");
            foreach (string s in "CariHareketineIslensin StokHareketineIslensin CariDovizHareketineIsle Dovizli EBelge".Split(' '))
                dt.Columns.Add(s, typeof(bool)).DefaultValue = false;
            foreach (string s in "TeslimCariIsim TeslimCariAdres TeslimCariIlce TeslimCariIl TeslimCariUlke TeslimCariTelefon TeslimCariCepTelefonu DovizKod DovizVarsayilanID".Split(' '))
                dt.Columns.Add(s, typeof(string)).DefaultValue = "";
            dt.Columns.Add("CariID", typeof(int)).DefaultValue = CariID;
            dt.Columns.Add("FaturaID", typeof(int)).DefaultValue = -1;
            dt.Columns.Add("TeslimCariID", typeof(int)).DefaultValue = -1;
            dt.Columns.Add("AltIskontoToplam", typeof(decimal)).DefaultValue = 0m;
            dt.Columns.Add("DovizVarsayilanKur", typeof(decimal)).DefaultValue = 1m;
            dt.Columns["DovizKod"].DefaultValue = "TL";
            DataRow bilgi = dt.NewRow();
            // The row is attached to its table before it is returned, so the caller gets it with
            // all defaults applied.
            dt.Rows.Add(bilgi);
            return bilgi;
        }

        /// <summary>
        /// Faturayı alış faturası olarak kaydeder (stok, cari ve KDV hareketleriyle) ve GİB numarası ile
        /// ETTN'sini işler. Aktarıldıysa true.
        /// </summary>
        public bool Kaydet()
        {
            try
            {
                // Checked again here because Kaydet is public and can run without going through
                // the button.
                if (CariID == -1)
                {
                    new FrmTamam("Faturayı Kesen Firmanın Vergi Numarasına (" + VergiNo + ") Ait Cari Bulunamadı.\nAktarım Yapılamaz!!!").ShowDialog();
                    return false;
                }
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.StoredProcedure;
                Sorgu.CommandText = "p_EDonusum_FaturaAktarimKontrol";
                Sorgu.Parameters.AddWithValue("@FaturaNo", FaturaNo);
                Sorgu.Parameters.AddWithValue("@ETTN", ETTN);
                // The procedure's first value is read as a bool; no row at all counts as not yet
                // imported, and true stops a second import.
                if (Convert.ToBoolean(Sorgu.ExecuteScalar()))
                {
                    new FrmTamam("ERP'ye Aktarım Yapılmış.\nTekrar Aktarım Yapamazsınız!!!").ShowDialog();
                    return false;
                }
                // Saved as a purchase through FatIslem.Alis, with the e-invoice number and ETTN
                // passed as the first two text arguments.
                if (!SelveNia.FaturaKaydet(Sorgu, Sirket, Baglanti, new GenelParametre(), kalemler, FaturaBilgisi(CariID), FatIslem.Alis, "E-Fatura: " + FaturaNo, "ETTN: " + ETTN, "", "", "", ""))
                {
                    new FrmTamam("Fatura Kayıt Edilemedi!!!").ShowDialog();
                    return false;
                }
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                // FaturaKaydet yeni faturanın kimliğini vermez: bu carinin GİB numarası işlenmemiş son alış faturasıdır.
                Sorgu.CommandText = "update Fatura set GibBelgeNo=@GibBelgeNo, ETTN=@ETTN where FaturaID=(select max(FaturaID) from Fatura where Silindi=0 and FaturaTuru='AF' and CariID=@CariID and (GibBelgeNo is null or GibBelgeNo=''))";
                Sorgu.Parameters.AddWithValue("@GibBelgeNo", FaturaNo);
                Sorgu.Parameters.AddWithValue("@ETTN", ETTN);
                Sorgu.Parameters.AddWithValue("@CariID", CariID);
                // If this update throws, the catch returns false even though FaturaKaydet has
                // already saved the invoice.
                Sorgu.ExecuteNonQuery();
                // Disabling the button blocks a second save from this screen; the procedure check
                // above covers every other route.
                btnKaydet.Enabled = false;
                new FrmTamam("E-Fatura ERP'ye Alış Faturası Olarak Aktarıldı...").ShowDialog();
                return true;
            }
            catch (Exception ex)
            {
                // Every exception, including database errors, is logged and returns false without
                // showing any dialog.
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
                return false;
            }
        }
    }
}
