// Stand-in for DevExpress (Utils, Data, XtraSplashScreen, XtraScheduler.Native, XtraPdfViewer): the
// paid DevExpress WinForms library is not served; this stand-in is built on System.Windows.Forms.
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Holds small settings classes and event arguments. It also has a wait form kept per thread, a
    /// parser that sums number-and-unit pairs into a TimeSpan, and a PDF control that keeps the
    /// loaded bytes and counts pages by matching page-type markers.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum FormatType { None, Custom }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>Görünüm ayarları; çizimde yalnız BackColor (CustomDrawCell) kullanılır.</summary>
    public class AppearanceObject
    {
        public Font Font { get; set; }
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }
}

namespace DevExpress.Data
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; }
        /// <summary>Seçimi değişen satır; birden çok satır değiştiyse geçersiz satır numarası.</summary>
        public int ControllerRow { get; }
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>
    /// Bekleme formu: ekranda küçük, beklemeyen bir form açar ve kapatır. Bir anda tek form açık
    /// olur: açıkken yeniden açmak, CloseForm() ile de açık form yokken kapatmak
    /// InvalidOperationException verir. Form, onu açan arayüz iş parçacığınındır.
    /// </summary>
    public static class SplashScreenManager
    {
        [ThreadStatic] static Form form;

        /// <summary>
        /// DevExpress shows its wait form on a separate thread, where it keeps repainting; this
        /// stub shows it on the calling thread, so it repaints only when that thread processes
        /// messages.
        /// </summary>
        public static void ShowDefaultWaitForm(string caption, string description)
        {
            if (form != null && !form.IsDisposed) throw new InvalidOperationException("Bekleme formu zaten açık.");
            form = new Form { FormBorderStyle = FormBorderStyle.FixedSingle, ControlBox = false, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.CenterScreen, Size = new Size(260, 80), Text = "" };
            var lblBaslik = new Label { Dock = DockStyle.Top, Height = 26, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter, Text = caption };
            var lblAciklama = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = description };
            form.Controls.Add(lblAciklama);
            form.Controls.Add(lblBaslik);
            form.Show();
            form.Refresh();
        }

        public static void CloseForm() => CloseForm(true);

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (form == null || form.IsDisposed)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Açık bekleme formu yok.");
                return;
            }
            form.Close();
            form.Dispose();
            form = null;
        }
    }
}

namespace DevExpress.XtraScheduler.Native
{
    public static class HumanReadableTimeSpanHelper
    {
        /// <summary>"15 minutes", "1 hour", "2 days", "1 week 2 days" gibi metni süreye çevirir.</summary>
        public static TimeSpan Parse(string s)
        {
            TimeSpan sonuc = TimeSpan.Zero;
            if (string.IsNullOrWhiteSpace(s)) return sonuc;
            var eslesmeler = Regex.Matches(s, @"(\d+(?:\.\d+)?)\s*([a-zA-Z]+)");
            if (eslesmeler.Count == 0) throw new FormatException("Süre okunamadı: " + s);
            foreach (Match m in eslesmeler)
            {
                double n = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                string birim = m.Groups[2].Value.ToLowerInvariant().TrimEnd('s');
                switch (birim)
                {
                    case "second": case "sec": sonuc += TimeSpan.FromSeconds(n); break;
                    case "minute": case "min": sonuc += TimeSpan.FromMinutes(n); break;
                    case "hour": case "hr": sonuc += TimeSpan.FromHours(n); break;
                    case "day": sonuc += TimeSpan.FromDays(n); break;
                    case "week": sonuc += TimeSpan.FromDays(7 * n); break;
                    default: throw new FormatException("Süre birimi okunamadı: " + m.Value);
                }
            }
            return sonuc;
        }
    }
}

namespace DevExpress.XtraPdfViewer
{
    /// <summary>PDF görüntüleyici yerine: belgeyi saklar, yüklendiğini (sayfa sayısı, boyut) gösterir,
    /// aynı baytları kaydeder, yazdırırken "PrintFolder" ayarındaki klasöre bırakır.</summary>
    public class PdfViewer : Control
    {
        byte[] belge;

        public PdfViewer() { BackColor = Color.White; SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

        public void LoadDocument(Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            belge = ms.ToArray();
            Invalidate();
        }

        int SayfaSayisi => belge == null ? 0 : Regex.Matches(System.Text.Encoding.ASCII.GetString(belge), @"/Type\s*/Page(?![a-zA-Z])").Count;

        public void SaveDocument(string path)
        {
            if (belge == null) return;
            if (Path.DirectorySeparatorChar == '/') path = path.Replace('\\', '/');
            File.WriteAllBytes(path, belge);
        }

        /// <summary>
        /// DevExpress's Print sends the document to a printer; this stub only writes the bytes to a
        /// time-stamped file in the PrintFolder setting's folder, or in a print folder under the
        /// temp path.
        /// </summary>
        public void Print()
        {
            if (belge == null) return;
            string klasor = ConfigurationManager.AppSettings["PrintFolder"];
            if (string.IsNullOrEmpty(klasor)) klasor = Path.Combine(Path.GetTempPath(), "print");
            Directory.CreateDirectory(klasor);
            File.WriteAllBytes(Path.Combine(klasor, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".pdf"), belge);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string yazi = belge == null ? "Belge yüklenmedi" : $"PDF belge yüklendi\n{SayfaSayisi} sayfa, {belge.Length / 1024.0:N1} KB";
            TextRenderer.DrawText(e.Graphics, yazi, Font, ClientRectangle, Color.DimGray, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
