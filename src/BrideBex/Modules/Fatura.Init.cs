/*
 * Builds and configures the invoice list screen for one FaturaTur value. InitializeComponent
 * creates the filter editors, two grids that share one area, the action buttons, a PDF viewer and
 * a toolbar. The constructor then stores the shared connection, command, company and permission
 * objects, sets the date range, and applies per-type visibility. For draft invoices it loads the
 * group-code pickers, then restores the user's saved grid layout and applies visibility again.
 * GrupKoduGetir reuses the single SqlCommand held in Sorgu, so every query made through it
 * overwrites the command text, type and parameters left by the previous one.
 */
using BrideBex.Enums;
using BrideBex.Services;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using IDUtils.Genel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace BrideBex.Modules
{
    partial class Fatura
    {
        SqlConnection Baglanti;
        /// <summary>
        /// One command object shared by every query on this screen and by GridAyari; callers reset
        /// its text, type and parameters before each use.
        /// </summary>
        SqlCommand Sorgu;
        SirketBilgileri Sirket;
        Yetki Yetki;
        FaturaTur faturaTur;
        EdmEFatura service;
        string xmlDosyasi = "";

        public Fatura(SqlConnection baglanti, SqlCommand sorgu, SirketBilgileri sirket, Yetki yetki, FaturaTur faturaTur)
        {
            InitializeComponent();
            Baglanti = baglanti;
            Sorgu = sorgu;
            Sirket = sirket;
            Yetki = yetki;
            this.faturaTur = faturaTur;
            service = new EdmEFatura();
            // Varsayılan aralık: ayın ilk günü .. bugün.
            txtBaslangicTarihi.EditValue = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            txtBitisTarihi.EditValue = DateTime.Today;
            EkranDuzenle();
            // Draft types use gvTaslak and the rest use gvFatura, so this flag picks which grid's
            // saved layout is loaded below.
            bool taslak = faturaTur == FaturaTur.FaturaTaslak || faturaTur == FaturaTur.İrsaliyeTaslak;
            // Only FaturaTaslak fills the group-code pickers, which matches EkranDuzenle showing
            // lyGrupKodu1 and lyGrupKodu2 for that type alone.
            if (faturaTur == FaturaTur.FaturaTaslak)
            {
                txtGrupKodu1.Properties.DataSource = GrupKoduGetir("FaturaGrupKodu1");
                txtGrupKodu2.Properties.DataSource = GrupKoduGetir("FaturaGrupKodu2");
            }
            // The layout key combines this control's ToString, the FaturaTur name and the user's
            // ID, so each list type keeps its own saved design per user.
            GridAyari.GridAyarYukle(taslak ? gvTaslak : gvFatura, layoutControl1, this.ToString(), faturaTur.ToString(), Sorgu, Sirket.KullaniciID);
            // Kayıtlı tasarım bu listeye ait olmayan alanları geri açmasın.
            EkranDuzenle();
        }

        /// <summary>
        /// Yalnız bu FaturaTur'un kullandığı filtreleri, grid'i ve düğmeleri gösterir; görünen
        /// düğmeleri yan yana dizer.
        /// </summary>
        void EkranDuzenle()
        {
            // The sets overlap: GidenIptaller is both giden and iptaller, so it gets Senkronize Et
            // and the ERP column but no status filter and no İptal Et button.
            FaturaTur[] taslaklar = { FaturaTur.FaturaTaslak, FaturaTur.İrsaliyeTaslak };
            FaturaTur[] gelen = { FaturaTur.GelenFatura, FaturaTur.GelenArsiv };
            FaturaTur[] giden = { FaturaTur.GidenFatura, FaturaTur.GidenArsiv, FaturaTur.GidenIptaller };
            FaturaTur[] arsivler = { FaturaTur.GelenArsiv, FaturaTur.GidenArsiv };
            FaturaTur[] iptaller = { FaturaTur.GelenIptaller, FaturaTur.GidenIptaller, FaturaTur.GidenIrsaliyeIptaller };
            bool taslak = taslaklar.Contains(faturaTur);

            // The status filter is shown for every type except drafts and cancellation lists.
            Goster(lyFaturaDurumu, !taslak && !iptaller.Contains(faturaTur));
            Goster(lyFaturaTuru, faturaTur == FaturaTur.FaturaTaslak);
            Goster(lyGrupKodu1, faturaTur == FaturaTur.FaturaTaslak);
            Goster(lyGrupKodu2, faturaTur == FaturaTur.FaturaTaslak);
            Goster(lyTaslak, taslak);
            Goster(lyFatura, !taslak);
            Goster(lyGonder, taslak);
            Goster(lyKabul, faturaTur == FaturaTur.GelenFatura);
            Goster(lyRed, faturaTur == FaturaTur.GelenFatura);
            Goster(lyIceAktar, gelen.Contains(faturaTur));
            Goster(lyArsivle, faturaTur == FaturaTur.GelenFatura || faturaTur == FaturaTur.GidenFatura);
            Goster(lyArsivdenAl, arsivler.Contains(faturaTur));
            Goster(lyIptal, faturaTur == FaturaTur.GidenFatura || faturaTur == FaturaTur.GidenArsiv);
            Goster(lySenkronizeEt, giden.Contains(faturaTur));
            // Giden listelerde ERP durumu (red, hatalı, iptal satırları) baştan görünür.
            if (giden.Contains(faturaTur))
            {
                // The designer leaves this column hidden. Because EkranDuzenle runs again after
                // GridAyarYukle, this also overrides a saved layout that had moved or hidden the
                // column.
                colErpDurumu.Visible = true;
                colErpDurumu.VisibleIndex = 0;
            }

            // Visible buttons are packed left to right with a 6 px gap, starting 12 px in. For
            // GelenFatura with 120 px buttons, Sorgula sits at 12, Kabul at 138, Red at 264, İçe
            // Aktar at 390 and Arşivle at 516.
            int x = 12;
            foreach (LayoutControlItem oge in new[] { lySorgula, lyGonder, lyKabul, lyRed, lyIceAktar, lyArsivle, lyArsivdenAl, lyIptal, lySenkronizeEt })
            {
                if (oge.Visibility == LayoutVisibility.Never) continue;
                // The item sits 12 px left of its control, the same offset InitializeComponent
                // uses, so the item and the control stay aligned.
                oge.Location = new System.Drawing.Point(x - 12, oge.Location.Y);
                oge.Control.Left = x;
                x += oge.Control.Width + 6;
            }
        }

        /// <summary>
        /// Never removes the item from the layout, unlike a hidden state that still keeps space, so
        /// the packing loop can skip it.
        /// </summary>
        static void Goster(LayoutControlItem oge, bool goster)
        {
            oge.Visibility = goster ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        /// <summary>
        /// Taslak filtresinin grup kodları; okunamazsa boş liste.
        /// </summary>
        DataTable GrupKoduGetir(string Tur)
        {
            DataTable dt = new DataTable();
            try
            {
                // Clearing is required because Sorgu is shared, and parameters left from an
                // earlier query would otherwise be sent to this stored procedure too.
                Sorgu.Parameters.Clear();
                Sorgu.CommandText = "p_GrupKodlariGetir";
                Sorgu.CommandType = CommandType.StoredProcedure;
                Sorgu.Parameters.AddWithValue("@Tur", Tur);
                // SqlDataAdapter.Fill opens the connection if it is closed and closes it again
                // afterwards, so the shared connection's state is left as it was found.
                using (SqlDataAdapter da = new SqlDataAdapter(Sorgu))
                    da.Fill(dt);
            }
            catch (Exception xHata)
            {
                // The error is logged with the time, the control, the method name and the product
                // version, then swallowed.
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, xHata.Message, xHata.ToString());
            }
            // The pickers bind DisplayMember GrupIsim and ValueMember GrupKodID, so the
            // procedure's result must carry those column names.
            return dt;
        }

        /// <summary>
        /// The container that barManager1 is created with.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both grids are placed at the same spot and size, and EkranDuzenle shows only one of
        /// them. Button layout items are placed 12 px left of their controls at a height of 56, the
        /// offset the packing loop relies on. gvFatura is read-only, while in gvTaslak only the
        /// Seri column, edited through rpsGibFaturaSeri, accepts input. Both grids use checkbox
        /// multi-select.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.txtBaslangicTarihi = new DevExpress.XtraEditors.DateEdit();
            this.txtBitisTarihi = new DevExpress.XtraEditors.DateEdit();
            this.txtVergiNo = new DevExpress.XtraEditors.TextEdit();
            this.txtFaturaNo = new DevExpress.XtraEditors.TextEdit();
            this.txtFaturaDurumu = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtFaturaTuru = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtGrupKodu1 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.txtGrupKodu2 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.btnSorgula = new DevExpress.XtraEditors.SimpleButton();
            this.btnGonder = new DevExpress.XtraEditors.SimpleButton();
            this.btnKabul = new DevExpress.XtraEditors.SimpleButton();
            this.btnRed = new DevExpress.XtraEditors.SimpleButton();
            this.btnIceAktar = new DevExpress.XtraEditors.SimpleButton();
            this.btnArsivle = new DevExpress.XtraEditors.SimpleButton();
            this.btnArsivdenAl = new DevExpress.XtraEditors.SimpleButton();
            this.btnIptal = new DevExpress.XtraEditors.SimpleButton();
            this.btnSenkronizeEt = new DevExpress.XtraEditors.SimpleButton();
            this.grFatura = new DevExpress.XtraGrid.GridControl();
            this.gvFatura = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colErpDurumu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFaturaNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colETTN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVergiNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnvan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTarih = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTutar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDurum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colXml = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grTaslak = new DevExpress.XtraGrid.GridControl();
            this.gvTaslak = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTaslakFaturaID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaslakFaturaNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaslakFaturaTarihi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaslakCariIsim = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaslakVergiNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaslakGenelToplam = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaslakGibFaturaNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaslakGibBelgeTipi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaslakGibFaturaSeri = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaslakGibBelge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpsGibFaturaSeri = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.lblFaturaNo = new DevExpress.XtraEditors.LabelControl();
            this.pdfViewer = new DevExpress.XtraPdfViewer.PdfViewer();
            this.lyBaslangicTarihi = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyBitisTarihi = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyVergiNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyFaturaNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyFaturaDurumu = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyFaturaTuru = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyGrupKodu1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyGrupKodu2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lySorgula = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyGonder = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyKabul = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyRed = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyIceAktar = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyArsivle = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyArsivdenAl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyIptal = new DevExpress.XtraLayout.LayoutControlItem();
            this.lySenkronizeEt = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyFatura = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyTaslak = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyLblFaturaNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyPdfViewer = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnYazdir = new DevExpress.XtraBars.BarButtonItem();
            this.btnPdf = new DevExpress.XtraBars.BarButtonItem();
            this.btnXmlKaydet = new DevExpress.XtraBars.BarButtonItem();
            this.deleteBBI = new DevExpress.XtraBars.BarButtonItem();
            this.layoutControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.txtBaslangicTarihi);
            this.layoutControl1.Controls.Add(this.txtBitisTarihi);
            this.layoutControl1.Controls.Add(this.txtVergiNo);
            this.layoutControl1.Controls.Add(this.txtFaturaNo);
            this.layoutControl1.Controls.Add(this.txtFaturaDurumu);
            this.layoutControl1.Controls.Add(this.txtFaturaTuru);
            this.layoutControl1.Controls.Add(this.txtGrupKodu1);
            this.layoutControl1.Controls.Add(this.txtGrupKodu2);
            this.layoutControl1.Controls.Add(this.btnSorgula);
            this.layoutControl1.Controls.Add(this.btnGonder);
            this.layoutControl1.Controls.Add(this.btnKabul);
            this.layoutControl1.Controls.Add(this.btnRed);
            this.layoutControl1.Controls.Add(this.btnIceAktar);
            this.layoutControl1.Controls.Add(this.btnArsivle);
            this.layoutControl1.Controls.Add(this.btnArsivdenAl);
            this.layoutControl1.Controls.Add(this.btnIptal);
            this.layoutControl1.Controls.Add(this.btnSenkronizeEt);
            this.layoutControl1.Controls.Add(this.grFatura);
            this.layoutControl1.Controls.Add(this.grTaslak);
            this.layoutControl1.Controls.Add(this.lblFaturaNo);
            this.layoutControl1.Controls.Add(this.pdfViewer);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(1260, 700);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            this.layoutControl1.HideCustomization += new System.EventHandler(this.layoutControl1_HideCustomization);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lyBaslangicTarihi,
            this.lyBitisTarihi,
            this.lyVergiNo,
            this.lyFaturaNo,
            this.lyFaturaDurumu,
            this.lyFaturaTuru,
            this.lyGrupKodu1,
            this.lyGrupKodu2,
            this.lySorgula,
            this.lyGonder,
            this.lyKabul,
            this.lyRed,
            this.lyIceAktar,
            this.lyArsivle,
            this.lyArsivdenAl,
            this.lyIptal,
            this.lySenkronizeEt,
            this.lyFatura,
            this.lyTaslak,
            this.lyLblFaturaNo,
            this.lyPdfViewer});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(1260, 700);
            this.Root.TextVisible = false;
            // 
            // txtBaslangicTarihi
            // 
            this.txtBaslangicTarihi.Location = new System.Drawing.Point(112, 12);
            this.txtBaslangicTarihi.Name = "txtBaslangicTarihi";
            this.txtBaslangicTarihi.Size = new System.Drawing.Size(190, 22);
            this.txtBaslangicTarihi.StyleController = this.layoutControl1;
            this.txtBaslangicTarihi.TabIndex = 1;
            // 
            // txtBitisTarihi
            // 
            this.txtBitisTarihi.Location = new System.Drawing.Point(412, 12);
            this.txtBitisTarihi.Name = "txtBitisTarihi";
            this.txtBitisTarihi.Size = new System.Drawing.Size(190, 22);
            this.txtBitisTarihi.StyleController = this.layoutControl1;
            this.txtBitisTarihi.TabIndex = 2;
            // 
            // txtVergiNo
            // 
            this.txtVergiNo.Location = new System.Drawing.Point(712, 12);
            this.txtVergiNo.Name = "txtVergiNo";
            this.txtVergiNo.Size = new System.Drawing.Size(190, 22);
            this.txtVergiNo.StyleController = this.layoutControl1;
            this.txtVergiNo.TabIndex = 3;
            // 
            // txtFaturaNo
            // 
            this.txtFaturaNo.Location = new System.Drawing.Point(1012, 12);
            this.txtFaturaNo.Name = "txtFaturaNo";
            this.txtFaturaNo.Size = new System.Drawing.Size(190, 22);
            this.txtFaturaNo.StyleController = this.layoutControl1;
            this.txtFaturaNo.TabIndex = 4;
            // 
            // txtFaturaDurumu
            // 
            this.txtFaturaDurumu.Location = new System.Drawing.Point(112, 40);
            this.txtFaturaDurumu.Name = "txtFaturaDurumu";
            this.txtFaturaDurumu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtFaturaDurumu.Properties.Items.AddRange(new object[] {
            "Yanıt Bekleyen",
            "Kabul",
            "Red",
            "İade",
            "Hatalı"});
            this.txtFaturaDurumu.Size = new System.Drawing.Size(190, 22);
            this.txtFaturaDurumu.StyleController = this.layoutControl1;
            this.txtFaturaDurumu.TabIndex = 5;
            // 
            // txtFaturaTuru
            // 
            this.txtFaturaTuru.EditValue = "Tümü";
            this.txtFaturaTuru.Location = new System.Drawing.Point(412, 40);
            this.txtFaturaTuru.Name = "txtFaturaTuru";
            this.txtFaturaTuru.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtFaturaTuru.Properties.Items.AddRange(new object[] {
            "Tümü",
            "E-Fatura",
            "E-Arşiv",
            "İnternet Satış"});
            this.txtFaturaTuru.Size = new System.Drawing.Size(190, 22);
            this.txtFaturaTuru.StyleController = this.layoutControl1;
            this.txtFaturaTuru.TabIndex = 6;
            // 
            // txtGrupKodu1
            // 
            this.txtGrupKodu1.Location = new System.Drawing.Point(712, 40);
            this.txtGrupKodu1.Name = "txtGrupKodu1";
            this.txtGrupKodu1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtGrupKodu1.Properties.DisplayMember = "GrupIsim";
            this.txtGrupKodu1.Properties.ValueMember = "GrupKodID";
            this.txtGrupKodu1.Size = new System.Drawing.Size(190, 22);
            this.txtGrupKodu1.StyleController = this.layoutControl1;
            this.txtGrupKodu1.TabIndex = 7;
            // 
            // txtGrupKodu2
            // 
            this.txtGrupKodu2.Location = new System.Drawing.Point(1012, 40);
            this.txtGrupKodu2.Name = "txtGrupKodu2";
            this.txtGrupKodu2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtGrupKodu2.Properties.DisplayMember = "GrupIsim";
            this.txtGrupKodu2.Properties.ValueMember = "GrupKodID";
            this.txtGrupKodu2.Size = new System.Drawing.Size(190, 22);
            this.txtGrupKodu2.StyleController = this.layoutControl1;
            this.txtGrupKodu2.TabIndex = 8;
            // 
            // btnSorgula
            // 
            this.btnSorgula.Location = new System.Drawing.Point(12, 70);
            this.btnSorgula.Name = "btnSorgula";
            this.btnSorgula.Size = new System.Drawing.Size(120, 27);
            this.btnSorgula.StyleController = this.layoutControl1;
            this.btnSorgula.TabIndex = 9;
            this.btnSorgula.Text = "Sorgula";
            this.btnSorgula.Click += new System.EventHandler(this.btnSorgula_Click);
            // 
            // btnGonder
            // 
            this.btnGonder.Location = new System.Drawing.Point(138, 70);
            this.btnGonder.Name = "btnGonder";
            this.btnGonder.Size = new System.Drawing.Size(120, 27);
            this.btnGonder.StyleController = this.layoutControl1;
            this.btnGonder.TabIndex = 10;
            this.btnGonder.Text = "Gönder";
            this.btnGonder.Click += new System.EventHandler(this.btnGonder_Click);
            // 
            // btnKabul
            // 
            this.btnKabul.Location = new System.Drawing.Point(264, 70);
            this.btnKabul.Name = "btnKabul";
            this.btnKabul.Size = new System.Drawing.Size(120, 27);
            this.btnKabul.StyleController = this.layoutControl1;
            this.btnKabul.TabIndex = 11;
            this.btnKabul.Text = "Kabul";
            this.btnKabul.Click += new System.EventHandler(this.btnKabul_Click);
            // 
            // btnRed
            // 
            this.btnRed.Location = new System.Drawing.Point(390, 70);
            this.btnRed.Name = "btnRed";
            this.btnRed.Size = new System.Drawing.Size(120, 27);
            this.btnRed.StyleController = this.layoutControl1;
            this.btnRed.TabIndex = 12;
            this.btnRed.Text = "Red";
            this.btnRed.Click += new System.EventHandler(this.btnRed_Click);
            // 
            // btnIceAktar
            // 
            this.btnIceAktar.Location = new System.Drawing.Point(516, 70);
            this.btnIceAktar.Name = "btnIceAktar";
            this.btnIceAktar.Size = new System.Drawing.Size(120, 27);
            this.btnIceAktar.StyleController = this.layoutControl1;
            this.btnIceAktar.TabIndex = 13;
            this.btnIceAktar.Text = "İçe Aktar";
            this.btnIceAktar.Click += new System.EventHandler(this.btnIceAktar_Click);
            // 
            // btnArsivle
            // 
            this.btnArsivle.Location = new System.Drawing.Point(642, 70);
            this.btnArsivle.Name = "btnArsivle";
            this.btnArsivle.Size = new System.Drawing.Size(120, 27);
            this.btnArsivle.StyleController = this.layoutControl1;
            this.btnArsivle.TabIndex = 14;
            this.btnArsivle.Text = "Arşivle";
            this.btnArsivle.Click += new System.EventHandler(this.btnArsivle_Click);
            // 
            // btnArsivdenAl
            // 
            this.btnArsivdenAl.Location = new System.Drawing.Point(768, 70);
            this.btnArsivdenAl.Name = "btnArsivdenAl";
            this.btnArsivdenAl.Size = new System.Drawing.Size(120, 27);
            this.btnArsivdenAl.StyleController = this.layoutControl1;
            this.btnArsivdenAl.TabIndex = 15;
            this.btnArsivdenAl.Text = "Arşivden Al";
            this.btnArsivdenAl.Click += new System.EventHandler(this.btnArsivdenAl_Click);
            // 
            // btnIptal
            // 
            this.btnIptal.Location = new System.Drawing.Point(894, 70);
            this.btnIptal.Name = "btnIptal";
            this.btnIptal.Size = new System.Drawing.Size(120, 27);
            this.btnIptal.StyleController = this.layoutControl1;
            this.btnIptal.TabIndex = 16;
            this.btnIptal.Text = "İptal Et";
            this.btnIptal.Click += new System.EventHandler(this.btnIptal_Click);
            // 
            // btnSenkronizeEt
            // 
            this.btnSenkronizeEt.Location = new System.Drawing.Point(1020, 70);
            this.btnSenkronizeEt.Name = "btnSenkronizeEt";
            this.btnSenkronizeEt.Size = new System.Drawing.Size(120, 27);
            this.btnSenkronizeEt.StyleController = this.layoutControl1;
            this.btnSenkronizeEt.TabIndex = 17;
            this.btnSenkronizeEt.Text = "Senkronize Et";
            this.btnSenkronizeEt.Click += new System.EventHandler(this.btnSenkronizeEt_Click);
            // 
            // grFatura
            // 
            this.grFatura.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grFatura.Location = new System.Drawing.Point(12, 104);
            this.grFatura.MainView = this.gvFatura;
            this.grFatura.Name = "grFatura";
            this.grFatura.Size = new System.Drawing.Size(760, 584);
            this.grFatura.TabIndex = 18;
            this.grFatura.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFatura});
            // 
            // gvFatura
            // 
            this.gvFatura.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colErpDurumu,
            this.colFaturaNo,
            this.colETTN,
            this.colVergiNo,
            this.colUnvan,
            this.colTarih,
            this.colTutar,
            this.colDurum,
            this.colStatus,
            this.colMail,
            this.colXml});
            this.gvFatura.GridControl = this.grFatura;
            this.gvFatura.Name = "gvFatura";
            this.gvFatura.OptionsBehavior.Editable = false;
            this.gvFatura.OptionsSelection.MultiSelect = true;
            this.gvFatura.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvFatura.OptionsView.ShowGroupPanel = false;
            this.gvFatura.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gvFatura_RowClick);
            this.gvFatura.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvFatura_CustomDrawCell);
            // 
            // colErpDurumu
            // 
            this.colErpDurumu.Caption = "ERP Durumu";
            this.colErpDurumu.FieldName = "ErpDurumu";
            this.colErpDurumu.Name = "colErpDurumu";
            this.colErpDurumu.Width = 140;
            // 
            // colFaturaNo
            // 
            this.colFaturaNo.Caption = "Fatura No";
            this.colFaturaNo.FieldName = "FaturaNo";
            this.colFaturaNo.Name = "colFaturaNo";
            this.colFaturaNo.Visible = true;
            this.colFaturaNo.VisibleIndex = 1;
            this.colFaturaNo.Width = 130;
            // 
            // colETTN
            // 
            this.colETTN.Caption = "ETTN";
            this.colETTN.FieldName = "ETTN";
            this.colETTN.Name = "colETTN";
            this.colETTN.Visible = true;
            this.colETTN.VisibleIndex = 2;
            this.colETTN.Width = 240;
            // 
            // colVergiNo
            // 
            this.colVergiNo.Caption = "Vergi No";
            this.colVergiNo.FieldName = "VergiNo";
            this.colVergiNo.Name = "colVergiNo";
            this.colVergiNo.Visible = true;
            this.colVergiNo.VisibleIndex = 3;
            this.colVergiNo.Width = 100;
            // 
            // colUnvan
            // 
            this.colUnvan.Caption = "Ünvan";
            this.colUnvan.FieldName = "Unvan";
            this.colUnvan.Name = "colUnvan";
            this.colUnvan.Visible = true;
            this.colUnvan.VisibleIndex = 4;
            this.colUnvan.Width = 180;
            // 
            // colTarih
            // 
            this.colTarih.Caption = "Tarih";
            this.colTarih.FieldName = "Tarih";
            this.colTarih.Name = "colTarih";
            this.colTarih.Visible = true;
            this.colTarih.VisibleIndex = 5;
            this.colTarih.Width = 90;
            // 
            // colTutar
            // 
            this.colTutar.Caption = "Tutar";
            this.colTutar.FieldName = "Tutar";
            this.colTutar.Name = "colTutar";
            this.colTutar.Visible = true;
            this.colTutar.VisibleIndex = 6;
            this.colTutar.Width = 100;
            // 
            // colDurum
            // 
            this.colDurum.Caption = "Durum";
            this.colDurum.FieldName = "Durum";
            this.colDurum.Name = "colDurum";
            this.colDurum.Visible = true;
            this.colDurum.VisibleIndex = 7;
            this.colDurum.Width = 160;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Statü";
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 8;
            this.colStatus.Width = 200;
            // 
            // colMail
            // 
            this.colMail.Caption = "Mail";
            this.colMail.FieldName = "Mail";
            this.colMail.Name = "colMail";
            this.colMail.Visible = true;
            this.colMail.VisibleIndex = 9;
            this.colMail.Width = 150;
            // 
            // colXml
            // 
            this.colXml.Caption = "Xml";
            this.colXml.FieldName = "Xml";
            this.colXml.Name = "colXml";
            // 
            // grTaslak
            // 
            this.grTaslak.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grTaslak.Location = new System.Drawing.Point(12, 104);
            this.grTaslak.MainView = this.gvTaslak;
            this.grTaslak.Name = "grTaslak";
            this.grTaslak.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpsGibFaturaSeri});
            this.grTaslak.Size = new System.Drawing.Size(760, 584);
            this.grTaslak.TabIndex = 19;
            this.grTaslak.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTaslak});
            // 
            // gvTaslak
            // 
            this.gvTaslak.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTaslakFaturaID,
            this.colTaslakFaturaNo,
            this.colTaslakFaturaTarihi,
            this.colTaslakCariIsim,
            this.colTaslakVergiNo,
            this.colTaslakGenelToplam,
            this.colTaslakGibFaturaNo,
            this.colTaslakGibBelgeTipi,
            this.colTaslakGibFaturaSeri,
            this.colTaslakGibBelge});
            this.gvTaslak.GridControl = this.grTaslak;
            this.gvTaslak.Name = "gvTaslak";
            this.gvTaslak.OptionsBehavior.Editable = true;
            this.gvTaslak.OptionsSelection.MultiSelect = true;
            this.gvTaslak.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvTaslak.OptionsView.ShowGroupPanel = false;
            this.gvTaslak.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gvTaslak_RowClick);
            this.gvTaslak.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvTaslak_SelectionChanged);
            // 
            // colTaslakFaturaID
            // 
            this.colTaslakFaturaID.Caption = "FaturaID";
            this.colTaslakFaturaID.FieldName = "FaturaID";
            this.colTaslakFaturaID.Name = "colTaslakFaturaID";
            this.colTaslakFaturaID.OptionsColumn.AllowEdit = false;
            // 
            // colTaslakFaturaNo
            // 
            this.colTaslakFaturaNo.Caption = "Fatura No";
            this.colTaslakFaturaNo.FieldName = "FaturaNo";
            this.colTaslakFaturaNo.Name = "colTaslakFaturaNo";
            this.colTaslakFaturaNo.OptionsColumn.AllowEdit = false;
            this.colTaslakFaturaNo.Visible = true;
            this.colTaslakFaturaNo.VisibleIndex = 0;
            this.colTaslakFaturaNo.Width = 90;
            // 
            // colTaslakFaturaTarihi
            // 
            this.colTaslakFaturaTarihi.Caption = "Tarih";
            this.colTaslakFaturaTarihi.FieldName = "FaturaTarihi";
            this.colTaslakFaturaTarihi.Name = "colTaslakFaturaTarihi";
            this.colTaslakFaturaTarihi.OptionsColumn.AllowEdit = false;
            this.colTaslakFaturaTarihi.Visible = true;
            this.colTaslakFaturaTarihi.VisibleIndex = 1;
            this.colTaslakFaturaTarihi.Width = 80;
            // 
            // colTaslakCariIsim
            // 
            this.colTaslakCariIsim.Caption = "Cari";
            this.colTaslakCariIsim.FieldName = "CariIsim";
            this.colTaslakCariIsim.Name = "colTaslakCariIsim";
            this.colTaslakCariIsim.OptionsColumn.AllowEdit = false;
            this.colTaslakCariIsim.Visible = true;
            this.colTaslakCariIsim.VisibleIndex = 2;
            this.colTaslakCariIsim.Width = 120;
            // 
            // colTaslakVergiNo
            // 
            this.colTaslakVergiNo.Caption = "Vergi No";
            this.colTaslakVergiNo.FieldName = "VergiNo";
            this.colTaslakVergiNo.Name = "colTaslakVergiNo";
            this.colTaslakVergiNo.OptionsColumn.AllowEdit = false;
            this.colTaslakVergiNo.Visible = true;
            this.colTaslakVergiNo.VisibleIndex = 3;
            this.colTaslakVergiNo.Width = 90;
            // 
            // colTaslakGenelToplam
            // 
            this.colTaslakGenelToplam.Caption = "Genel Toplam";
            this.colTaslakGenelToplam.FieldName = "GenelToplam";
            this.colTaslakGenelToplam.Name = "colTaslakGenelToplam";
            this.colTaslakGenelToplam.OptionsColumn.AllowEdit = false;
            this.colTaslakGenelToplam.Visible = true;
            this.colTaslakGenelToplam.VisibleIndex = 4;
            this.colTaslakGenelToplam.Width = 80;
            // 
            // colTaslakGibFaturaNo
            // 
            this.colTaslakGibFaturaNo.Caption = "GİB Fatura No";
            this.colTaslakGibFaturaNo.FieldName = "GibFaturaNo";
            this.colTaslakGibFaturaNo.Name = "colTaslakGibFaturaNo";
            this.colTaslakGibFaturaNo.OptionsColumn.AllowEdit = false;
            this.colTaslakGibFaturaNo.Visible = true;
            this.colTaslakGibFaturaNo.VisibleIndex = 5;
            this.colTaslakGibFaturaNo.Width = 110;
            // 
            // colTaslakGibBelgeTipi
            // 
            this.colTaslakGibBelgeTipi.Caption = "Belge Tipi";
            this.colTaslakGibBelgeTipi.FieldName = "GibBelgeTipi";
            this.colTaslakGibBelgeTipi.Name = "colTaslakGibBelgeTipi";
            this.colTaslakGibBelgeTipi.OptionsColumn.AllowEdit = false;
            this.colTaslakGibBelgeTipi.Visible = true;
            this.colTaslakGibBelgeTipi.VisibleIndex = 6;
            this.colTaslakGibBelgeTipi.Width = 80;
            // 
            // colTaslakGibFaturaSeri
            // 
            this.colTaslakGibFaturaSeri.Caption = "Seri";
            this.colTaslakGibFaturaSeri.ColumnEdit = this.rpsGibFaturaSeri;
            this.colTaslakGibFaturaSeri.FieldName = "GibFaturaSeri";
            this.colTaslakGibFaturaSeri.Name = "colTaslakGibFaturaSeri";
            this.colTaslakGibFaturaSeri.OptionsColumn.AllowEdit = true;
            this.colTaslakGibFaturaSeri.Visible = true;
            this.colTaslakGibFaturaSeri.VisibleIndex = 7;
            this.colTaslakGibFaturaSeri.Width = 70;
            // 
            // colTaslakGibBelge
            // 
            this.colTaslakGibBelge.Caption = "GibBelge";
            this.colTaslakGibBelge.FieldName = "GibBelge";
            this.colTaslakGibBelge.Name = "colTaslakGibBelge";
            this.colTaslakGibBelge.OptionsColumn.AllowEdit = false;
            // 
            // rpsGibFaturaSeri
            // 
            this.rpsGibFaturaSeri.Name = "rpsGibFaturaSeri";
            // 
            // lblFaturaNo
            // 
            this.lblFaturaNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFaturaNo.Location = new System.Drawing.Point(784, 104);
            this.lblFaturaNo.Name = "lblFaturaNo";
            this.lblFaturaNo.Size = new System.Drawing.Size(464, 18);
            // 
            // pdfViewer
            // 
            this.pdfViewer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.pdfViewer.Location = new System.Drawing.Point(784, 126);
            this.pdfViewer.Name = "pdfViewer";
            this.pdfViewer.Size = new System.Drawing.Size(464, 562);
            this.pdfViewer.TabIndex = 21;
            // 
            // layout items
            // 
            this.lyBaslangicTarihi.Control = this.txtBaslangicTarihi;
            this.lyBaslangicTarihi.Location = new System.Drawing.Point(0, 0);
            this.lyBaslangicTarihi.Name = "lyBaslangicTarihi";
            this.lyBaslangicTarihi.Size = new System.Drawing.Size(300, 28);
            this.lyBaslangicTarihi.Text = "Başlangıç Tarihi";
            this.lyBaslangicTarihi.TextSize = new System.Drawing.Size(96, 16);
            this.lyBitisTarihi.Control = this.txtBitisTarihi;
            this.lyBitisTarihi.Location = new System.Drawing.Point(300, 0);
            this.lyBitisTarihi.Name = "lyBitisTarihi";
            this.lyBitisTarihi.Size = new System.Drawing.Size(300, 28);
            this.lyBitisTarihi.Text = "Bitiş Tarihi";
            this.lyBitisTarihi.TextSize = new System.Drawing.Size(96, 16);
            this.lyVergiNo.Control = this.txtVergiNo;
            this.lyVergiNo.Location = new System.Drawing.Point(600, 0);
            this.lyVergiNo.Name = "lyVergiNo";
            this.lyVergiNo.Size = new System.Drawing.Size(300, 28);
            this.lyVergiNo.Text = "Vergi No";
            this.lyVergiNo.TextSize = new System.Drawing.Size(96, 16);
            this.lyFaturaNo.Control = this.txtFaturaNo;
            this.lyFaturaNo.Location = new System.Drawing.Point(900, 0);
            this.lyFaturaNo.Name = "lyFaturaNo";
            this.lyFaturaNo.Size = new System.Drawing.Size(300, 28);
            this.lyFaturaNo.Text = "Fatura No";
            this.lyFaturaNo.TextSize = new System.Drawing.Size(96, 16);
            this.lyFaturaDurumu.Control = this.txtFaturaDurumu;
            this.lyFaturaDurumu.Location = new System.Drawing.Point(0, 28);
            this.lyFaturaDurumu.Name = "lyFaturaDurumu";
            this.lyFaturaDurumu.Size = new System.Drawing.Size(300, 28);
            this.lyFaturaDurumu.Text = "Fatura Durumu";
            this.lyFaturaDurumu.TextSize = new System.Drawing.Size(96, 16);
            this.lyFaturaTuru.Control = this.txtFaturaTuru;
            this.lyFaturaTuru.Location = new System.Drawing.Point(300, 28);
            this.lyFaturaTuru.Name = "lyFaturaTuru";
            this.lyFaturaTuru.Size = new System.Drawing.Size(300, 28);
            this.lyFaturaTuru.Text = "Fatura Türü";
            this.lyFaturaTuru.TextSize = new System.Drawing.Size(96, 16);
            this.lyGrupKodu1.Control = this.txtGrupKodu1;
            this.lyGrupKodu1.Location = new System.Drawing.Point(600, 28);
            this.lyGrupKodu1.Name = "lyGrupKodu1";
            this.lyGrupKodu1.Size = new System.Drawing.Size(300, 28);
            this.lyGrupKodu1.Text = "Grup Kodu 1";
            this.lyGrupKodu1.TextSize = new System.Drawing.Size(96, 16);
            this.lyGrupKodu2.Control = this.txtGrupKodu2;
            this.lyGrupKodu2.Location = new System.Drawing.Point(900, 28);
            this.lyGrupKodu2.Name = "lyGrupKodu2";
            this.lyGrupKodu2.Size = new System.Drawing.Size(300, 28);
            this.lyGrupKodu2.Text = "Grup Kodu 2";
            this.lyGrupKodu2.TextSize = new System.Drawing.Size(96, 16);
            this.lySorgula.Control = this.btnSorgula;
            this.lySorgula.Name = "lySorgula";
            this.lyGonder.Control = this.btnGonder;
            this.lyGonder.Name = "lyGonder";
            this.lyKabul.Control = this.btnKabul;
            this.lyKabul.Name = "lyKabul";
            this.lyRed.Control = this.btnRed;
            this.lyRed.Name = "lyRed";
            this.lyIceAktar.Control = this.btnIceAktar;
            this.lyIceAktar.Name = "lyIceAktar";
            this.lyArsivle.Control = this.btnArsivle;
            this.lyArsivle.Name = "lyArsivle";
            this.lyArsivdenAl.Control = this.btnArsivdenAl;
            this.lyArsivdenAl.Name = "lyArsivdenAl";
            this.lyIptal.Control = this.btnIptal;
            this.lyIptal.Name = "lyIptal";
            this.lySenkronizeEt.Control = this.btnSenkronizeEt;
            this.lySenkronizeEt.Name = "lySenkronizeEt";
            foreach (DevExpress.XtraLayout.LayoutControlItem dugme in new[] { this.lySorgula, this.lyGonder, this.lyKabul, this.lyRed, this.lyIceAktar, this.lyArsivle, this.lyArsivdenAl, this.lyIptal, this.lySenkronizeEt })
            {
                dugme.Location = new System.Drawing.Point(dugme.Control.Left - 12, 56);
                dugme.Size = new System.Drawing.Size(126, 34);
                dugme.TextVisible = false;
            }
            this.lyFatura.Control = this.grFatura;
            this.lyFatura.Location = new System.Drawing.Point(0, 90);
            this.lyFatura.Name = "lyFatura";
            this.lyFatura.Size = new System.Drawing.Size(770, 588);
            this.lyFatura.TextVisible = false;
            this.lyTaslak.Control = this.grTaslak;
            this.lyTaslak.Location = new System.Drawing.Point(0, 90);
            this.lyTaslak.Name = "lyTaslak";
            this.lyTaslak.Size = new System.Drawing.Size(770, 588);
            this.lyTaslak.TextVisible = false;
            this.lyLblFaturaNo.Control = this.lblFaturaNo;
            this.lyLblFaturaNo.Location = new System.Drawing.Point(770, 90);
            this.lyLblFaturaNo.Name = "lyLblFaturaNo";
            this.lyLblFaturaNo.Size = new System.Drawing.Size(470, 22);
            this.lyLblFaturaNo.TextVisible = false;
            this.lyPdfViewer.Control = this.pdfViewer;
            this.lyPdfViewer.Location = new System.Drawing.Point(770, 112);
            this.lyPdfViewer.Name = "lyPdfViewer";
            this.lyPdfViewer.Size = new System.Drawing.Size(470, 566);
            this.lyPdfViewer.TextVisible = false;
            // 
            // barManager1
            // 
            this.barManager1.Bars.Add(this.bar1);
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnYazdir,
            this.btnPdf,
            this.btnXmlKaydet,
            this.deleteBBI});
            // 
            // bar1
            // 
            this.bar1.BarName = "Araçlar";
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.AddItems(new DevExpress.XtraBars.BarItem[] {
            this.btnYazdir,
            this.btnPdf,
            this.btnXmlKaydet,
            this.deleteBBI});
            // 
            // btnYazdir
            // 
            this.btnYazdir.Caption = "Yazdır";
            this.btnYazdir.Name = "btnYazdir";
            this.btnYazdir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnYazdir_ItemClick);
            // 
            // btnPdf
            // 
            this.btnPdf.Caption = "PDF Kaydet";
            this.btnPdf.Name = "btnPdf";
            this.btnPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPdf_ItemClick);
            // 
            // btnXmlKaydet
            // 
            this.btnXmlKaydet.Caption = "XML Kaydet";
            this.btnXmlKaydet.Name = "btnXmlKaydet";
            this.btnXmlKaydet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnXmlKaydet_ItemClick);
            // 
            // deleteBBI
            // 
            this.deleteBBI.Caption = "Tasarımı Sıfırla";
            this.deleteBBI.Name = "deleteBBI";
            this.deleteBBI.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteBBI_ItemClick);
            // 
            // Fatura
            // 
            this.Controls.Add(this.layoutControl1);
            this.barManager1.Form = this;
            this.Name = "Fatura";
            this.Size = new System.Drawing.Size(1260, 700);
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.DateEdit txtBaslangicTarihi;
        private DevExpress.XtraEditors.DateEdit txtBitisTarihi;
        private DevExpress.XtraEditors.TextEdit txtVergiNo;
        private DevExpress.XtraEditors.TextEdit txtFaturaNo;
        private DevExpress.XtraEditors.ComboBoxEdit txtFaturaDurumu;
        private DevExpress.XtraEditors.ComboBoxEdit txtFaturaTuru;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtGrupKodu1;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtGrupKodu2;
        private DevExpress.XtraEditors.SimpleButton btnSorgula;
        private DevExpress.XtraEditors.SimpleButton btnGonder;
        private DevExpress.XtraEditors.SimpleButton btnKabul;
        private DevExpress.XtraEditors.SimpleButton btnRed;
        private DevExpress.XtraEditors.SimpleButton btnIceAktar;
        private DevExpress.XtraEditors.SimpleButton btnArsivle;
        private DevExpress.XtraEditors.SimpleButton btnArsivdenAl;
        private DevExpress.XtraEditors.SimpleButton btnIptal;
        private DevExpress.XtraEditors.SimpleButton btnSenkronizeEt;
        /// <summary>
        /// Grid for sent and received invoices. Its hidden Xml column keeps the data bound without
        /// showing it.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grFatura;
        private DevExpress.XtraGrid.Views.Grid.GridView gvFatura;
        private DevExpress.XtraGrid.Columns.GridColumn colErpDurumu;
        private DevExpress.XtraGrid.Columns.GridColumn colFaturaNo;
        private DevExpress.XtraGrid.Columns.GridColumn colETTN;
        private DevExpress.XtraGrid.Columns.GridColumn colVergiNo;
        private DevExpress.XtraGrid.Columns.GridColumn colUnvan;
        private DevExpress.XtraGrid.Columns.GridColumn colTarih;
        private DevExpress.XtraGrid.Columns.GridColumn colTutar;
        private DevExpress.XtraGrid.Columns.GridColumn colDurum;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colMail;
        private DevExpress.XtraGrid.Columns.GridColumn colXml;
        /// <summary>
        /// Grid for draft rows. The hidden FaturaID and GibBelge columns carry row data that is not
        /// displayed.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grTaslak;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTaslak;
        private DevExpress.XtraGrid.Columns.GridColumn colTaslakFaturaID;
        private DevExpress.XtraGrid.Columns.GridColumn colTaslakFaturaNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaslakFaturaTarihi;
        private DevExpress.XtraGrid.Columns.GridColumn colTaslakCariIsim;
        private DevExpress.XtraGrid.Columns.GridColumn colTaslakVergiNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaslakGenelToplam;
        private DevExpress.XtraGrid.Columns.GridColumn colTaslakGibFaturaNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaslakGibBelgeTipi;
        private DevExpress.XtraGrid.Columns.GridColumn colTaslakGibFaturaSeri;
        private DevExpress.XtraGrid.Columns.GridColumn colTaslakGibBelge;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rpsGibFaturaSeri;
        /// <summary>
        /// The label and pdfViewer fill the right-hand column beside whichever grid is visible.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblFaturaNo;
        private DevExpress.XtraPdfViewer.PdfViewer pdfViewer;
        private DevExpress.XtraLayout.LayoutControlItem lyBaslangicTarihi;
        private DevExpress.XtraLayout.LayoutControlItem lyBitisTarihi;
        private DevExpress.XtraLayout.LayoutControlItem lyVergiNo;
        private DevExpress.XtraLayout.LayoutControlItem lyFaturaNo;
        private DevExpress.XtraLayout.LayoutControlItem lyFaturaDurumu;
        private DevExpress.XtraLayout.LayoutControlItem lyFaturaTuru;
        private DevExpress.XtraLayout.LayoutControlItem lyGrupKodu1;
        private DevExpress.XtraLayout.LayoutControlItem lyGrupKodu2;
        private DevExpress.XtraLayout.LayoutControlItem lySorgula;
        private DevExpress.XtraLayout.LayoutControlItem lyGonder;
        private DevExpress.XtraLayout.LayoutControlItem lyKabul;
        private DevExpress.XtraLayout.LayoutControlItem lyRed;
        private DevExpress.XtraLayout.LayoutControlItem lyIceAktar;
        private DevExpress.XtraLayout.LayoutControlItem lyArsivle;
        private DevExpress.XtraLayout.LayoutControlItem lyArsivdenAl;
        private DevExpress.XtraLayout.LayoutControlItem lyIptal;
        private DevExpress.XtraLayout.LayoutControlItem lySenkronizeEt;
        private DevExpress.XtraLayout.LayoutControlItem lyFatura;
        private DevExpress.XtraLayout.LayoutControlItem lyTaslak;
        private DevExpress.XtraLayout.LayoutControlItem lyLblFaturaNo;
        private DevExpress.XtraLayout.LayoutControlItem lyPdfViewer;
        /// <summary>
        /// Hosts the toolbar on this control through its Form property, which is set at the end of
        /// InitializeComponent.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnYazdir;
        private DevExpress.XtraBars.BarButtonItem btnPdf;
        private DevExpress.XtraBars.BarButtonItem btnXmlKaydet;
        private DevExpress.XtraBars.BarButtonItem deleteBBI;
    }
}
