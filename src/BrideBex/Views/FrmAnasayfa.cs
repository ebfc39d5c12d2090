/*
 * Main window. It fills the E-Fatura and E-İrsaliye menus in code and opens each chosen list, or
 * the settings screen, as a new DevExpress tab. Every menu click creates a fresh Fatura control
 * for its FaturaTur, passing along the connection, the shared Sorgu, the company and the
 * permission objects from login. Several tabs of the same list can therefore be open at once, all
 * working through one SqlCommand.
 */
using BrideBex.Enums;
using BrideBex.Modules;
using IDUtils.Genel;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BrideBex.Views
{
    /// <summary>
    /// Ana pencere: menüden açılan ekranlar tabbedView'da sekme olarak durur. Ekranlar girişte
    /// açılan bağlantıyı ve Sorgu'yu ortak kullanır.
    /// </summary>
    public partial class FrmAnasayfa : Form
    {
        /// <summary>
        /// Held only so they can be handed on to the screens this window opens.
        /// </summary>
        readonly SqlConnection Baglanti;
        readonly SqlCommand Sorgu;
        readonly SirketBilgileri Sirket;
        readonly Yetki Yetki;

        public FrmAnasayfa(SqlConnection baglanti, SqlCommand sorgu, SirketBilgileri sirket, Yetki yetki)
        {
            // Must run before the MenuEkle calls, since it creates the mnuEFatura and mnuEIrsaliye
            // items they add to.
            InitializeComponent();
            Baglanti = baglanti;
            Sorgu = sorgu;
            Sirket = sirket;
            Yetki = yetki;
            Text = "BrideBex E-Dönüşüm - " + sirket.SirketAdi + " / " + sirket.KullaniciAdi;
            MenuEkle(mnuEFatura, "Fatura Taslakları", FaturaTur.FaturaTaslak);
            MenuEkle(mnuEFatura, "Gelen Faturalar", FaturaTur.GelenFatura);
            MenuEkle(mnuEFatura, "Gelen Fatura Arşivi", FaturaTur.GelenArsiv);
            MenuEkle(mnuEFatura, "Gelen İptaller", FaturaTur.GelenIptaller);
            MenuEkle(mnuEFatura, "Giden Faturalar", FaturaTur.GidenFatura);
            MenuEkle(mnuEFatura, "Giden Fatura Arşivi", FaturaTur.GidenArsiv);
            MenuEkle(mnuEFatura, "Giden İptaller", FaturaTur.GidenIptaller);
            MenuEkle(mnuEIrsaliye, "İrsaliye Taslakları", FaturaTur.İrsaliyeTaslak);
            MenuEkle(mnuEIrsaliye, "Gelen İrsaliyeler", FaturaTur.GelenIrsaliye);
            MenuEkle(mnuEIrsaliye, "Gelen İrsaliye Arşivi", FaturaTur.GelenIrsaliyeArsiv);
            MenuEkle(mnuEIrsaliye, "Giden İrsaliyeler", FaturaTur.GidenIrsaliye);
            MenuEkle(mnuEIrsaliye, "Giden İrsaliye Arşivi", FaturaTur.GidenIrsaliyeArsiv);
            MenuEkle(mnuEIrsaliye, "Giden İrsaliye İptalleri", FaturaTur.GidenIrsaliyeIptaller);
        }

        void MenuEkle(ToolStripMenuItem ust, string baslik, FaturaTur faturaTur)
        {
            // The lambda captures this call's baslik and faturaTur, so each item opens its own
            // list type, and every click builds a new Fatura rather than reusing an open tab.
            ust.DropDownItems.Add(baslik, null, (s, e) => EkranAc(new Fatura(Baglanti, Sorgu, Sirket, Yetki, faturaTur), baslik));
        }

        private void mnuAyarlar_Click(object sender, EventArgs e)
        {
            // Ayarlar receives only Sorgu and Sirket, not the connection or the permissions.
            EkranAc(new Ayarlar(Sorgu, Sirket), "E-Dönüşüm Ayarları");
        }

        /// <summary>
        /// Ekranı başlığıyla yeni bir sekmede açar ve öne getirir.
        /// </summary>
        public void EkranAc(Control ekran, string baslik)
        {
            // The caption is attached to the control before AddDocument so the tab is created with
            // it; ActivateDocument then brings the tab to the front. No check looks for a tab
            // already open with the same caption.
            DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentSettings documentSettings = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentSettings();
            documentSettings.Caption = baslik;
            DevExpress.Utils.Base.BasePropertiesProvider.Attach(ekran, documentSettings);
            tabbedView.AddDocument(ekran);
            tabbedView.ActivateDocument(ekran);
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The DocumentManager and TabbedView were created with this container, so disposing it
            // disposes them too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer adds no items under mnuEFatura or mnuEIrsaliye; the constructor fills them
        /// after this method returns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuAyarlar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEFatura = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEIrsaliye = new System.Windows.Forms.ToolStripMenuItem();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEFatura,
            this.mnuEIrsaliye,
            this.mnuAyarlar});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1264, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // mnuEFatura
            // 
            this.mnuEFatura.Name = "mnuEFatura";
            this.mnuEFatura.Text = "E-Fatura";
            // 
            // mnuEIrsaliye
            // 
            this.mnuEIrsaliye.Name = "mnuEIrsaliye";
            this.mnuEIrsaliye.Text = "E-İrsaliye";
            // 
            // mnuAyarlar
            // 
            this.mnuAyarlar.Name = "mnuAyarlar";
            this.mnuAyarlar.Text = "Ayarlar";
            this.mnuAyarlar.Click += new System.EventHandler(this.mnuAyarlar_Click);
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.View = this.tabbedView;
            // 
            // FrmAnasayfa
            // 
            this.ClientSize = new System.Drawing.Size(1264, 841);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmAnasayfa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuAyarlar;
        private System.Windows.Forms.ToolStripMenuItem mnuEFatura;
        private System.Windows.Forms.ToolStripMenuItem mnuEIrsaliye;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        public DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView;
    }
}
