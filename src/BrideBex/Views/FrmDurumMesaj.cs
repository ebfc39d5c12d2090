/*
 * Result dialog for a send run. It has three count labels and a memo holding each document's
 * status, all public fields that the caller sets before showing the form. Its only behaviour of
 * its own is closing on Kapat.
 */
using System;
using System.Windows.Forms;

namespace BrideBex.Views
{
    /// <summary>
    /// Gönderim sonucu: işlem, başarılı ve başarısız sayıları ile her belgenin durum metni.
    /// </summary>
    public partial class FrmDurumMesaj : Form
    {
        public FrmDurumMesaj()
        {
            InitializeComponent();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// The counts start as "0". Only the memo and Kapat are anchored, so resizing the form
        /// grows the memo while the labels stay fixed.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblIslemSayisiBaslik = new DevExpress.XtraEditors.LabelControl();
            this.lblBasariliBaslik = new DevExpress.XtraEditors.LabelControl();
            this.lblBasarisizBaslik = new DevExpress.XtraEditors.LabelControl();
            this.lblIslemSayisi = new DevExpress.XtraEditors.LabelControl();
            this.lblBasarili = new DevExpress.XtraEditors.LabelControl();
            this.lblBasarisiz = new DevExpress.XtraEditors.LabelControl();
            this.txtDurum = new DevExpress.XtraEditors.MemoEdit();
            this.btnKapat = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblIslemSayisiBaslik
            // 
            this.lblIslemSayisiBaslik.Location = new System.Drawing.Point(12, 14);
            this.lblIslemSayisiBaslik.Name = "lblIslemSayisiBaslik";
            this.lblIslemSayisiBaslik.Size = new System.Drawing.Size(90, 16);
            this.lblIslemSayisiBaslik.Text = "İşlem Sayısı :";
            // 
            // lblIslemSayisi
            // 
            this.lblIslemSayisi.Location = new System.Drawing.Point(105, 14);
            this.lblIslemSayisi.Name = "lblIslemSayisi";
            this.lblIslemSayisi.Size = new System.Drawing.Size(60, 16);
            this.lblIslemSayisi.Text = "0";
            // 
            // lblBasariliBaslik
            // 
            this.lblBasariliBaslik.Location = new System.Drawing.Point(190, 14);
            this.lblBasariliBaslik.Name = "lblBasariliBaslik";
            this.lblBasariliBaslik.Size = new System.Drawing.Size(70, 16);
            this.lblBasariliBaslik.Text = "Başarılı :";
            // 
            // lblBasarili
            // 
            this.lblBasarili.Location = new System.Drawing.Point(263, 14);
            this.lblBasarili.Name = "lblBasarili";
            this.lblBasarili.Size = new System.Drawing.Size(60, 16);
            this.lblBasarili.Text = "0";
            // 
            // lblBasarisizBaslik
            // 
            this.lblBasarisizBaslik.Location = new System.Drawing.Point(348, 14);
            this.lblBasarisizBaslik.Name = "lblBasarisizBaslik";
            this.lblBasarisizBaslik.Size = new System.Drawing.Size(80, 16);
            this.lblBasarisizBaslik.Text = "Başarısız :";
            // 
            // lblBasarisiz
            // 
            this.lblBasarisiz.Location = new System.Drawing.Point(431, 14);
            this.lblBasarisiz.Name = "lblBasarisiz";
            this.lblBasarisiz.Size = new System.Drawing.Size(60, 16);
            this.lblBasarisiz.Text = "0";
            // 
            // txtDurum
            // 
            this.txtDurum.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDurum.Location = new System.Drawing.Point(12, 40);
            this.txtDurum.Name = "txtDurum";
            this.txtDurum.Size = new System.Drawing.Size(760, 370);
            this.txtDurum.TabIndex = 0;
            // 
            // btnKapat
            // 
            this.btnKapat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKapat.Location = new System.Drawing.Point(655, 420);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(117, 29);
            this.btnKapat.TabIndex = 1;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // FrmDurumMesaj
            // 
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.lblIslemSayisiBaslik);
            this.Controls.Add(this.lblIslemSayisi);
            this.Controls.Add(this.lblBasariliBaslik);
            this.Controls.Add(this.lblBasarili);
            this.Controls.Add(this.lblBasarisizBaslik);
            this.Controls.Add(this.lblBasarisiz);
            this.Controls.Add(this.txtDurum);
            this.Controls.Add(this.btnKapat);
            this.Name = "FrmDurumMesaj";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gönderim Sonucu";
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.LabelControl lblIslemSayisiBaslik;
        private DevExpress.XtraEditors.LabelControl lblBasariliBaslik;
        private DevExpress.XtraEditors.LabelControl lblBasarisizBaslik;
        public DevExpress.XtraEditors.LabelControl lblIslemSayisi;
        public DevExpress.XtraEditors.LabelControl lblBasarili;
        public DevExpress.XtraEditors.LabelControl lblBasarisiz;
        public DevExpress.XtraEditors.MemoEdit txtDurum;
        private DevExpress.XtraEditors.SimpleButton btnKapat;
    }
}
