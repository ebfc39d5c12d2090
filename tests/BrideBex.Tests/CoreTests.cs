/*
 * Calls BRIRODOR's public API one piece at a time: SelveNia's data helpers and saves against the
 * database from TestDb.Open, the INI reader, the registry lookup, and the two cTransfer bridges
 * over real TCP and IPC remoting channels. Every test gets a new instance, whose constructor opens
 * the connection and turns on e-invoicing for the company; Dispose closes the connection. Deger
 * runs a scalar query with the positional parameters @p0, @p1 and so on. Bilgi builds the one-row
 * header table that FaturaKaydet reads. Tests that change machine-wide state (a registry key,
 * channels, open forms) undo it in finally or with the matching call.
 */
using BRIRODOR;
using BRIRODOR.Controllers;
using BRIRODOR.Genel;
using BRIRODOR.Stok;
using BRIRODOR.Yazarkasa;
using IDUtils.Genel;
using MineTra.Fatura;
using MineTra.Genel;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;
using Xunit;

namespace BrideBex.Tests
{
    /// <summary>
    /// BRIRODOR's public calls: SelveNia against the SQL Server stand-in, the INI reader, the
    /// registry lookup and the POS bridges over real remoting channels.
    /// </summary>
    public class CoreTests : IDisposable
    {
        readonly SqlConnection baglanti = TestDb.Open("core_tests");
        readonly SqlCommand sorgu;
        /// <summary>
        /// Parametreler is not set in this initializer, yet the constructor writes to it, so
        /// SirketBilgileri must create that object itself.
        /// </summary>
        readonly SirketBilgileri sirket = new SirketBilgileri { KullaniciAdi = "admin", KullaniciID = 1, SubeID = 1 };

        public CoreTests()
        {
            sorgu = baglanti.CreateCommand();
            sirket.Parametreler.EFaturaKullan = true;
        }

        public void Dispose() => baglanti.Dispose();

        object Deger(string sql, params object[] degerler)
        {
            sorgu.Parameters.Clear();
            sorgu.CommandType = CommandType.Text;
            sorgu.CommandText = sql;
            for (int i = 0; i < degerler.Length; i++) sorgu.Parameters.AddWithValue("@p" + i, degerler[i]);
            return sorgu.ExecuteScalar();
        }

        /// <summary>
        /// Borc and Alacak are nullable so a row can leave one side out, as FisNo 3 does.
        /// </summary>
        class CariHareketleri
        {
            public string FisNo { get; set; }
            public decimal? Borc { get; set; }
            public decimal? Alacak { get; set; }
        }

        [Fact]
        public void IQueryableConvert_YuruyenBakiye()
        {
            var hareketler = new List<CariHareketleri> { new CariHareketleri { FisNo = "1", Borc = 100, Alacak = 0 },
                new CariHareketleri { FisNo = "2", Borc = 0, Alacak = 30 }, new CariHareketleri { FisNo = "3", Alacak = 100 } };
            // The running balance traces as 0 + 100 = 100 (Borç), 100 − 30 = 70 (Borç), 70 − 100 =
            // −30 (Alacak), with the missing Borc counted as 0. A negative balance is labelled
            // Alacak.
            DataTable t = SelveNia.IQueryableConvert<CariHareketleri>(hareketler.AsQueryable());
            Assert.Equal(new[] { 100m, 70m, -30m }, t.Rows.Cast<DataRow>().Select(r => (decimal)r["Bakiye"]));
            Assert.Equal(new[] { "Borç", "Borç", "Alacak" }, t.Rows.Cast<DataRow>().Select(r => (string)r["BakiyeTipi"]));
        }

        [Fact]
        public void ListToDataTable_VeKisitOlustur()
        {
            // The second row leaves Bakiye null. The column is still typed decimal and the cell
            // holds DBNull, because DataColumn does not take Nullable types.
            var liste = new BindingList<CariToplamBakiyeSatiri> { new CariToplamBakiyeSatiri { ID = 3, Bakiye = 1.5m }, new CariToplamBakiyeSatiri { ID = 5 } };
            DataTable t = SelveNia.ListToDataTable(liste, "Bakiyeler");
            Assert.Equal(("Bakiyeler", typeof(decimal), 2), (t.TableName, t.Columns["Bakiye"].DataType, t.Rows.Count));
            Assert.Equal(DBNull.Value, t.Rows[1]["Bakiye"]);
            // The values of the named column are joined with commas, so IDs 3 and 5 give "3,5".
            Assert.Equal("3,5", SelveNia.KisitOlustur(t, "ID"));
        }

        public class CariToplamBakiyeSatiri
        {
            public int ID { get; set; }
            public decimal? Bakiye { get; set; }
        }

        /// <summary>
        /// Builds a standalone one-row header with only the columns FaturaKaydet reads here. The
        /// three posting flags and Dovizli are false, EBelge is true, FaturaID is −1, there is no
        /// delivery customer, the currency is TL, and the footer discount comes from the caller.
        /// </summary>
        DataRow Bilgi(int cariId, decimal altIskonto)
        {
            var t = new DataTable();
            foreach (string s in new[] { "CariHareketineIslensin", "StokHareketineIslensin", "CariDovizHareketineIsle", "Dovizli", "EBelge" }) t.Columns.Add(s, typeof(bool));
            foreach (string s in new[] { "CariID", "AltIskontoToplam", "DovizVarsayilanKur", "FaturaID" }) t.Columns.Add(s, typeof(decimal));
            foreach (string s in new[] { "TeslimCariID", "TeslimCariIsim", "TeslimCariAdres", "TeslimCariIlce", "TeslimCariIl", "TeslimCariUlke",
                "TeslimCariTelefon", "TeslimCariCepTelefonu", "DovizKod", "DovizVarsayilanID" }) t.Columns.Add(s, typeof(string));
            DataRow r = t.Rows.Add();
            // The chained assignment sets all four flags to false.
            r["CariHareketineIslensin"] = r["StokHareketineIslensin"] = r["CariDovizHareketineIsle"] = r["Dovizli"] = false;
            r["EBelge"] = true;
            r["CariID"] = cariId; r["AltIskontoToplam"] = altIskonto; r["DovizVarsayilanKur"] = 0; r["FaturaID"] = -1;
            r["TeslimCariID"] = DBNull.Value; r["DovizKod"] = "TL";
            return r;
        }

        /// <summary>
        /// Runs once for a sale and once for a purchase. The sale writes type SF, stock moves with
        /// GC "C" and a B entry in Borc for customer 2. The purchase writes AF, GC "G" and an A
        /// entry in Alacak for customer 1. The totals checked are the same for both.
        /// </summary>
        [Theory]
        [InlineData(FatIslem.Satis, 2, "SF", "C", "B")]
        [InlineData(FatIslem.Alis, 1, "AF", "G", "A")]
        public void FaturaKaydet_FaturaStokCariVeKdvSatirlari(FatIslem islem, int cariId, string tur, string gc, string ba)
        {
            var p = new GenelParametre();
            DataTable kalemler = SelveNia.FaturaKalemDetayHesapla(Kalemler.Tablo().Ekle("STK001", 100, 2, 20, false, 10, 5).Ekle("STK003", 120, 1, 20, true), p, sorgu);
            Assert.True(SelveNia.FaturaKaydet(sorgu, sirket, baglanti, p, kalemler, Bilgi(cariId, 5.2m), islem, "a1", "", "", "", "", ""));
            // The highest FaturaID of any type is taken as the invoice just saved.
            long id = Convert.ToInt64(Deger("select max(FaturaID) from Fatura"));
            Assert.Equal(tur, Deger("select FaturaTuru from Fatura where FaturaID = @p0", id));
            Assert.Equal(320m, Convert.ToDecimal(Deger("select GenelToplam from Fatura where FaturaID = @p0", id)));
            Assert.Equal(2, Convert.ToInt32(Deger("select count(*) from StokHareketleri where UstID = @p0 and GC = @p1 and Tip = @p2", id, gc, tur)));
            Assert.Equal(5m, Convert.ToDecimal(Deger("select TemelMiktar from StokHareketleri where UstID = @p0 and StokKod = 'STK003'", id)));
            // The column read follows ba: Borc for B, Alacak for A. The customer's line is matched
            // to the invoice through its FaturaNo used as FisNo.
            Assert.Equal(320m, Convert.ToDecimal(Deger("select " + (ba == "B" ? "Borc" : "Alacak") + " from CariHareketleri where CariID = @p0 and BA = @p1 and FisNo = (select FaturaNo from Fatura where FaturaID = @p2)", cariId, ba, id)));
            Assert.Equal(54.2m, Convert.ToDecimal(Deger("select KdvTutari from FaturaKdv where UstID = @p0 and Kdv = 20", id)));
        }

        [Fact]
        public void StokHareketi_StokSeriKaydet_CikisHarfiyle()
        {
            // GirisCikis is stored as a char. Casting the enum to char gives its underlying value,
            // which the check below shows is written as "C".
            var hareket = new StokSeriHareketi { StokKod = "STK001", SeriNo = "SN-0001", GirisCikis = (char)GirisCikis.Cikis, Miktar = 1, Birim = "ADET", KayitYapanKullanici = "admin" };
            int id = new SelveNia(sorgu).StokHareketi_StokSeriKaydet(hareket);
            Assert.True(id > 0);
            Assert.Equal("C", Deger("select GC from StokSeri where ID = @p0 and SeriNo = 'SN-0001'", id));
        }

        [Fact]
        public void Stok_TopluStokGuncelle_AlanVeFiyat()
        {
            var selveNia = new SelveNia(sorgu);
            // The ID list is comma separated and may contain spaces. One field is set to one value
            // on every listed stock, and the string overload on the next line shows that text
            // fields work the same way.
            selveNia.Stok_TopluStokGuncelle("1, 2", StokAlan.KdvSatis, 8.5m);
            selveNia.Stok_TopluStokGuncelle("2", StokAlan.StokIsim, "Çizgili Defter");
            Assert.Equal(2, Convert.ToInt32(Deger("select count(*) from Stoklar where StokID in (1, 2) and KdvSatis = 8.5")));
            Assert.Equal("Çizgili Defter", Deger("select StokIsim from Stoklar where StokID = 2"));
            // The sales price 1 of stock 3 becomes its purchase price 1 (100) raised by 10.
            Assert.Equal("", selveNia.Stok_TopluStokGuncelle("admin", 3, StokAlan.FiyatGuncelle, 'S', 1, 10m, 'A', 1));
            // The empty string returned by the call above is its success result, and the new price
            // is read back from StokFiyatlari.
            Assert.Equal(110m, Convert.ToDecimal(Deger("select Fiyat from StokFiyatlari where StokID = 3 and Tip = 'S' and Sira = 1")));
        }

        [Fact]
        public void BelgeKaydet_BelgeGetir()
        {
            var selveNia = new SelveNia(sorgu);
            // Saving twice under the same key keeps one value, the later layout. A grid name that
            // was never saved reads back as an empty string.
            selveNia.BelgeKaydet(sirket, "GridAyari", "gvFatura", "", "<Layout a=\"1\" />", 4, "EFatura");
            selveNia.BelgeKaydet(sirket, "GridAyari", "gvFatura", "", "<Layout a=\"2\" />", 4, "EFatura");
            Assert.Equal("<Layout a=\"2\" />", selveNia.BelgeGetir(sirket, "GridAyari", "gvFatura", "EFatura", 4));
            Assert.Equal("", selveNia.BelgeGetir(sirket, "GridAyari", "gvTaslak", "EFatura", 4));
        }

        [Fact]
        public void DynamicCodeExecute_Formul()
        {
            // The three names in the formula take the first, second and seventh arguments, so the
            // result is 2.5 × 4 × 1.5. It is compared through decimal.ToString so the scale and
            // the culture match.
            Assert.Equal((2.5m * 4m * 1.5m).ToString(), SelveNia.DynamicCodeExecute(2.5m, 4, 0, 0, 0, 0, 1.5m, "Aciklama1 * Aciklama2 * OzgulKutle"));
            // Only arithmetic is compiled; a formula that does not compile says why.
            Assert.Throws<ArgumentException>(() => SelveNia.DynamicCodeExecute(1, 0, 0, 0, 0, 0, 0, "Environment.MachineName"));
            // A name outside the formula's fields is refused with ArgumentException. Multiplying
            // the decimal field by a double literal does not compile, and the compiler error code
            // appears in the exception message.
            Assert.Contains("CS0019", Assert.Throws<InvalidOperationException>(() => SelveNia.DynamicCodeExecute(2, 0, 0, 0, 0, 0, 0, "Aciklama1 * 1.5")).Message);
        }

        [Fact]
        public void LoadingShow_LoadingHide()
        {
            // Only visible forms are counted, so LoadingShow must show a form and LoadingHide must
            // hide or close it.
            int acik = Application.OpenForms.Cast<Form>().Count(f => f.Visible);
            SelveNia.LoadingShow("");
            Assert.Equal(acik + 1, Application.OpenForms.Cast<Form>().Count(f => f.Visible));
            SelveNia.LoadingHide();
            Assert.Equal(acik, Application.OpenForms.Cast<Form>().Count(f => f.Visible));
        }

        [Fact]
        public void AppointmentsInsert_Delete()
        {
            DateTime bas = new DateTime(2026, 12, 15, 14, 30, 0);
            // The 15-minute reminder argument becomes an alert fifteen minutes before the start,
            // written into ReminderInfo with month/day/year and 24-hour time.
            int id = SelveNia.AppointmentsInsert(sorgu, 0, bas, bas.AddHours(1), false, "Tahsilat", "", "", 0, 0, 1, "", "15 minutes", "", "", "", "", "SF-1", "F");
            Assert.True(id > 0);
            Assert.Contains("AlertTime=\"12/15/2026 14:15:00\" TimeBeforeStart=\"00:15:00\"", (string)Deger("select ReminderInfo from Appointments where ID = @p0", id));
            // Deletion goes by the reference pair given at insert, SF-1 and F, and returns the
            // number of rows removed.
            Assert.Equal(1, SelveNia.AppointmentsDelete(sorgu, "SF-1", "F"));
        }

        [Fact]
        public void SettingsController_GetSettings()
        {
            string ini = Path.Combine(Path.GetTempPath(), "core_tests.ini");
            // The INI text covers spaces trimmed around key and value, a comment line starting
            // with ';', quotes removed from a value, a section name matched without regard to
            // case, and the same key in another section being ignored. A missing key or a missing
            // file gives "".
            File.WriteAllText(ini, "[Genel]\r\n; yorum\r\n Sunucu = 127.0.0.1 \r\nKlasör=\"/srv/Şirket\"\r\n[Diğer]\r\nSunucu=x\r\n");
            Assert.Equal(("127.0.0.1", "/srv/Şirket", ""), (SettingsController.GetSettings("Genel", "Sunucu", ini),
                SettingsController.GetSettings("genel", "Klasör", ini), SettingsController.GetSettings("Genel", "Yok", ini)));
            Assert.Equal("", SettingsController.GetSettings("Genel", "Sunucu", ini + ".yok"));
        }

        [Fact]
        public void HelperTools_GetProgramPath()
        {
            // Writing under HKLM needs the right to create keys there. The key is deleted in
            // finally even when the lookup fails.
            const string anahtar = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\CoreTestsProgram";
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(anahtar))
            {
                k.SetValue("DisplayName", "Core Tests Programı 1.0");
                k.SetValue("InstallLocation", "/opt/coretests");
            }
            // DisplayName carries a version suffix that the search name lacks, so the lookup must
            // match on part of the name.
            try { Assert.Equal("/opt/coretests", HelperTools.GetProgramPath("Core Tests Programı")); }
            finally { Registry.LocalMachine.DeleteSubKeyTree(anahtar); }
        }

        [Fact]
        public void RemoteIngenico_RemoteHugin_CallSlave()
        {
            // Both servers run in this process, on a fixed TCP port and a named IPC channel.
            // Registering either again while these live fails, so both are unregistered in
            // finally.
            var tcp = new TcpChannel(18731);
            var ipc = new IpcChannel("core_tests_hugin");
            ChannelServices.RegisterChannel(tcp, false);
            ChannelServices.RegisterChannel(ipc, false);
            try
            {
                var ingenico = new RemoteIngenico.cTransfer();
                // Each handler echoes part of the request: the row count plus uniqid or Islem. The
                // reply therefore shows that the call crossed the channel with its DataTable
                // intact.
                ingenico.ev_SlaveCall += k => new RemoteIngenico.kResponse { s_Result = (uint)k.dataTable.Rows.Count, uniqid = k.uniqid };
                RemotingServices.Marshal(ingenico, "Ingenico");
                var hugin = new RemoteHugin.cTransfer();
                hugin.ev_SlaveCall += k => new RemoteHugin.kResponse { s_Result = (uint)k.urunListesi.Rows.Count, hataMesaji = k.Islem };
                RemotingServices.Marshal(hugin, "Hugin");

                var urunler = new DataTable("Urunler");
                urunler.Columns.Add("StokKod");
                urunler.Rows.Add("STK001");
                urunler.Rows.Add("STK002");
                // Activator.GetObject only builds a proxy and does not contact the server. The
                // CallSlave calls below are what travel over the channels, so the request objects
                // and their DataTable must be serializable.
                var i = (RemoteIngenico.cTransfer)Activator.GetObject(typeof(RemoteIngenico.cTransfer), "tcp://127.0.0.1:18731/Ingenico");
                var h = (RemoteHugin.cTransfer)Activator.GetObject(typeof(RemoteHugin.cTransfer), "ipc://core_tests_hugin/Hugin");
                Assert.True(RemotingServices.IsTransparentProxy(i) && RemotingServices.IsTransparentProxy(h));
                RemoteIngenico.kResponse ci = i.CallSlave(new RemoteIngenico.kAction { dataTable = urunler, uniqid = "U-1" });
                RemoteHugin.kResponse ch = h.CallSlave(new RemoteHugin.kAction { urunListesi = urunler, Islem = "Satis" });
                // s_Result is nullable, so its Value is read. The 2u is the two rows sent.
                Assert.Equal((2u, "U-1"), (ci.s_Result.Value, ci.uniqid));
                Assert.Equal((2u, "Satis"), (ch.s_Result.Value, ch.hataMesaji));
            }
            finally
            {
                ChannelServices.UnregisterChannel(tcp);
                ChannelServices.UnregisterChannel(ipc);
            }
        }
    }
}
