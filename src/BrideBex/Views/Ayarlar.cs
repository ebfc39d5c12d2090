/*
 * Lets a user view and edit the e-document settings that the database keeps per user, and maintain
 * the invoice counter rows shown in the grid. Every database call goes through the one SqlCommand
 * passed to the constructor, so each method clears its parameters and resets CommandText and
 * CommandType before executing. On construction the saved parameters are read into the editors and
 * the counter grid is filled. Double-clicking a grid row copies it into the counter editors, and
 * save and delete then act on the row whose ID is kept in txtSeri.Tag. The main save button writes
 * each setting as a separate stored procedure call and then copies the values into
 * UserInformation.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using BrideBex.Controllers;
using BrideBex.Enums;
using BrideBex.Entities;
using IDUtils;
using IDUtils.Genel;
using IDUtils.Hata;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace BrideBex.Views
{
    public partial class Ayarlar : UserControl
    {
        /// <summary>
        /// Shared by every method in this control and never replaced or disposed here, so its
        /// connection must stay usable for as long as the control exists.
        /// </summary>
        SqlCommand Sorgu;
        /// <summary>
        /// Supplies the user name sent with every parameter read and write. Its EIrsaliyeKullan
        /// flag decides whether the default e-waybill series is loaded and saved.
        /// </summary>
        SirketBilgileri Sirket;
        public Ayarlar(SqlCommand sorgu, SirketBilgileri sirket)
        {
            InitializeComponent();
            Sorgu = sorgu;
            Sirket = sirket;
            // Runs before the grid is filled so the editors show the stored values. Setting a
            // radio button here fires its CheckedChanged handler, which sets whether the company
            // code field is visible.
            ParametreOku();
            // The grid starts from element 0 of the HelperTools.SayacGetir result for all counter
            // types. Later refreshes go through the local SayacGetir, which binds a DataTable
            // instead.
            grFaturaSayaci.DataSource = HelperTools.SayacGetir(Sorgu, SayacTipi.Tumu, "")[0];
            // Two passes offer only the current year and then the year before it, in that order,
            // because Yil is decremented after each add.
            int Yil = DateTime.Now.Year;
            for (int i = 0; i < 2; i++)
            {
                txtYil.Properties.Items.Add(Yil);
                Yil -= 1;
            }
        }

        private void btnSayacKaydet_Click(object sender, EventArgs e)
        {
            try
            {
                // All five values must be filled in. The XSLT check uses the Tag, which holds file
                // contents loaded by the file picker or from a grid row, not the file name shown
                // in the box.
                if (txtSeri.Text != "" && txtSayacTipi.Text != "" && txtFaturaNo.Text != "" && txtXSLTAdi.Text != "" && txtXSLTAdi.Tag != "")
                {
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.StoredProcedure;
                    Sorgu.CommandText = "p_GibFaturaSayaciKaydet";
                    Sorgu.Parameters.AddWithValue("@SayacTipi", txtSayacTipi.Text);
                    Sorgu.Parameters.AddWithValue("@Seri", txtSeri.Text);
                    Sorgu.Parameters.AddWithValue("@FaturaNo", txtFaturaNo.Text);
                    Sorgu.Parameters.AddWithValue("@xslt", txtXSLTAdi.Tag);
                    Sorgu.Parameters.AddWithValue("@xsltDosyaAdi", txtXSLTAdi.Text);
                    // -1 is sent when no grid row was loaded, or after SayacTemizle cleared the
                    // Tag. Otherwise this sends the ID of the row picked by double click.
                    Sorgu.Parameters.AddWithValue("@ID", txtSeri.Tag == null ? -1 : txtSeri.Tag);
                    // The validation above does not check the year, so this text may be empty.
                    Sorgu.Parameters.AddWithValue("@Yil", txtYil.Text);
                    Sorgu.ExecuteNonQuery();
                    // Clearing first resets the ID Tag, so a second click on save cannot reuse the
                    // old row ID. The grid is then reloaded from the database.
                    SayacTemizle();
                    SayacGetir(SayacTipi.Tumu, null);
                    new FrmTamam("Fatura Sayacı Kayıt Edildi...").ShowDialog();
                }
                else
                    new FrmTamam("Fatura Sayaç Bilgilerini Kontrol Ediniz !!!").ShowDialog();
            }
            catch (Exception xHata)
            {
                // Any failure, including one inside the stored procedure call, is passed to
                // YKHata.Kaydet together with the shared command and the name of this method.
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, xHata.Message, xHata.ToString());
            }
        }

        private void btnSayacSil_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a counter loaded by a grid double click has an ID in the Tag. After Temizle
                // or a save the Tag is null, so the user is asked to pick a row first.
                if (txtSeri.Tag != null)
                {
                    DialogResult dialogResult = MessageBox.Show("Fatura Sayacını Silmek İstediğinize \nEmin Misiniz ? ", "UYARI", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        Sorgu.Parameters.Clear();
                        Sorgu.CommandType = CommandType.StoredProcedure;
                        Sorgu.CommandText = "p_GibFaturaSayaciSil";
                        Sorgu.Parameters.AddWithValue("@ID", txtSeri.Tag == null ? -1 : txtSeri.Tag);
                        Sorgu.ExecuteNonQuery();
                        SayacTemizle();
                        SayacGetir(SayacTipi.Tumu, null);
                        new FrmTamam("Fatura Sayacı Silindi...").ShowDialog();
                    }
                }
                else
                    new FrmTamam("Silmek İstediğiniz Fatura Sayacını Seçiniz...").ShowDialog();
            }
            catch (Exception xHata)
            {
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, xHata.Message, xHata.ToString());
            }
        }

        private void btnSayacTemizle_Click(object sender, EventArgs e)
        {
            SayacTemizle();
        }

        /// <summary>
        /// Resets both Tags as well as the text. The next save is then sent with ID -1 and needs a
        /// newly chosen XSLT file.
        /// </summary>
        private void SayacTemizle()
        {
            txtSeri.Tag = null;
            txtSeri.Text = "";
            txtSayacTipi.Text = "";
            txtFaturaNo.Text = "";
            txtXSLTAdi.Text = "";
            txtYil.Text = "";
            txtXSLTAdi.Tag = null;
        }

        /// <summary>
        /// Works in two modes. For Tumu it sends an empty type, binds the result to the grid and
        /// returns an empty list. For a single type it returns the Seri value of each row and
        /// leaves the grid alone.
        /// </summary>
        private List<string> SayacGetir(SayacTipi Sayac, string Yil)
        {
            List<string> Mevcut = new List<string>();
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.StoredProcedure;
                Sorgu.CommandText = "p_GibFaturaSayaciGetir";
                // The enum name gets a dash after each capital E. For example, EArşiv becomes
                // E-Arşiv and Eİrsaliye becomes E-İrsaliye.
                Sorgu.Parameters.AddWithValue("@SayacTipi", Sayac == SayacTipi.Tumu ? "" : Sayac.ToString().Replace("E", "E-"));
                Sorgu.Parameters.AddWithValue("@Yil", Yil);
                if (Sayac == SayacTipi.Tumu)
                {
                    DataTable dtSayac = new DataTable();
                    SqlDataAdapter sda = new SqlDataAdapter(Sorgu);
                    sda.Fill(dtSayac);
                    grFaturaSayaci.DataSource = dtSayac;
                }
                else
                {
                    // The reader is closed before the method returns, because the shared command
                    // cannot run another query on its connection while a reader is open.
                    using (SqlDataReader dr = Sorgu.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            Mevcut.Add(dr["Seri"].ToString());
                        }
                        dr.Close();
                    }
                }
            }
            catch (Exception xHata)
            {
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, xHata.Message, xHata.ToString());
            }
            // On an error the list holds only the rows read so far, possibly none.
            return Mevcut;
        }

        /// <summary>
        /// Each popup reloads the list, so counters added in the grid appear without reopening the
        /// control. Only this editor uses the HelperTools lookup; the other two series editors use
        /// the local SayacGetir.
        /// </summary>
        private void txtEFaturaSeri_QueryPopUp(object sender, CancelEventArgs e)
        {
            txtEFaturaSeri.Properties.Items.Clear();
            txtEFaturaSeri.Properties.Items.AddRange(HelperTools.SayacGetir(Sorgu, SayacTipi.EFatura, null));
        }

        private void txtEArsivSeri_QueryPopUp(object sender, CancelEventArgs e)
        {
            txtEArsivSeri.Properties.Items.Clear();
            txtEArsivSeri.Properties.Items.AddRange(SayacGetir(SayacTipi.EArşiv, null));
        }

        private void txtEIrsaliyeSeri_QueryPopUp(object sender, CancelEventArgs e)
        {
            txtEIrsaliyeSeri.Properties.Items.Clear();
            txtEIrsaliyeSeri.Properties.Items.AddRange(SayacGetir(SayacTipi.Eİrsaliye, null));
        }

        /// <summary>
        /// Each setting is saved by its own stored procedure call. If one throws, the settings
        /// before it stay saved, the rest are skipped and UserInformation keeps its old values.
        /// </summary>
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            try
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", "Ayarlar Kayıt Ediliyor...");
                // With neither radio button checked an empty string is stored, while
                // UserInformation.Entegrator below becomes DigitalPlanet.
                ParametreKaydet("E-Donusum", "Entegrator", txtEDM.Checked ? "EDM" : txtDigitalPlanet.Checked ? "DigitalPlanet" : "");
                ParametreKaydet("E-Donusum", "FirmaKodu", txtFirmaKodu.Text);
                ParametreKaydet("E-Donusum", "ApiKullaniciAdi", txtApiKullaniciAdi.Text);
                ParametreKaydet("E-Donusum", "ApiSifre", txtApiSifre.Text);
                ParametreKaydet("E-Donusum", "PortalKullaniciAdi", txtPortalKullaniciAdi.Text);
                ParametreKaydet("E-Donusum", "PortalSifre", txtPortalSifre.Text);
                ParametreKaydet("E-Donusum", "VarsayilanEFaturaSeri", txtEFaturaSeri.Text);
                ParametreKaydet("E-Donusum", "VarsayilanEArsivSeri", txtEArsivSeri.Text);
                // Saves the Text of each checked combo, which is its display text and not the
                // GrupKodID values. ParametreOku writes the same text back into Text.
                ParametreKaydet("E-Donusum", "TaslakFiltrelemeBelgeGrubu1", txtBelgeGrubu1.Text);
                ParametreKaydet("E-Donusum", "TaslakFiltrelemeBelgeGrubu2", txtBelgeGrubu2.Text);
                // Check boxes are stored as E when checked and H otherwise. ParametreOku treats
                // only E as checked.
                ParametreKaydet("E-Donusum", "IrsaliyeBilgileriniGonderme", txtIrsaliyeBilgileriniGonderme.Checked ? "E" : "H");
                ParametreKaydet("E-Donusum", "StokKodEkle", txtStokKodEkle.Checked ? "E" : "H");
                ParametreKaydet("E-Donusum", "StokAciklamaEkle", txtStokAciklamaEkle.Checked ? "E" : "H");
                ParametreKaydet("E-Donusum", "BarkodEkle", txtBarkodEkle.Checked ? "E" : "H");
                ParametreKaydet("E-Donusum", "SeriNoEkle", txtSeriNoEkle.Checked ? "E" : "H");
                ParametreKaydet("E-Donusum", "CariBakiyeEkle", txtCariBakiyeEkle.Checked ? "E" : "H");
                // Skipped when e-waybill use is off, which leaves the stored value as it was.
                // UserInformation.EIrsaliyeSeri is still set from the box below.
                if (Sirket.Parametreler.EIrsaliyeKullan) ParametreKaydet("E-Donusum", "VarsayilanEIrsaliyeSeri", txtEIrsaliyeSeri.Text);
                UserInformation.Entegrator = txtEDM.Checked ? Entegrator.EDM : Entegrator.DigitalPlanet;
                UserInformation.FirmaKodu = txtFirmaKodu.Text;
                UserInformation.ApiUserName = txtApiKullaniciAdi.Text;
                UserInformation.ApiPassword = txtApiSifre.Text;
                UserInformation.PortalUserName = txtPortalKullaniciAdi.Text;
                UserInformation.PortalPassword = txtPortalSifre.Text;
                UserInformation.EFaturaSeri = txtEFaturaSeri.Text;
                UserInformation.EArsivSeri = txtEArsivSeri.Text;
                UserInformation.EIrsaliyeSeri = txtEIrsaliyeSeri.Text;
                new FrmTamam("Ayarlar Kayıt Edildi...").ShowDialog();
            }
            catch (Exception xHata)
            {
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, xHata.Message, xHata.ToString());
            }
            finally
            {
                // Runs on success and on failure, so the wait form opened at the start is closed
                // in both cases.
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            }
        }

        /// <summary>
        /// Does not catch errors, so they reach btnKaydet_Click. That is why saving stops at the
        /// first failing setting.
        /// </summary>
        private void ParametreKaydet(string Modul, string ParametreAdi, string Deger)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandText = "p_ParametreKaydetKullanici";
            Sorgu.CommandType = CommandType.StoredProcedure;
            Sorgu.Parameters.AddWithValue("@Modul", Modul);
            Sorgu.Parameters.AddWithValue("@ParametreAdi", ParametreAdi);
            Sorgu.Parameters.AddWithValue("@Deger", Deger);
            Sorgu.Parameters.AddWithValue("@Kullanici", Sirket.KullaniciAdi);
            Sorgu.ExecuteNonQuery();
        }

        private void ParametreOku()
        {
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandText = "p_ParametrelerKullanici";
                Sorgu.CommandType = CommandType.StoredProcedure;
                Sorgu.Parameters.AddWithValue("@Kullanici", Sirket.KullaniciAdi);
                using (SqlDataReader dr = Sorgu.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Matching below uses ParametreAdi alone, and unknown names are ignored.
                        // An Entegrator value other than EDM or DigitalPlanet leaves both radio
                        // buttons as they are.
                        string Modul = Convert.ToString(dr["Modul"]);
                        string ParametreAdi = Convert.ToString(dr["ParametreAdi"]);
                        string Deger = Convert.ToString(dr["Deger"]);
                        switch (ParametreAdi)
                        {
                            case "Entegrator":
                                if (Deger == "EDM")
                                    txtEDM.Checked = true;
                                else if (Deger == "DigitalPlanet")
                                    txtDigitalPlanet.Checked = true;
                                break;
                            case "FirmaKodu":
                                txtFirmaKodu.Text = Deger;
                                break;
                            case "ApiKullaniciAdi":
                                txtApiKullaniciAdi.Text = Deger;
                                break;
                            case "ApiSifre":
                                txtApiSifre.Text = Deger;
                                break;
                            case "PortalKullaniciAdi":
                                txtPortalKullaniciAdi.Text = Deger;
                                break;
                            case "PortalSifre":
                                txtPortalSifre.Text = Deger;
                                break;
                            case "VarsayilanEFaturaSeri":
                                txtEFaturaSeri.Text = Deger;
                                break;
                            case "VarsayilanEArsivSeri":
                                txtEArsivSeri.Text = Deger;
                                break;
                            case "VarsayilanEIrsaliyeSeri":
                                // Ignored unless the company uses e-waybills, which matches the
                                // check on the save side.
                                if (Sirket.Parametreler.EIrsaliyeKullan) txtEIrsaliyeSeri.Text = Deger;
                                break;
                            case "TaslakFiltrelemeBelgeGrubu1":
                                txtBelgeGrubu1.Text = Deger;
                                break;
                            case "TaslakFiltrelemeBelgeGrubu2":
                                txtBelgeGrubu2.Text = Deger;
                                break;
                            case "IrsaliyeBilgileriniGonderme":
                                // Only the exact value E checks the box. H, an empty value from a
                                // database null, or anything else leaves it unchecked.
                                txtIrsaliyeBilgileriniGonderme.Checked = (Deger == "E");
                                break;
                            case "StokKodEkle":
                                txtStokKodEkle.Checked = (Deger == "E");
                                break;
                            case "StokAciklamaEkle":
                                txtStokAciklamaEkle.Checked = (Deger == "E");
                                break;
                            case "BarkodEkle":
                                txtBarkodEkle.Checked = (Deger == "E");
                                break;
                            case "SeriNoEkle":
                                txtSeriNoEkle.Checked = (Deger == "E");
                                break;
                            case "CariBakiyeEkle":
                                txtCariBakiyeEkle.Checked = (Deger == "E");
                                break;
                        }
                    }
                    dr.Close();
                }
            }
            catch (Exception xHata)
            {
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, xHata.Message, xHata.ToString());
            }
        }

        private void gvFaturaSayaci_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Copies the focused row into the editors. The ID goes into txtSeri.Tag and the
                // full XSLT text into txtXSLTAdi.Tag, so a later save or delete sends that row's
                // ID.
                txtSeri.Tag = Convert.ToInt32(gvFaturaSayaci.GetRowCellValue(gvFaturaSayaci.FocusedRowHandle, "ID"));
                txtSeri.Text = Convert.ToString(gvFaturaSayaci.GetRowCellValue(gvFaturaSayaci.FocusedRowHandle, "Seri"));
                txtSayacTipi.Text = Convert.ToString(gvFaturaSayaci.GetRowCellValue(gvFaturaSayaci.FocusedRowHandle, "SayacTipi"));
                txtFaturaNo.Text = Convert.ToString(gvFaturaSayaci.GetRowCellValue(gvFaturaSayaci.FocusedRowHandle, "FaturaNo"));
                txtXSLTAdi.Text = Convert.ToString(gvFaturaSayaci.GetRowCellValue(gvFaturaSayaci.FocusedRowHandle, "XSLTDosyaAdi"));
                txtXSLTAdi.Tag = Convert.ToString(gvFaturaSayaci.GetRowCellValue(gvFaturaSayaci.FocusedRowHandle, "XSLT"));
                txtYil.Text = Convert.ToString(gvFaturaSayaci.GetRowCellValue(gvFaturaSayaci.FocusedRowHandle, "Yil"));
            }
            catch (Exception xHata)
            {
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, xHata.Message, xHata.ToString());
            }
        }

        private void txtBelgeGrubu1_QueryPopUp(object sender, CancelEventArgs e)
        {
            // The list is queried again on each popup. The table is expected to contain GrupIsim
            // and GrupKodID, the display and value members set in the designer.
            txtBelgeGrubu1.Properties.DataSource = GrupKoduGetir("FaturaGrupKodu1");
        }
        private void txtBelgeGrubu2_QueryPopUp(object sender, CancelEventArgs e)
        {
            txtBelgeGrubu2.Properties.DataSource = GrupKoduGetir("FaturaGrupKodu2");
        }

        /// <summary>
        /// Returns an empty table when the query fails, so the popup opens with no items instead of
        /// throwing.
        /// </summary>
        private DataTable GrupKoduGetir(string Tur)
        {
            DataTable dt = new DataTable();

            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandText = "dbo.p_GrupKodlariGetir";
                Sorgu.Parameters.AddWithValue("@Tur", Tur);
                Sorgu.CommandType = CommandType.StoredProcedure;
                using (SqlDataAdapter da = new SqlDataAdapter(Sorgu))
                {
                    da.Fill(dt);
                }
            }
            catch (Exception xHata)
            {
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, xHata.Message, xHata.ToString());
            }

            return dt;
        }

        private void txtXSLTAdi_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                OpenFileDialog dosya = new OpenFileDialog();
                dosya.Filter = "|*.XSLT";
                dosya.ShowDialog();
                // FileName stays empty when the dialog is cancelled, which leaves the current file
                // as it was. Otherwise the Tag takes the whole file contents and the box shows
                // only the file name.
                if (dosya.FileName != "")
                {
                    txtXSLTAdi.Tag = File.ReadAllText(dosya.FileName);
                    txtXSLTAdi.Text = dosya.SafeFileName;
                }
            }
            catch (Exception xHata)
            {
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, xHata.Message, xHata.ToString());
            }
        }

        private void txtEDM_CheckedChanged(object sender, EventArgs e)
        {
            // EDM hides the company code field and Digital Planet shows it. Unchecking one does
            // nothing here, because the other button's handler sets the state when it becomes
            // checked.
            if (txtEDM.Checked) lyFirmaKodu.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        private void txtDigitalPlanet_CheckedChanged(object sender, EventArgs e)
        {
            if (txtDigitalPlanet.Checked) lyFirmaKodu.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }
    }
}
