// Stand-in for NReco.PdfGenerator.HtmlToPdfConverter: only GeneratePdf(html), handed on to the
// wkhtmltopdf program (Debian's /usr/bin/wkhtmltopdf) through temporary files.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace NReco.PdfGenerator
{
    /// <summary>
    /// Writes the HTML to a temp file, runs wkhtmltopdf on it, returns the PDF bytes and deletes
    /// both files.
    /// </summary>
    public class HtmlToPdfConverter
    {
        /// <summary>
        /// This stub holds the executable path; in NReco, PdfToolPath names the tool's folder.
        /// </summary>
        public string PdfToolPath { get; set; } = File.Exists("/usr/bin/wkhtmltopdf") ? "/usr/bin/wkhtmltopdf" : "wkhtmltopdf";

        public byte[] GeneratePdf(string htmlContent)
        {
            string htmlDosya = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".html");
            string pdfDosya = Path.ChangeExtension(htmlDosya, ".pdf");
            try
            {
                File.WriteAllText(htmlDosya, htmlContent ?? "", new UTF8Encoding(false));
                var bilgi = new ProcessStartInfo(PdfToolPath, "-q --encoding utf-8 \"" + htmlDosya + "\" \"" + pdfDosya + "\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true
                };
                using (var islem = Process.Start(bilgi))
                {
                    var hata = islem.StandardError.ReadToEndAsync();
                    islem.StandardOutput.ReadToEnd();
                    if (!islem.WaitForExit(120000)) { islem.Kill(); throw new Exception("wkhtmltopdf zaman aşımı"); }
                    if (!File.Exists(pdfDosya) || new FileInfo(pdfDosya).Length == 0)
                        throw new Exception("PDF oluşturulamadı: " + hata.Result);
                }
                return File.ReadAllBytes(pdfDosya);
            }
            finally
            {
                try { File.Delete(htmlDosya); File.Delete(pdfDosya); } catch { }
            }
        }
    }
}
