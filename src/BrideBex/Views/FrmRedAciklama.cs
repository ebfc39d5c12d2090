/*
 * Dialog that lists invoices by ETTN and invoice number in a DevExpress grid, with an editable
 * rejection explanation for each row and checkbox row selection. The caller binds rows to gvListe
 * and shows the form. It then reads Onaylandi together with the selected rows and their Aciklama
 * values; the form itself only records whether Tamam was chosen.
 */
using System;
using System.Windows.Forms;

namespace BrideBex.Views
{
    /// <summary>
    /// Red yanıtı gönderilecek faturalar: her satıra bir red açıklaması yazılır, seçili satırlar
    /// Tamam ile onaylanır (Onaylandi); Vazgeç hiçbir şey göndermeden kapatır.
    /// </summary>
    public partial class FrmRedAciklama : Form
    {
        /// <summary>
        /// False by default, so closing with the window's close box counts the same as Vazgeç.
        /// </summary>
        public bool Onaylandi;

        public FrmRedAciklama()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shown runs after the caller has bound the rows, so DataRowCount counts them; group rows
        /// are not included.
        /// </summary>
        private void FrmRedAciklama_Shown(object sender, EventArgs e)
        {
            // Gelen satırların hepsi seçili başlar; kullanıcı istemediğinin seçimini kaldırır.
            for (int i = 0; i < gvListe.DataRowCount; i++)
                gvListe.SelectRow(i);
            // Puts the focus in the explanation column, the only editable one, so typing goes
            // straight into it.
            gvListe.FocusedColumn = colAciklama;
        }

        private void btnTamam_Click(object sender, EventArgs e)
        {
            // Yanıtlar kapanırken gönderilir; kapanış sürerken gelen ikinci tıklama bir daha göndermez.
            if (Onaylandi) return;
            // Set before Close so that code running during closing already sees the confirmed
            // state.
            Onaylandi = true;
            Close();
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            // Reset explicitly, so Vazgeç always ends unconfirmed.
            Onaylandi = false;
            Close();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grListe = new DevExpress.XtraGrid.GridControl();
            this.gvListe = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUUID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFaturaNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAciklama = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnTamam = new DevExpress.XtraEditors.SimpleButton();
            this.btnVazgec = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // grListe
            // 
            this.grListe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grListe.Location = new System.Drawing.Point(12, 12);
            this.grListe.MainView = this.gvListe;
            this.grListe.Name = "grListe";
            this.grListe.Size = new System.Drawing.Size(760, 300);
            this.grListe.TabIndex = 0;
            this.grListe.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvListe});
            // 
            // gvListe
            // 
            this.gvListe.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUUID,
            this.colFaturaNo,
            this.colAciklama});
            this.gvListe.GridControl = this.grListe;
            this.gvListe.Name = "gvListe";
            this.gvListe.OptionsBehavior.Editable = true;
            this.gvListe.OptionsSelection.MultiSelect = true;
            this.gvListe.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvListe.OptionsView.ShowGroupPanel = false;
            // 
            // colUUID
            // 
            this.colUUID.Caption = "ETTN";
            this.colUUID.FieldName = "UUID";
            this.colUUID.Name = "colUUID";
            this.colUUID.OptionsColumn.AllowEdit = false;
            this.colUUID.Visible = true;
            this.colUUID.VisibleIndex = 0;
            this.colUUID.Width = 250;
            // 
            // colFaturaNo
            // 
            this.colFaturaNo.Caption = "Fatura No";
            this.colFaturaNo.FieldName = "FaturaNo";
            this.colFaturaNo.Name = "colFaturaNo";
            this.colFaturaNo.OptionsColumn.AllowEdit = false;
            this.colFaturaNo.Visible = true;
            this.colFaturaNo.VisibleIndex = 1;
            this.colFaturaNo.Width = 140;
            // 
            // colAciklama
            // 
            this.colAciklama.Caption = "Red Açıklaması";
            this.colAciklama.FieldName = "Aciklama";
            this.colAciklama.Name = "colAciklama";
            this.colAciklama.OptionsColumn.AllowEdit = true;
            this.colAciklama.Visible = true;
            this.colAciklama.VisibleIndex = 2;
            this.colAciklama.Width = 330;
            // 
            // btnTamam
            // 
            this.btnTamam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTamam.Location = new System.Drawing.Point(532, 322);
            this.btnTamam.Name = "btnTamam";
            this.btnTamam.Size = new System.Drawing.Size(117, 29);
            this.btnTamam.TabIndex = 1;
            this.btnTamam.Text = "Tamam";
            this.btnTamam.Click += new System.EventHandler(this.btnTamam_Click);
            // 
            // btnVazgec
            // 
            this.btnVazgec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVazgec.Location = new System.Drawing.Point(655, 322);
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Size = new System.Drawing.Size(117, 29);
            this.btnVazgec.TabIndex = 2;
            this.btnVazgec.Text = "Vazgeç";
            this.btnVazgec.Click += new System.EventHandler(this.btnVazgec_Click);
            // 
            // FrmRedAciklama
            // 
            this.ClientSize = new System.Drawing.Size(784, 361);
            this.Controls.Add(this.grListe);
            this.Controls.Add(this.btnTamam);
            this.Controls.Add(this.btnVazgec);
            this.Name = "FrmRedAciklama";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Red Açıklaması";
            this.Shown += new System.EventHandler(this.FrmRedAciklama_Shown);
            this.ResumeLayout(false);

        }

        public DevExpress.XtraGrid.GridControl grListe;
        /// <summary>
        /// Public so the caller can bind the data and read the selected rows after the dialog
        /// closes.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView gvListe;
        private DevExpress.XtraGrid.Columns.GridColumn colUUID;
        private DevExpress.XtraGrid.Columns.GridColumn colFaturaNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAciklama;
        private DevExpress.XtraEditors.SimpleButton btnTamam;
        private DevExpress.XtraEditors.SimpleButton btnVazgec;
    }
}
