/*
 * Saves and restores a user's GridView and LayoutControl layouts as UTF-8 text documents through
 * SelveNia's document store, keyed by user id, document type, form and tur. GridAyarYukle must run
 * first when a screen opens. It snapshots the designer layouts into a weak table keyed by the
 * LayoutControl, then applies the saved documents on top. The save methods serialize the live
 * layout, and GridAyarSilLayout writes empty documents and restores the snapshot. Errors are
 * logged through YKHata and never rethrown.
 */
using BRIRODOR;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using IDUtils.Hata;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace IDUtils.Genel
{
    /// <summary>
    /// Bir kullanıcının ekran (form) ve tür başına grid ve tasarım (layout) ayarlarını SelveNia'nın
    /// belge kaydında (p_BelgeKaydet / p_GridAyari) saklar; boş belge "ayar yok" demektir.
    /// </summary>
    public static class GridAyari
    {
        /// <summary>
        /// Document types; each is also appended to tur to form the stored description, e.g. tur
        /// "Liste" gives "Liste GridAyari".
        /// </summary>
        const string GridBelgesi = "GridAyari";
        const string LayoutBelgesi = "LayoutAyari";

        // Ekran açılırken alınan tasarımın ilk hali: Sıfırla onu geri yükler.
        class Varsayilan { public GridView View; public string Grid, Layout; }
        /// <summary>
        /// A ConditionalWeakTable lets each snapshot live exactly as long as its LayoutControl, so
        /// nothing has to be removed when a screen closes.
        /// </summary>
        static readonly ConditionalWeakTable<LayoutControl, Varsayilan> varsayilanlar = new ConditionalWeakTable<LayoutControl, Varsayilan>();

        public static void GridAyarKaydet(GridView view, string form, string tur, SqlCommand sorgu, int kullaniciId)
        {
            Kaydet(sorgu, kullaniciId, GridBelgesi, form, tur, Yaz(view.SaveLayoutToStream));
        }

        public static void GridAyarKaydetLayout(LayoutControl layout, string form, string tur, SqlCommand sorgu, int kullaniciId)
        {
            Kaydet(sorgu, kullaniciId, LayoutBelgesi, form, tur, Yaz(layout.SaveLayoutToStream));
        }

        /// <summary>
        /// Kayıtlı grid ve tasarım ayarlarını boşaltır, ekranı açıldığı ilk tasarıma döndürür.
        /// </summary>
        public static void GridAyarSilLayout(LayoutControl layout, string form, string tur, SqlCommand sorgu, int kullaniciId)
        {
            // An empty document is what Oku treats as "no settings", so the next load keeps the
            // designer layout.
            Kaydet(sorgu, kullaniciId, LayoutBelgesi, form, tur, "");
            Kaydet(sorgu, kullaniciId, GridBelgesi, form, tur, "");
            // Without an earlier GridAyarYukle for this layout, only the stored documents are
            // cleared and the screen keeps its current look. The grid restored is the view
            // recorded at load time.
            if (varsayilanlar.TryGetValue(layout, out Varsayilan ilk))
            {
                Oku(layout.RestoreLayoutFromStream, ilk.Layout);
                Oku(ilk.View.RestoreLayoutFromStream, ilk.Grid);
            }
        }

        /// <summary>
        /// Ekran açılırken: ilk tasarımı saklar, kullanıcının kayıtlı ayarlarını geri yükler.
        /// </summary>
        public static void GridAyarYukle(GridView view, LayoutControl layout, string form, string tur, SqlCommand sorgu, int kullaniciId)
        {
            try
            {
                // Add throws on an existing key, hence the Remove. Loading twice snapshots
                // whatever layout is showing at the second call.
                varsayilanlar.Remove(layout);
                // The snapshot is taken before any restore, so it holds the designer state.
                varsayilanlar.Add(layout, new Varsayilan { View = view, Grid = Yaz(view.SaveLayoutToStream), Layout = Yaz(layout.SaveLayoutToStream) });
                SelveNia selveNia = new SelveNia(sorgu);
                Oku(layout.RestoreLayoutFromStream, selveNia.BelgeGetir(Kullanici(kullaniciId), LayoutBelgesi, form, tur, kullaniciId));
                Oku(view.RestoreLayoutFromStream, selveNia.BelgeGetir(Kullanici(kullaniciId), GridBelgesi, form, tur, kullaniciId));
            }
            catch (Exception xHata)
            {
                // A failure in the snapshot or in either restore skips the remaining steps.
                YKHata.Kaydet(sorgu, DateTime.Now.ToString(), form, "GridAyarYukle", Application.ProductVersion, xHata.Message, xHata.ToString());
            }
        }

        static void Kaydet(SqlCommand sorgu, int kullaniciId, string belgeTuru, string form, string tur, string belge)
        {
            try
            {
                // The plain id is passed as the user and the combined description as the title,
                // for example "Liste LayoutAyari".
                new SelveNia(sorgu).BelgeKaydet(Kullanici(kullaniciId), belgeTuru, form, tur + " " + belgeTuru, belge, kullaniciId, tur);
            }
            catch (Exception xHata)
            {
                YKHata.Kaydet(sorgu, DateTime.Now.ToString(), form, "GridAyarKaydet", Application.ProductVersion, xHata.Message, xHata.ToString());
            }
        }

        // Ayarlar kullanıcı numarasıyla saklanır; belge kaydı kullanıcıyı adıyla da ister.
        static SirketBilgileri Kullanici(int kullaniciId) => new SirketBilgileri { KullaniciID = kullaniciId, KullaniciAdi = kullaniciId.ToString() };

        /// <summary>
        /// Runs the control's save delegate into memory and decodes the bytes as UTF-8 text, so the
        /// layout can be stored as a string.
        /// </summary>
        static string Yaz(Action<Stream> kaydet)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                kaydet(ms);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        static void Oku(Action<Stream> yukle, string belge)
        {
            // Null or empty means nothing is saved, and the current layout is left untouched.
            if (string.IsNullOrEmpty(belge)) return;
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(belge)))
                yukle(ms);
        }
    }
}
