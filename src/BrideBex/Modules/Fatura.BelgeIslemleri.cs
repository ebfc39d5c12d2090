/*
 * Handles the draft and sent-document grids of the Fatura module. It sends selected drafts through
 * HelperTools and the invoice or despatch service, and records the result and advances the series
 * counter on success. It also syncs failed, rejected and cancelled states back into the Fatura
 * table. For preview, it renders UBL XML through its embedded XSLT into HTML and then a PDF shown
 * in pdfViewer, which can be printed or saved along with the XML. All methods share the Sorgu
 * command, clearing its parameters each time. A row click must come first, because it fills
 * xmlDosyasi and lblFaturaNo, which the save buttons read. faturaTur chooses between the invoice
 * and despatch paths.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IDUtils;
using BrideBex.Views;
using BrideBex.Services;

namespace BrideBex.Modules
{
    partial class Fatura
    {
        /// <summary>
        /// Works only on selected rows of gvFatura. A failed send that was never synced is reset to
        /// unsent. A rejected or cancelled document is passed to FaturaIptal and flagged as
        /// rejected. Rows in any other state are skipped silently.
        /// </summary>
        private void btnSenkronizeEt_Click(object sender, EventArgs e)
        {
            if (gvFatura.SelectedRowsCount > 0)
            {
                foreach (int selectedRow in gvFatura.GetSelectedRows())
                {
                    string GibFaturaNo = Convert.ToString(gvFatura.GetRowCellValue(selectedRow, "FaturaNo"));
                    string GibBelgeETTN = Convert.ToString(gvFatura.GetRowCellValue(selectedRow, "ETTN"));
                    // Both the GIB status and the ERP state must match; a failed send that was
                    // already synced is left alone.
                    if (Convert.ToString(gvFatura.GetRowCellValue(selectedRow, "Status")) == "SEND - FAILED" && Convert.ToString(gvFatura.GetRowCellValue(selectedRow, "ErpDurumu")) == "SENKRONİZE EDİLMEDİ")
                    {
                        Sorgu.Parameters.Clear();
                        Sorgu.CommandType = CommandType.Text;
                        // The update matches on both the GIB number and the ETTN and skips deleted
                        // rows, so only that exact sent document changes.
                        Sorgu.CommandText = "update Fatura set GibGonderimDurumu = 0,GibFaturaDurumu = 1,DuzenlemeTarihi=GETDATE(),DuzenlemeYapanKullanici=@Kullanici where Silindi=0 and GibBelgeNo=@GibBelgeNo and ETTN=@ETTN";
                        Sorgu.Parameters.AddWithValue("@GibBelgeNo", GibFaturaNo);
                        Sorgu.Parameters.AddWithValue("@ETTN", GibBelgeETTN);
                        Sorgu.Parameters.AddWithValue("@Kullanici", Sirket.KullaniciAdi);
                        Sorgu.ExecuteNonQuery();
                    }
                    else if (Convert.ToString(gvFatura.GetRowCellValue(selectedRow, "Status")) == "REJECT - SUCCEED" || gvFatura.GetRowCellValue(selectedRow, colStatus).ToString() == "CANCELLED - SUCCEED")
                    {
                        // FaturaIptal runs before the rejection flag is written for the same
                        // number and ETTN.
                        FaturaIptal(GibFaturaNo, GibBelgeETTN); // İptal ve Red Faturalar İçin Direk Yapılan İşlemler

                        Sorgu.Parameters.Clear();
                        Sorgu.CommandType = CommandType.Text;
                        Sorgu.CommandText = "update Fatura set GibRedDurumu=1,DuzenlemeTarihi=GETDATE(),DuzenlemeYapanKullanici=@Kullanici where Silindi=0 and GibBelgeNo=@GibBelgeNo and ETTN=@ETTN";
                        Sorgu.Parameters.AddWithValue("@GibBelgeNo", GibFaturaNo);
                        Sorgu.Parameters.AddWithValue("@ETTN", GibBelgeETTN);
                        Sorgu.Parameters.AddWithValue("@Kullanici", Sirket.KullaniciAdi);
                        Sorgu.ExecuteNonQuery();
                    }
                }
                // The confirmation appears even when no selected row matched either case.
                FrmTamam frm = new FrmTamam("Erp İle Faturalar Senkronize Edildi...");
                frm.ShowDialog();
                // The list is queried again so the new states show at once.
                btnSorgula_Click(null, null);
            }
            else
            {
                FrmTamam frm = new FrmTamam("Senkronize Etmek İstediğiniz Faturayı Seçiniz...");
                frm.ShowDialog();
            }
        }

        
        /// <summary>
        /// Parses the XML into an XPathDocument, loads the stylesheet and writes the output into a
        /// StringBuilder. Both readers have XmlResolver set to null, so external references are not
        /// resolved. Any failure returns "" with the message in ErrorMessage; no exception leaves
        /// the method.
        /// </summary>
        private string Transform(string XMLPage, string XSLStylesheet, out string ErrorMessage)
        {
            string HTML = "";
            ErrorMessage = "";
            try
            {
                System.IO.TextReader tr = new System.IO.StringReader(XMLPage);
                System.Xml.XmlTextReader
                reader = new System.Xml.XmlTextReader(tr);
                reader.XmlResolver = null;
                System.Xml.XPath.XPathDocument
                doc = new System.Xml.XPath.XPathDocument(reader);
                System.IO.TextReader
                sr = new System.IO.StringReader(XSLStylesheet);
                System.Xml.XmlTextReader xslTr =
                new System.Xml.XmlTextReader(sr);
                xslTr.XmlResolver = null;
                System.Xml.Xsl.XslCompiledTransform xsl
                = new System.Xml.Xsl.XslCompiledTransform();
                xsl.Load(xslTr);
                System.Text.StringBuilder result = new System.Text.StringBuilder();
                System.IO.TextWriter ms = new System.IO.StringWriter(result);
                // The null argument list means the stylesheet gets no parameters.
                xsl.Transform(doc, null, ms);
                HTML = result.ToString();
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
            return HTML;
        }
        /// <summary>
        /// Returns HTML, not PDF, and the callers convert it afterwards. The XSLT argument is
        /// replaced by the one embedded in the XML when it is found. Otherwise the value passed in
        /// is used, which the callers here always pass as "", so the transform fails and its
        /// message is shown.
        /// </summary>
        private string Pdf(string BelgeTipi, string XSLT, string XML)
        {
            string sonuc = "";
            string ErrorMessage;
            try
            {
                ErrorMessage = "";
                if (BelgeTipi == "IRSALIYE")
                {
                    hm.common.Ubltr.DespatchAdvice21.DespatchAdviceType despatch = hm.common.Ubltr.DespatchAdvice21.DespatchAdviceType.DeserializeF(XML);
                    // For a despatch, the first reference is used if it has an attachment,
                    // otherwise the second. Unlike the invoice branch, DocumentType is not looked
                    // at.
                    XSLT = Encoding.UTF8.GetString(despatch.AdditionalDocumentReference[0].Attachment != null ? despatch.AdditionalDocumentReference[0].Attachment.EmbeddedDocumentBinaryObject.Value : despatch.AdditionalDocumentReference[1].Attachment.EmbeddedDocumentBinaryObject.Value);
                }
                else
                {
                    hm.common.Ubltr.Invoice21.InvoiceType invoice = hm.common.Ubltr.Invoice21.InvoiceType.DeserializeF(XML);
                    for (int i = 0; i < invoice.AdditionalDocumentReference.Count(); i++)
                    {
                        // The loop does not stop at the first match, so the last reference marked
                        // "XSLT" wins. The embedded text is trimmed before use.
                        if (invoice.AdditionalDocumentReference?[i].DocumentType?.Value == "XSLT")
                            XSLT = Encoding.UTF8.GetString(invoice.AdditionalDocumentReference[i].Attachment.EmbeddedDocumentBinaryObject.Value).Trim();
                    }
                }
                sonuc = Transform(XML, XSLT, out ErrorMessage);
                // A transform error is shown to the user, and the empty HTML is still returned.
                if (ErrorMessage != "")
                    MessageBox.Show(ErrorMessage);
            }
            catch (System.Exception excep)
            {
                // Other errors, such as XML that cannot be deserialized, are shown with their
                // stack trace, and "" is returned.
                MessageBox.Show("Hata mesajı: " + excep.Message + Environment.NewLine + "Detay:" + excep.StackTrace);
            }
            return sonuc;
        }

        private void btnYazdir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Prints whatever document pdfViewer currently holds, which is the last row that was
            // clicked.
            pdfViewer.Print();
        }

        private void btnPdf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = "Lütfen aşağıdaki listeden PDF dosyasının kayıt yapılacak dizini seçiniz.";
                fbd.RootFolder = Environment.SpecialFolder.Desktop;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    DevExpress.XtraSplashScreen.SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", "Pdf Kayıt Ediliyor...");
                    // The file is named after the number of the row last loaded, or "E-Belge.pdf"
                    // when none was loaded.
                    string Ad = lblFaturaNo.Text != "" ? lblFaturaNo.Text + ".pdf" : "E-Belge.pdf";
                    pdfViewer.SaveDocument(fbd.SelectedPath + "\\" + Ad);
                    FrmTamam frm = new FrmTamam("Fatura PDF olarak Kayıt Edildi...");
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Windows.Forms.Application.ProductVersion, ex.Message, ex.ToString());
            }
            finally
            {
                // The wait form is closed on every path, including when the folder dialog was
                // cancelled and the form was never shown.
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
            }
        }

        /// <summary>
        /// A valid controller row means one row changed, so only that row's series is set.
        /// Otherwise, as when all rows are selected or cleared, every data row is recomputed.
        /// </summary>
        private void gvTaslak_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                if (gridView == null) return;
                if (gridView.IsValidRowHandle(e.ControllerRow))
                    SetFaturaSeri(gridView, e.ControllerRow);
                else
                {
                    for (int i = 0; i < gridView.DataRowCount; i++)
                    {
                        SetFaturaSeri(gridView, i);
                    }
                }
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Windows.Forms.Application.ProductVersion, ex.Message, ex.ToString());
            }
        }
        /// <summary>
        /// A selected row gets a series from the first three characters of its existing GIB number,
        /// or else from the user's default series for its document type. An unselected row, or a
        /// type not listed, gets null, which clears the series cell.
        /// </summary>
        void SetFaturaSeri(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle)
        {
            int[] selection = view.GetSelectedRows();
            string Seri = null;
            if (selection.Contains(rowHandle))
            {
                if (view.GetRowCellValue(rowHandle, "GibFaturaNo").ToString() != "")
                    Seri = view.GetRowCellValue(rowHandle, "GibFaturaNo").ToString().Substring(0, 3);
                else if (!string.IsNullOrEmpty(view.GetRowCellValue(rowHandle, "GibBelgeTipi").ToString()))
                {
                    switch (view.GetRowCellValue(rowHandle, "GibBelgeTipi").ToString().ToUpper())
                    {
                        case "E-FATURA":
                            Seri = Entities.UserInformation.EFaturaSeri;
                            break;
                        case "E-ARŞİV":
                            Seri = Entities.UserInformation.EArsivSeri;
                            break;
                        case "TEMELIRSALIYE":
                            Seri = Entities.UserInformation.EIrsaliyeSeri;
                            break;
                    }
                }
            }
            // Writing null empties the cell, so btnGonder later reads an empty series for that
            // row.
            view.SetRowCellValue(rowHandle, "GibFaturaSeri", Seri);
        }
        /// <summary>
        /// Sends each selected draft and builds a report. A row needs either a chosen series or an
        /// existing GIB number. Invoices are checked with FaturaKontrol and sent only if the check
        /// passes. Despatches are built and sent without a check. After a successful send, the
        /// status is saved with the returned number and ETTN, and if the number came from the
        /// counter, the counter is moved past it.
        /// </summary>
        private void btnGonder_Click(object sender, EventArgs e)
        {
            try
            {
                string FaturaNo;
                string GibFaturaNo;
                int Basarili = 0, Basarisiz = 0, FaturaID;

                RichTextBox txtSonuc = new RichTextBox();
                DevExpress.XtraSplashScreen.SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", "Fatura Gönderiliyor...");

                for (int i = 0; i < gvTaslak.GetSelectedRows().Length; i++)
                {
                    // GetSelectedRows is read again on every pass, so the loop follows the current
                    // selection.
                    int selectedRow = gvTaslak.GetSelectedRows()[i];
                    Entities.FormParameters cevap = new Entities.FormParameters();
                    string ErrorCode = "";
                    string Seri = gvTaslak.GetRowCellValue(selectedRow, "GibFaturaSeri").ToString();
                    GibFaturaNo = gvTaslak.GetRowCellValue(selectedRow, "GibFaturaNo").ToString();
                    // A row with neither a series nor a number cannot be numbered and is reported
                    // in the else branch as a schema error.
                    if (Seri != "" || GibFaturaNo != "")
                    {
                        FaturaNo = gvTaslak.GetRowCellValue(selectedRow, "FaturaNo").ToString();
                        FaturaID = Convert.ToInt32(gvTaslak.GetRowCellValue(selectedRow, "FaturaID"));
                        if (faturaTur == Enums.FaturaTur.FaturaTaslak)
                        {
                            Models.Fatura f = BrideBex.Controllers.HelperTools.CreateInvoice(Sorgu, FaturaID, Seri);
                            ErrorCode = BrideBex.Controllers.HelperTools.FaturaKontrol(f, Sorgu);
                            // When the check fails nothing is sent, but the status text is set so
                            // the report block, which runs only for non-empty statuses, still
                            // lists the row and its check errors.
                            if (ErrorCode == "")
                            {
                                hm.common.Ubltr.Invoice21.InvoiceType faturaUbl = BrideBex.Controllers.HelperTools.CreateInvoiceUBL(f);
                                cevap = service.InvoiceSend(faturaUbl, f.Gonderici.Mail, f.Alici.Mail);
                            }
                            else
                                cevap.sendInvoiceEnter = "Belge Kontrol Başarısız";
                        }
                        else if (faturaTur == Enums.FaturaTur.İrsaliyeTaslak)
                        {
                            Models.Irsaliye irsaliye = BrideBex.Controllers.HelperTools.CreateDespatch(Sorgu, FaturaID, Seri);
                            hm.common.Ubltr.DespatchAdvice21.DespatchAdviceType temelirsaliye = BrideBex.Controllers.HelperTools.CreateDespatchUBL(irsaliye);
                            // The envelope mailbox is Zarf.Mail, which CreateDespatch copies from
                            // the receiver.
                            cevap = EdmEIrsaliye.DespatchSend(temelirsaliye, irsaliye.Gonderici.Mail, irsaliye.Zarf.Mail);
                        }

                        // A send that returns an empty status is neither counted nor listed in the
                        // report.
                        if (cevap.sendInvoiceEnter != "")
                        {
                            //Veri Tabanı Durumu GTB Gönderim Durumu GTB Ön Gönderimi Şu Anki Sayacın Bilgileri Sayacın Bir Artışı Gibi İşlemleri Burada Yapıyor.
                            if (ErrorCode == "" && (cevap.sendInvoiceEnter == "Fatura Gönderildi" || cevap.sendInvoiceEnter == "İrsaliye Gönderildi"))
                            {
                                Sorgu.Parameters.Clear();
                                Sorgu.CommandType = CommandType.StoredProcedure;
                                Sorgu.CommandText = "p_EFatura_GonderimDurumu_Guncelle";
                                Sorgu.Parameters.AddWithValue("@FaturaID", FaturaID);
                                Sorgu.Parameters.AddWithValue("@GibBelgeNo", cevap.BelgeNo);
                                Sorgu.Parameters.AddWithValue("@ETTN", cevap.ETTN);
                                // @Durum is always true here, because this block only runs for the
                                // two success texts.
                                Sorgu.Parameters.AddWithValue("@Durum", cevap.sendInvoiceEnter == "Fatura Gönderildi" || cevap.sendInvoiceEnter == "İrsaliye Gönderildi");
                                Sorgu.ExecuteNonQuery();

                                //Sayacın Son Kullanım İşlemi. Sayacın Bir Artışı İşlemleri Burada Yapılıyor
                                if (GibFaturaNo == "")
                                {
                                    Sorgu.Parameters.Clear();
                                    Sorgu.CommandType = CommandType.StoredProcedure;
                                    Sorgu.CommandText = "p_GibFaturaSayaciGuncelle";
                                    Sorgu.Parameters.AddWithValue("@Seri", Seri);
                                    // The returned number is series (0–2), year (3–6) and a
                                    // 9-digit sequence (7–15). "ABC" + yyyy + "000000042" gives
                                    // 42, so the counter stores "43", the next number BelgeOku
                                    // will hand out.
                                    Sorgu.Parameters.AddWithValue("@Deger", Convert.ToString(Convert.ToInt32(cevap.BelgeNo.Substring(7, 9)) + 1));
                                    Sorgu.Parameters.AddWithValue("@IslemTarihi", cevap.BelgeTarihi);
                                    // The counter row is chosen by the year of the date the
                                    // service returned, not the draft's date.
                                    Sorgu.Parameters.AddWithValue("@Yil", cevap.BelgeTarihi.Year.ToString());
                                    Sorgu.ExecuteNonQuery();
                                }
                            }

                            //Mesaj Kutusu
                            txtSonuc.BulletIndent = 0;
                            txtSonuc.AppendText("Fatura No: " + FaturaNo);
                            txtSonuc.AppendText("\nDurum: " + cevap.sendInvoiceEnter + "\n");
                            // A service error takes precedence over a check error. Each row adds
                            // exactly one to either the success or the failure count.
                            if (cevap.ifHaveError != null)
                            {
                                Basarisiz++;
                                if (cevap.ifHaveErrorCode != "")
                                    txtSonuc.AppendText("Hata Kodu: " + cevap.ifHaveErrorCode);
                                txtSonuc.AppendText("\n\t\t\t\t\t\t\t\t***Hata Detay***\n" + cevap.ifHaveError.Message);
                                txtSonuc.AppendText("\n-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------\n\n");
                            }
                            else if (ErrorCode != "")
                            {
                                Basarisiz++;
                                txtSonuc.AppendText("\n\t\t\t\t\t\t\t\t***Belge Kontrol Sonucu***" + ErrorCode);
                                txtSonuc.AppendText("\n-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------\n\n");
                            }
                            else
                            {
                                Basarili++;
                                txtSonuc.AppendText("\n-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------\n\n");
                            }
                        }
                    }
                    else
                    {
                        // This branch counts as a failure without building or sending anything.
                        txtSonuc.BulletIndent = 0;
                        txtSonuc.AppendText("Fatura No: " + gvTaslak.GetRowCellValue(selectedRow, "FaturaNo").ToString());
                        txtSonuc.AppendText("\nDurum: XML Şema Hatalı\n");
                        txtSonuc.AppendText("Hata Açıklama: Belge Numarası Bulunamadı!\n");
                        txtSonuc.AppendText("\n\t\t\t\t\t\t\t\t***Belge Kontrol Sonucu***\n 16 karakter ilk üç karakteri alfa numerik, sonraki 4 karakteri yıl, sonraki karakteri ardışık sıra numarası olan belge no, Zorunlu alandır.");
                        txtSonuc.AppendText("\n-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------\n\n");
                        Basarisiz++;
                    }
                }
                // The summary form opens only when at least one row was reported. It shows the
                // total, the successes, the failures and the full text.
                if (txtSonuc.Text != "")
                {
                    FrmDurumMesaj frmDurumMesaj = new FrmDurumMesaj();
                    frmDurumMesaj.lblIslemSayisi.Text = (Basarili + Basarisiz).ToString();
                    frmDurumMesaj.lblBasarili.Text = Basarili.ToString();
                    frmDurumMesaj.lblBasarisiz.Text = Basarisiz.ToString();
                    frmDurumMesaj.txtDurum.Text = txtSonuc.Text;
                    frmDurumMesaj.Show();
                }
                // The wait form is closed before the refresh query. The finally block closes it
                // again in case an exception skipped this line.
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
                btnSorgula_Click(null, null);
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Windows.Forms.Application.ProductVersion, ex.Message, ex.ToString());
            }
            finally
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
            }
        }

        /// <summary>
        /// Writes xmlDosyasi, the XML of the last row clicked in either grid. StreamWriter(path)
        /// overwrites an existing file, and WriteLine adds a trailing newline.
        /// </summary>
        private void btnXmlKaydet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = "Lütfen aşağıdaki listeden XML dosyasının kayıt yapılacak dizini seçiniz.";
                fbd.RootFolder = Environment.SpecialFolder.Desktop;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    DevExpress.XtraSplashScreen.SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", "XML Kayıt Ediliyor...");
                    string Ad = lblFaturaNo.Text != "" ? lblFaturaNo.Text + ".xml" : "E-Belge.xml";
                    System.IO.StreamWriter file = new System.IO.StreamWriter(fbd.SelectedPath + "\\" + Ad);
                    file.WriteLine(xmlDosyasi);
                    file.Close();
                    FrmTamam frm = new FrmTamam("Fatura XML olarak Kayıt Edildi...");
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Windows.Forms.Application.ProductVersion, ex.Message, ex.ToString());
            }
            finally
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
            }
        }

        /// <summary>
        /// Opens the selected sent document's XML in the import screen as a tab of the main
        /// FrmAnasayfa form. A document already marked AKTARILDI is refused, and an empty XML cell
        /// only shows a message.
        /// </summary>
        private void btnIceAktar_Click(object sender, EventArgs e)
        {
            try
            {
                string EFatura = gvFatura.GetRowCellValue(gvFatura.FocusedRowHandle, colXml).ToString();
                if (gvFatura.GetRowCellValue(gvFatura.FocusedRowHandle, colErpDurumu).ToString() == "AKTARILDI")
                {
                    FrmTamam frm = new FrmTamam("ERP'ye Aktarım Yapılmış.\nTekrar Aktarım Yapamazsınız!!!");
                    frm.ShowDialog();
                    return;
                }
                if (EFatura != "")
                {
                    string Mail = gvFatura.GetRowCellValue(gvFatura.FocusedRowHandle, colMail).ToString();
                    // The import view gets this module's connection, command, company and
                    // permission objects, so it works on the same database session.
                    Views.EFaturaIceAktar EfatIceAktar = new Views.EFaturaIceAktar(this.Baglanti, this.Sorgu, this.Sirket, this.Yetki, EFatura, Mail);
                    DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentSettings documentSettings1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentSettings();
                    documentSettings1.Caption = "E-Fatura İçe Aktar";
                    DevExpress.Utils.Base.BasePropertiesProvider.Attach(EfatIceAktar, documentSettings1);
                    FrmAnasayfa frm = (FrmAnasayfa)Application.OpenForms["FrmAnasayfa"];
                    frm.tabbedView.AddDocument(EfatIceAktar);
                    frm.tabbedView.ActivateDocument(EfatIceAktar);
                }
                else
                {
                    FrmTamam frm = new FrmTamam("XML Dosyası Bulunamadı !!!");
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Windows.Forms.Application.ProductVersion, ex.Message, ex.ToString());
            }
        }
        /// <summary>
        /// Loads the sent document into the viewer. Its XML is kept in xmlDosyasi for the XML save
        /// button. The type test looks for "rsaliye" so that both "İrsaliye" and "irsaliye"
        /// spellings of the enum name match. lblFaturaNo changes only when PDF bytes were produced.
        /// </summary>
        private void gvFatura_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            try
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", "PDF Yükleniyor...");

                byte[] bytes = null;
                xmlDosyasi = gvFatura.GetRowCellValue(gvFatura.FocusedRowHandle, colXml).ToString();
                string html = Pdf(faturaTur.ToString().Contains("rsaliye") ? "IRSALIYE" : "FATURA", "", xmlDosyasi);
                var pdfConverter = new NReco.PdfGenerator.HtmlToPdfConverter();
                // The HTML from Pdf is converted with NReco's HtmlToPdfConverter. An empty HTML
                // string from a failed transform is still passed in.
                bytes = pdfConverter.GeneratePdf(html);

                if (bytes != null)
                {
                    lblFaturaNo.Text = gvFatura.GetRowCellValue(gvFatura.FocusedRowHandle, colFaturaNo).ToString();
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes);
                    pdfViewer.LoadDocument(ms);
                }
                else
                {
                    FrmTamam frm = new FrmTamam("Pdf dosyası bulunamadı!!!");
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Windows.Forms.Application.ProductVersion, ex.Message, ex.ToString());
            }
            finally
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
            }
        }
        /// <summary>
        /// Saves the layout of whichever grid this view shows, the draft grid for draft types and
        /// the sent grid otherwise, and then the layout control itself. Both are stored under this
        /// form's name, faturaTur and the user's id.
        /// </summary>
        private void layoutControl1_HideCustomization(object sender, EventArgs e)
        {
            //Grid View-Tablonun Boyutlarını ve Bigi Ayarlarını DB De Saklar
            switch (faturaTur)
            {
                case Enums.FaturaTur.FaturaTaslak:
                case Enums.FaturaTur.İrsaliyeTaslak:
                    IDUtils.Genel.GridAyari.GridAyarKaydet(gvTaslak, this.ToString(), faturaTur.ToString(), Sorgu, Sirket.KullaniciID);
                    break;
                default:
                    IDUtils.Genel.GridAyari.GridAyarKaydet(gvFatura, this.ToString(), faturaTur.ToString(), Sorgu, Sirket.KullaniciID);
                    break;
            }
            IDUtils.Genel.GridAyari.GridAyarKaydetLayout(layoutControl1, this.ToString(), faturaTur.ToString(), Sorgu, Sirket.KullaniciID);
        }

        private void deleteBBI_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the saved layout-control design is removed; the saved grid column settings
            // stay.
            IDUtils.Genel.GridAyari.GridAyarSilLayout(layoutControl1, this.ToString(), faturaTur.ToString(), Sorgu, Sirket.KullaniciID); //Tasarım Sıfırlandı
            FrmTamam frm = new FrmTamam("Tasarım Sıfırlandı...");
            frm.ShowDialog();
        }
        /// <summary>
        /// A click on the series column refills its drop-down with that row's series for the
        /// document year and type. A row that already has a series is then built and previewed as a
        /// draft, without any check or send, and its XML and number are kept for the save buttons.
        /// </summary>
        private void gvTaslak_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            try
            {
                if (gvTaslak.FocusedColumn.FieldName == "GibFaturaSeri")
                {
                    string Yil = Convert.ToDateTime(gvTaslak.GetRowCellValue(gvTaslak.FocusedRowHandle, "FaturaTarihi")).Year.ToString();
                    string GibBelgeTipi = gvTaslak.GetRowCellValue(gvTaslak.FocusedRowHandle, "GibBelgeTipi").ToString();
                    if (GibBelgeTipi != "" && Yil != "")
                    {
                        rpsGibFaturaSeri.Items.Clear();
                        Enums.SayacTipi sayacTipi;
                        // "E-FATURA" maps to EFatura, and "E-ARŞİV" or "İNTERNET SATIŞ" to EArşiv.
                        // Every other type, including blank-free unknown ones, falls to Eİrsaliye.
                        switch (GibBelgeTipi.ToUpper())
                        {
                            case "E-FATURA":
                                sayacTipi = Enums.SayacTipi.EFatura;
                                break;
                            case "E-ARŞİV":
                            case "İNTERNET SATIŞ":
                                sayacTipi = Enums.SayacTipi.EArşiv;
                                break;
                            default:
                                sayacTipi = Enums.SayacTipi.Eİrsaliye;
                                break;
                        }
                        // For a single type, SayacGetir returns distinct series strings, which go
                        // straight into the editor items.
                        rpsGibFaturaSeri.Items.AddRange(Controllers.HelperTools.SayacGetir(Sorgu, sayacTipi, Yil));
                    }
                }
                if (gvTaslak.GetRowCellValue(gvTaslak.FocusedRowHandle, "GibFaturaSeri").ToString() != "")
                {
                    int FaturaID = Convert.ToInt32(gvTaslak.GetRowCellValue(gvTaslak.FocusedRowHandle, "FaturaID"));
                    string Seri = gvTaslak.GetRowCellValue(gvTaslak.FocusedRowHandle, "GibFaturaSeri").ToString();

                    if (faturaTur == Enums.FaturaTur.FaturaTaslak)
                    {
                        Models.Fatura f = BrideBex.Controllers.HelperTools.CreateInvoice(Sorgu, FaturaID, Seri);
                        xmlDosyasi = BrideBex.Controllers.HelperTools.CreateInvoiceUBL(f).Serialize();
                        lblFaturaNo.Text = f.FaturaNo;

                    }
                    else if (faturaTur == Enums.FaturaTur.İrsaliyeTaslak)
                    {
                        Models.Irsaliye irsaliye = BrideBex.Controllers.HelperTools.CreateDespatch(Sorgu, FaturaID, Seri);
                        xmlDosyasi = BrideBex.Controllers.HelperTools.CreateDespatchUBL(irsaliye).Serialize();
                        lblFaturaNo.Text = irsaliye.BelgeNo;
                    }

                    // For invoices the row's GibBelge value is passed as the type. Pdf tests only
                    // for "IRSALIYE", so any other value takes the invoice path.
                    string html = Pdf(faturaTur == Enums.FaturaTur.İrsaliyeTaslak ? "IRSALIYE" : gvTaslak.GetRowCellValue(gvTaslak.FocusedRowHandle, "GibBelge").ToString(), "", xmlDosyasi);
                    var pdfConverter = new NReco.PdfGenerator.HtmlToPdfConverter();
                    var bytes = pdfConverter.GeneratePdf(html);
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes);
                    pdfViewer.LoadDocument(ms);
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown to the user instead of logged, unlike the other handlers.
                MessageBox.Show("Hata mesajı: " + ex.Message + Environment.NewLine + "Detay:" + ex.StackTrace);
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container when the form itself is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
