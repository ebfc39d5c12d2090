/*
 * Starts the desktop app. A login dialog supplies the SQL connection, a shared SqlCommand and the
 * company details. The user's e-transformation settings are then loaded into UserInformation, and
 * only after that does the main window run. ParametreleriYukle must come before FrmAnasayfa
 * because the invoice screens read integrator, credentials and series straight from
 * UserInformation. A cancelled login ends the program without touching the database.
 */
using BrideBex.Entities;
using BrideBex.Enums;
using BrideBex.Views;
using IDUtils.Genel;
using IDUtils.Hata;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;

namespace BrideBex
{
    public static class Program
    {
        /// <summary>
        /// Giriş, kullanıcının e-Dönüşüm ayarları, ardından ana pencere.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The using block keeps the login form in scope until Application.Run returns, so the
            // Baglanti, Sorgu and Sirket read from it stay reachable for the whole session.
            using (FrmGiris giris = new FrmGiris())
            {
                // Any result other than OK, including closing the dialog, leaves Main with nothing
                // loaded.
                if (giris.ShowDialog() != DialogResult.OK) return;
                ParametreleriYukle(giris.Sorgu, giris.Sirket);
                Application.Run(new FrmAnasayfa(giris.Baglanti, giris.Sorgu, giris.Sirket, new Yetki()));
            }
        }

        /// <summary>
        /// Ayarlar'ın kullanıcı adına sakladığı e-Dönüşüm parametrelerini UserInformation'a okur,
        /// böylece Fatura ekranları Ayarlar açılmadan kayıtlı entegratörü ve serileri kullanır.
        /// </summary>
        public static void ParametreleriYukle(SqlCommand Sorgu, SirketBilgileri Sirket)
        {
            try
            {
                // Sorgu is shared by every screen, so its parameters, text and type are reset
                // before each use; parameters left over from an earlier query would otherwise be
                // sent along to the procedure.
                Sorgu.Parameters.Clear();
                Sorgu.CommandText = "p_ParametrelerKullanici";
                Sorgu.CommandType = CommandType.StoredProcedure;
                Sorgu.Parameters.AddWithValue("@Kullanici", Sirket.KullaniciAdi);
                using (SqlDataReader dr = Sorgu.ExecuteReader())
                {
                    // Each row is one name/value pair. Names not handled below are ignored, and if
                    // a name repeats, the last row read wins.
                    while (dr.Read())
                    {
                        string Deger = Convert.ToString(dr["Deger"]);
                        switch (Convert.ToString(dr["ParametreAdi"]))
                        {
                            case "Entegrator":
                                // Only an exact, case-sensitive match selects the first option; an
                                // empty or unknown value falls back to Entegrator.EDM.
                                UserInformation.Entegrator = Deger == "DigitalPlanet" ? Entegrator.DigitalPlanet : Entegrator.EDM;
                                break;
                            case "FirmaKodu":
                                UserInformation.FirmaKodu = Deger;
                                break;
                            case "ApiKullaniciAdi":
                                UserInformation.ApiUserName = Deger;
                                break;
                            case "ApiSifre":
                                UserInformation.ApiPassword = Deger;
                                break;
                            case "PortalKullaniciAdi":
                                UserInformation.PortalUserName = Deger;
                                break;
                            case "PortalSifre":
                                UserInformation.PortalPassword = Deger;
                                break;
                            case "VarsayilanEFaturaSeri":
                                UserInformation.EFaturaSeri = Deger;
                                break;
                            case "VarsayilanEArsivSeri":
                                UserInformation.EArsivSeri = Deger;
                                break;
                            case "VarsayilanEIrsaliyeSeri":
                                UserInformation.EIrsaliyeSeri = Deger;
                                break;
                        }
                    }
                }
            }
            catch (Exception xHata)
            {
                // Errors are logged through YKHata.Kaydet and swallowed, so the main window still
                // opens with whatever UserInformation values were set before the failure.
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), "BrideBex.Program", MethodBase.GetCurrentMethod().Name, Application.ProductVersion, xHata.Message, xHata.ToString());
            }
        }
    }
}
