/*
 * Login dialog: the constructor loads the company list from the control panel, and the Giriş
 * button asks the panel to check the user name and password for the chosen company. On success it
 * opens one SqlConnection to that company's database and wraps it in a SqlCommand. It then fills
 * Sirket and closes with DialogResult.OK, so the caller reads Sirket, Baglanti and Sorgu after the
 * dialog returns. Failures in either step are shown in lblMesaj and are not passed on to the
 * caller.
 */
using BRIRODOR.Controllers;
using BRIRODOR.Models;
using IDUtils.Genel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BrideBex.Views
{
    /// <summary>
    /// Giriş: kontrol panelinin şirketleri, kullanıcı ve şifre. Başarılı girişte şirketin
    /// veritabanına tek bir bağlantı ve onun üzerinde ekranların ortak kullandığı Sorgu açılır.
    /// </summary>
    public partial class FrmGiris : Form
    {
        /// <summary>
        /// One panel instance serves the company list, the login check and the connection string.
        /// </summary>
        readonly FlapKontrolPaneli kontrolPaneli = new FlapKontrolPaneli();
        /// <summary>
        /// These three stay null until Login succeeds. The opened connection is never closed here,
        /// so it belongs to whoever reads Baglanti.
        /// </summary>
        public SirketBilgileri Sirket;
        public SqlConnection Baglanti;
        public SqlCommand Sorgu;

        public FrmGiris()
        {
            InitializeComponent();
            try
            {
                // Task.Run: panelin async çağrıları formun eşzamanlama bağlamına dönmeden biter.
                List<Sirket> sirketler = Task.Run(() => kontrolPaneli.GetAllCompany()).Result;
                // The combo shows SirketAdi (DisplayMember is set in InitializeComponent). An
                // empty list leaves SelectedItem null, which Login rejects as "Şirket Seçiniz!".
                cmbSirket.DataSource = sirketler;
            }
            catch (Exception xHata)
            {
                // .Result wraps task failures in an AggregateException, and GetBaseException
                // unwraps it to the innermost message.
                lblMesaj.Text = "Şirket listesi alınamadı: " + xHata.GetBaseException().Message;
            }
        }

        /// <summary>
        /// Kontrol paneline sorar; reddedilirse sebebini formda gösterir ve false döner.
        /// </summary>
        public bool Login(Sirket sirket, string kullaniciAdi, string sifre)
        {
            // Clears any message left by an earlier attempt.
            lblMesaj.Text = "";
            if (sirket == null)
            {
                lblMesaj.Text = "Şirket Seçiniz!";
                return false;
            }
            // Blocks until the panel answers. A failure here surfaces as an exception to
            // btnGiris_Click, not as a false return.
            SirketBilgileri bilgi = Task.Run(() => kontrolPaneli.Login(kullaniciAdi, sifre, sirket.SirketID)).Result;
            // A null answer and an answer with an empty user name both count as rejection.
            if (string.IsNullOrEmpty(bilgi?.KullaniciAdi))
            {
                lblMesaj.Text = "Kullanıcı adı veya şifre hatalı!";
                return false;
            }
            // The id always comes from the chosen item. Name and database come from the panel's
            // answer and fall back to the list item only when the panel returns null.
            bilgi.SirketID = sirket.SirketID;
            bilgi.SirketAdi = bilgi.SirketAdi ?? sirket.SirketAdi;
            bilgi.VeritabaniAdi = bilgi.VeritabaniAdi ?? sirket.VeritabaniAdi;
            // Sirket is assigned last, so if Open throws, Sirket keeps its previous value and the
            // exception reaches the caller.
            Baglanti = new SqlConnection(kontrolPaneli.GetConnectionString(bilgi.VeritabaniAdi));
            Baglanti.Open();
            Sorgu = new SqlCommand { Connection = Baglanti };
            Sirket = bilgi;
            return true;
        }

        private void btnGiris_Click(object sender, EventArgs e)
        {
            try
            {
                // `as` gives null when nothing is selected, which Login reports as a message
                // instead of throwing.
                if (Login(cmbSirket.SelectedItem as Sirket, txtKullaniciAdi.Text, txtSifre.Text))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception xHata)
            {
                // Catches panel failures as well as a failed Open of the company database.
                lblMesaj.Text = "Bağlantı kurulamadı: " + xHata.GetBaseException().Message;
            }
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
            this.lblSirket = new System.Windows.Forms.Label();
            this.cmbSirket = new System.Windows.Forms.ComboBox();
            this.lblKullaniciAdi = new System.Windows.Forms.Label();
            this.txtKullaniciAdi = new System.Windows.Forms.TextBox();
            this.lblSifre = new System.Windows.Forms.Label();
            this.txtSifre = new System.Windows.Forms.TextBox();
            this.btnGiris = new System.Windows.Forms.Button();
            this.lblMesaj = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSirket
            // 
            this.lblSirket.Location = new System.Drawing.Point(20, 23);
            this.lblSirket.Name = "lblSirket";
            this.lblSirket.Size = new System.Drawing.Size(90, 20);
            this.lblSirket.Text = "Şirket";
            // 
            // cmbSirket
            // 
            this.cmbSirket.DisplayMember = "SirketAdi";
            this.cmbSirket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSirket.Location = new System.Drawing.Point(115, 20);
            this.cmbSirket.Name = "cmbSirket";
            this.cmbSirket.Size = new System.Drawing.Size(220, 24);
            this.cmbSirket.TabIndex = 0;
            // 
            // lblKullaniciAdi
            // 
            this.lblKullaniciAdi.Location = new System.Drawing.Point(20, 58);
            this.lblKullaniciAdi.Name = "lblKullaniciAdi";
            this.lblKullaniciAdi.Size = new System.Drawing.Size(90, 20);
            this.lblKullaniciAdi.Text = "Kullanıcı Adı";
            // 
            // txtKullaniciAdi
            // 
            this.txtKullaniciAdi.Location = new System.Drawing.Point(115, 55);
            this.txtKullaniciAdi.Name = "txtKullaniciAdi";
            this.txtKullaniciAdi.Size = new System.Drawing.Size(220, 24);
            this.txtKullaniciAdi.TabIndex = 1;
            // 
            // lblSifre
            // 
            this.lblSifre.Location = new System.Drawing.Point(20, 93);
            this.lblSifre.Name = "lblSifre";
            this.lblSifre.Size = new System.Drawing.Size(90, 20);
            this.lblSifre.Text = "Şifre";
            // 
            // txtSifre
            // 
            this.txtSifre.Location = new System.Drawing.Point(115, 90);
            this.txtSifre.Name = "txtSifre";
            this.txtSifre.Size = new System.Drawing.Size(220, 24);
            this.txtSifre.TabIndex = 2;
            this.txtSifre.UseSystemPasswordChar = true;
            // 
            // btnGiris
            // 
            this.btnGiris.Location = new System.Drawing.Point(215, 125);
            this.btnGiris.Name = "btnGiris";
            this.btnGiris.Size = new System.Drawing.Size(120, 30);
            this.btnGiris.TabIndex = 3;
            this.btnGiris.Text = "Giriş";
            this.btnGiris.Click += new System.EventHandler(this.btnGiris_Click);
            // 
            // lblMesaj
            // 
            this.lblMesaj.ForeColor = System.Drawing.Color.Firebrick;
            this.lblMesaj.Location = new System.Drawing.Point(20, 165);
            this.lblMesaj.Name = "lblMesaj";
            this.lblMesaj.Size = new System.Drawing.Size(315, 40);
            // 
            // FrmGiris
            // 
            this.AcceptButton = this.btnGiris;
            this.ClientSize = new System.Drawing.Size(355, 215);
            this.Controls.Add(this.lblSirket);
            this.Controls.Add(this.cmbSirket);
            this.Controls.Add(this.lblKullaniciAdi);
            this.Controls.Add(this.txtKullaniciAdi);
            this.Controls.Add(this.lblSifre);
            this.Controls.Add(this.txtSifre);
            this.Controls.Add(this.btnGiris);
            this.Controls.Add(this.lblMesaj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmGiris";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BrideBex - Giriş";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblSirket;
        public System.Windows.Forms.ComboBox cmbSirket;
        private System.Windows.Forms.Label lblKullaniciAdi;
        public System.Windows.Forms.TextBox txtKullaniciAdi;
        private System.Windows.Forms.Label lblSifre;
        public System.Windows.Forms.TextBox txtSifre;
        private System.Windows.Forms.Button btnGiris;
        public System.Windows.Forms.Label lblMesaj;
    }
}
