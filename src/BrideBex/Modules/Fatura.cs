/*
 * Drives a screen that lists e-invoices and e-despatches and acts on them. The query button
 * fetches the list for the current document kind, from the integrator services or, for drafts,
 * from local stored procedures, and binds it to a grid. Incoming and outgoing invoice lists get an
 * ErpDurumu column computed per row from the local database, and the cell-draw handler colors it.
 * Action buttons accept, reject, archive, unarchive or cancel the rows selected in the invoice
 * grid, then rerun the query to refresh. All local SQL goes through the shared command Sorgu, so
 * each use clears its parameters and resets its type and text before running.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using BrideBex.Entities;
using BrideBex.Enums;
using BrideBex.Services;
using BrideBex.Views;
using IDUtils;
using IDUtils.Genel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Views.Base;

namespace BrideBex.Modules
{
    public partial class Fatura : UserControl
    {
        #region Listele
        /// <summary>
        /// Fatura Listeleme İşlemleri Başlar
        /// </summary>
        public void btnSorgula_Click(object sender, EventArgs e)
        {
            try
            {
                // Other handlers call this method with null sender and e to refresh after an
                // action. Neither argument is read, and the finally block closes this wait form on
                // every path.
                SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", "Liste Sorgulanıyor...");
                FormParameters listResult = new FormParameters();
                string faturaDurumu = "";
                // Maps the status chosen in the UI to the status filter passed to the list
                // services. "Yanıt Bekleyen" and "Hatalı" both send null, and "Red" and "İade"
                // both send "REJECT - SUCCEED". Any other text, such as an empty box, leaves the
                // empty string in place.
                switch (txtFaturaDurumu.Text)
                {
                    case "Yanıt Bekleyen":
                        faturaDurumu = null;
                        break;
                    case "Kabul":
                        faturaDurumu = "ACCEPT - SUCCEED";
                        break;
                    case "Red":
                        faturaDurumu = "REJECT - SUCCEED";
                        break;
                    case "İade":
                        faturaDurumu = "REJECT - SUCCEED";
                        break;
                    case "Hatalı":
                        faturaDurumu = null;
                        break;

                }
                // faturaTur picks the source. Drafts come from local stored procedures, invoices
                // from the service with direction "IN" or "OUT" and an archive flag, and
                // despatches from EdmEIrsaliye with the same argument pattern. The cancellation
                // cases ignore the UI status and always ask for "CANCELLED - SUCCEED".
                switch (faturaTur)
                {
                    case FaturaTur.FaturaTaslak:
                        // TaslakListesi binds its rows straight to grTaslak; the FormParameters it
                        // returns only carries an error, if there is one.
                        listResult = TaslakListesi();
                        break;
                    case FaturaTur.GelenFatura:
                        // For EDM the tax number, invoice number and status filters are passed;
                        // the DigitalPlanet call receives only the document kind and the date
                        // range. With any other integrator, listResult stays the empty
                        // FormParameters created above.
                        if (UserInformation.Entegrator == Entegrator.EDM) listResult = service.GetInvoiceListNew("IN", txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime, txtVergiNo.Text, txtFaturaNo.Text, false, faturaDurumu);
                        else if (UserInformation.Entegrator == Entegrator.DigitalPlanet) listResult = DigitalPlanetEFatura.GetInvoice(faturaTur, txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime);
                        break;
                    case FaturaTur.GelenArsiv:
                        // The archive, cancellation and despatch cases call their service without
                        // checking the integrator.
                        listResult = service.GetInvoiceListNew("IN", txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime, txtVergiNo.Text, txtFaturaNo.Text, true, faturaDurumu);
                        break;
                    case FaturaTur.GelenIptaller:
                        listResult = service.GetInvoiceListNew("IN", txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime, txtVergiNo.Text, txtFaturaNo.Text, false, "CANCELLED - SUCCEED");
                        break;
                    case FaturaTur.GidenFatura:
                        if (UserInformation.Entegrator == Entegrator.EDM) listResult = service.GetInvoiceListNew("OUT", txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime, txtVergiNo.Text, txtFaturaNo.Text, false, faturaDurumu);
                        else if (UserInformation.Entegrator == Entegrator.DigitalPlanet) listResult = DigitalPlanetEFatura.GetInvoice(faturaTur, txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime);
                        break;
                    case FaturaTur.GidenArsiv:
                        listResult = service.GetInvoiceListNew("OUT", txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime, txtVergiNo.Text, txtFaturaNo.Text, true, faturaDurumu);
                        break;
                    case FaturaTur.GidenIptaller:
                        listResult = service.GetInvoiceListNew("OUT", txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime, txtVergiNo.Text, txtFaturaNo.Text, false, "CANCELLED - SUCCEED");
                        break;
                    case FaturaTur.İrsaliyeTaslak:
                        listResult = IrsaliyeTaslakListesi();
                        break;
                    case FaturaTur.GelenIrsaliye:
                        listResult = EdmEIrsaliye.GetDespatchList("IN", txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime, txtVergiNo.Text, txtFaturaNo.Text, false, faturaDurumu);
                        break;
                    case FaturaTur.GelenIrsaliyeArsiv:
                        listResult = EdmEIrsaliye.GetDespatchList("IN", txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime, txtVergiNo.Text, txtFaturaNo.Text, true, faturaDurumu);
                        break;
                    case FaturaTur.GidenIrsaliye:
                        listResult = EdmEIrsaliye.GetDespatchList("OUT", txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime, txtVergiNo.Text, txtFaturaNo.Text, false, faturaDurumu);
                        break;
                    case FaturaTur.GidenIrsaliyeArsiv:
                        listResult = EdmEIrsaliye.GetDespatchList("OUT", txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime, txtVergiNo.Text, txtFaturaNo.Text, true, faturaDurumu);
                        break;
                    case FaturaTur.GidenIrsaliyeIptaller:
                        listResult = EdmEIrsaliye.GetDespatchList("OUT", txtBaslangicTarihi.DateTimeOffset.DateTime, txtBitisTarihi.DateTimeOffset.DateTime, txtVergiNo.Text, txtFaturaNo.Text, false, "CANCELLED - SUCCEED");
                        break;

                }
                // A null error means the query worked; only then is the ErpDurumu column added and
                // the grid rebound.
                if (listResult.ifHaveError == null)
                {
                    // Incoming invoices: colErpDurumu is shown as the first column, and each row
                    // gets one of three ERP states from up to two stored procedure calls.
                    if (faturaTur == FaturaTur.GelenFatura || faturaTur == FaturaTur.GelenArsiv)
                    {
                        colErpDurumu.Visible = true;
                        colErpDurumu.VisibleIndex = 0;
                        try
                        {
                            if (listResult.GetDataTable != null)
                            {
                                // The added column has the default string type. Any exception from
                                // here on, such as Convert.ToBoolean on a DBNull scalar, lands in
                                // the empty catch. The loop then stops, the rows not yet reached
                                // keep an empty ErpDurumu, and the table is still bound below.
                                listResult.GetDataTable.Columns.Add("ErpDurumu");
                                foreach (DataRow item in listResult.GetDataTable.Rows)
                                {
                                    Sorgu.Parameters.Clear();
                                    Sorgu.CommandType = System.Data.CommandType.StoredProcedure;
                                    Sorgu.CommandText = "p_EDonusum_FaturaAktarimKontrol";
                                    Sorgu.Parameters.AddWithValue("@FaturaNo", item["FaturaNo"].ToString());
                                    Sorgu.Parameters.AddWithValue("@ETTN", item["ETTN"].ToString());
                                    // Checks by invoice number and ETTN whether the invoice was
                                    // transferred. A null scalar, as when no row is returned,
                                    // converts to false.
                                    var erpFounded = Convert.ToBoolean(Sorgu.ExecuteScalar());
                                    if (erpFounded)
                                        item["ErpDurumu"] = "AKTARILDI";
                                    else
                                    {
                                        // Only when the transfer check is false is the tax number
                                        // checked. Example: transfer check false and match check
                                        // true gives "SENKRONİZE EDİLDİ"; both false gives
                                        // "SENKRONİZE EDİLMEDİ".
                                        Sorgu.Parameters.Clear();
                                        Sorgu.CommandType = System.Data.CommandType.StoredProcedure;
                                        Sorgu.CommandText = "p_EFaturaEslestirmeKontrol";
                                        Sorgu.Parameters.AddWithValue("@VergiNo", item["VergiNo"].ToString());
                                        var erpSenkFounded = Convert.ToBoolean(Sorgu.ExecuteScalar());
                                        if (erpSenkFounded)
                                            item["ErpDurumu"] = "SENKRONİZE EDİLDİ";
                                        else
                                            item["ErpDurumu"] = "SENKRONİZE EDİLMEDİ";
                                    }

                                }
                            }
                        }
                        catch (Exception)
                        { }
                    }
                    // Outgoing invoices: ERP state is filled only for rejected or cancelled rows
                    // and for rows whose send failed; rows with any other Status keep an empty
                    // ErpDurumu. Unlike the incoming case, column visibility is not changed here.
                    if (faturaTur == FaturaTur.GidenFatura || faturaTur == FaturaTur.GidenArsiv || faturaTur == FaturaTur.GidenIptaller)
                    {
                        try
                        {
                            if (listResult.GetDataTable != null)
                            {
                                listResult.GetDataTable.Columns.Add("ErpDurumu");
                                foreach (DataRow item in listResult.GetDataTable.Rows)
                                {
                                    if (item["Status"].ToString() == "REJECT - SUCCEED" || item["Status"].ToString() == "CANCELLED - SUCCEED")
                                    {
                                        Sorgu.Parameters.Clear();
                                        Sorgu.CommandType = CommandType.Text;
                                        // Reads GibRedDurumu from the local Fatura row by GIB
                                        // document number. When no row matches, ExecuteScalar
                                        // returns null, which converts to false and gives
                                        // "SENKRONİZE EDİLMEDİ".
                                        Sorgu.CommandText = "select GibRedDurumu from Fatura where GibBelgeNo=@BelgeNo";
                                        Sorgu.Parameters.AddWithValue("@BelgeNo", item["FaturaNo"].ToString());
                                        var erpSenkFounded = Convert.ToBoolean(Sorgu.ExecuteScalar());
                                        if (erpSenkFounded)
                                            item["ErpDurumu"] = "SENKRONİZE EDİLDİ";
                                        else
                                            item["ErpDurumu"] = "SENKRONİZE EDİLMEDİ";
                                    }
                                    if (item["Status"].ToString() == "SEND - FAILED")
                                    {
                                        Sorgu.Parameters.Clear();
                                        Sorgu.CommandType = CommandType.Text;
                                        // Same lookup as above, but the failed-send state is read
                                        // from GibFaturaDurumu.
                                        Sorgu.CommandText = "select GibFaturaDurumu from Fatura where GibBelgeNo=@BelgeNo";
                                        Sorgu.Parameters.AddWithValue("@BelgeNo", item["FaturaNo"].ToString());
                                        var erpSenkFounded = Convert.ToBoolean(Sorgu.ExecuteScalar());
                                        if (erpSenkFounded)
                                            item["ErpDurumu"] = "SENKRONİZE EDİLDİ";
                                        else
                                            item["ErpDurumu"] = "SENKRONİZE EDİLMEDİ";
                                    }


                                }
                            }
                        }
                        catch (Exception)
                        { }
                    }
                    // Reached only when no error came back; on error the grid keeps its previous
                    // data source.
                    grFatura.DataSource = listResult.GetDataTable;

                }
                else if (listResult.ifHaveError.Message.Contains("Aktif Session bulunamadi"))
                    if (UserInformation.Entegrator == Entegrator.EDM)
                    {
                        // When an EDM query fails with "Aktif Session bulunamadi", a fresh login
                        // is made and the user is asked to repeat the action; the list is not
                        // queried again. Any other error returned in listResult is not shown by
                        // this method.
                        FormParameters loginState = service.Current_Login();
                        if (loginState.loginEnter)
                        {
                            MessageBox.Show("Oturum Süreniz Doldu! Yeniden Oturum Açıldı.\nİşleminizi Tekrarlayınız.", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
            }
            catch (Exception ex)
            {
                // Exceptions thrown outside the per-row loops, including those from the service
                // calls, are shown here.
                MessageBox.Show(ex.Message, "HATA", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every path, so the wait form opened at the top is closed even after an
                // exception.
                SplashScreenManager.CloseForm();
            }
        }
        /// <summary>
        /// Lists pending invoice drafts from the local database. It filters by the same tax number,
        /// invoice number and date boxes as the service queries, plus invoice type and two group
        /// codes.
        /// </summary>
        private FormParameters TaslakListesi()
        {
            FormParameters taslakResult = new FormParameters();
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = System.Data.CommandType.StoredProcedure;
                Sorgu.CommandText = "p_EFatura_BeklemedeOlanFaturalariListele";
                Sorgu.Parameters.AddWithValue("@Vkn", txtVergiNo.Text);
                Sorgu.Parameters.AddWithValue("@FaturaNo", txtFaturaNo.Text);
                // The date editors' EditValue objects are passed as they are, while the despatch
                // draft list passes their display text.
                Sorgu.Parameters.AddWithValue("@BaslangicTarihi", txtBaslangicTarihi.EditValue);
                Sorgu.Parameters.AddWithValue("@BitisTarihi", txtBitisTarihi.EditValue);
                // "Tümü" is sent as an empty string.
                Sorgu.Parameters.AddWithValue("@FaturaTuru", txtFaturaTuru.Text == "Tümü" ? "" : txtFaturaTuru.Text);
                Sorgu.Parameters.AddWithValue("@Tip", "SF");
                // Blank group codes are sent as null, which binds NULL: no group filter.
                Sorgu.Parameters.AddWithValue("@FatGrupKodu1ID", Convert.ToString(txtGrupKodu1.EditValue).Trim().Length == 0 ? null : txtGrupKodu1.EditValue);
                Sorgu.Parameters.AddWithValue("@FatGrupKodu2ID", Convert.ToString(txtGrupKodu2.EditValue).Trim().Length == 0 ? null : txtGrupKodu2.EditValue);
                SqlDataAdapter da = new SqlDataAdapter(Sorgu);
                DataTable dt = new DataTable();
                da.Fill(dt);
                // The table goes to grTaslak, not grFatura. On failure the exception is stored in
                // the result and shown in a message box, so btnSorgula_Click sees a non-null error
                // and skips binding.
                grTaslak.DataSource = dt;
            }
            catch (Exception ex)
            {
                taslakResult.ifHaveError = ex;
                MessageBox.Show(ex.Message, "HATA", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return taslakResult;
        }
        /// <summary>
        /// Despatch-draft counterpart of TaslakListesi, with the same binding to grTaslak and the
        /// same error handling.
        /// </summary>
        private FormParameters IrsaliyeTaslakListesi()
        {
            FormParameters taslakResult = new FormParameters();
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = System.Data.CommandType.StoredProcedure;
                Sorgu.CommandText = "p_EIrsaliyeBeklemeListesi";
                Sorgu.Parameters.AddWithValue("@Vkn", txtVergiNo.Text);
                Sorgu.Parameters.AddWithValue("@FaturaNo", txtFaturaNo.Text);
                // Dates are sent as the editors' text, and FaturaID as the string "-1".
                Sorgu.Parameters.AddWithValue("@BaslangicTarihi", txtBaslangicTarihi.Text);
                Sorgu.Parameters.AddWithValue("@BitisTarihi", txtBitisTarihi.Text);
                Sorgu.Parameters.AddWithValue("@FaturaID", "-1");
                SqlDataAdapter da = new SqlDataAdapter(Sorgu);
                DataTable dt = new DataTable();
                da.Fill(dt);
                grTaslak.DataSource = dt;
            }
            catch (Exception ex)
            {
                taslakResult.ifHaveError = ex;
                MessageBox.Show(ex.Message, "HATA", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return taslakResult;
        }
        #endregion

    
        #region Yanıt Kabul-Red İşlemleri Başlar
        /// <summary>
        /// Paints the Durum column from the row's Status value and the ErpDurumu column from its
        /// own value, using the durumRenkleri and erpDurumuRenkleri maps. Null cells and values
        /// missing from a map keep the default appearance.
        /// </summary>
        private void gvFatura_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "Durum")
            {
                string durum = gvFatura.GetRowCellValue(e.RowHandle, "Status")?.ToString();
               
                if (durum != null && durumRenkleri.ContainsKey(durum))
                {
                    e.Appearance.BackColor = durumRenkleri[durum];
                }
            }
            if (e.Column.FieldName == "ErpDurumu")
            {
                string erpDurumu = gvFatura.GetRowCellValue(e.RowHandle, "ErpDurumu")?.ToString();

                if (erpDurumu != null && erpDurumuRenkleri.ContainsKey(erpDurumu))
                {
                    e.Appearance.BackColor = erpDurumuRenkleri[erpDurumu];
                }
            }
        }
        private void btnKabul_Click(object sender, EventArgs e)
        {
            try
            {
                SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", "Gelen Fatura Yanıtlanıyor...");
                // Sends one acceptance per selected row, keyed by invoice number. If a call
                // throws, the loop stops and no refresh happens, but responses already sent stay
                // sent.
                foreach (int SelectedRow in gvFatura.GetSelectedRows())
                {
                    service.SendInvoiceResponseWithServerSign_KABUL(gvFatura.GetRowCellValue(SelectedRow, colFaturaNo).ToString());
                }
                // Closed before the confirmation dialog so the wait form does not stay over the
                // modal FrmTamam; the list is then queried again.
                SplashScreenManager.CloseForm();
                new FrmTamam("Kabul Yanıtı Gönderildi...").ShowDialog();
                btnSorgula_Click(null, null);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "HATA", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Closes the wait form when an error stopped the loop; after the refresh it is
                // already closed, hence false.
                SplashScreenManager.CloseForm(false);
            }
        }
        private void btnRed_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selected rows, nothing happens.
                if (gvFatura.GetSelectedRows().Count() > 0)
                {
                    // Adds one row per selection: UUID from colETTN, the invoice number, and an
                    // empty Aciklama for the dialog to show and fill in.
                    DataTable redTable = new DataTable();
                    redTable.Columns.Add("UUID", typeof(string));
                    redTable.Columns.Add("FaturaNo", typeof(string));
                    redTable.Columns.Add("Aciklama", typeof(string));
                    foreach (int SelectedRow in gvFatura.GetSelectedRows())
                    {
                        redTable.Rows.Add(new object[] { Convert.ToString(gvFatura.GetRowCellValue(SelectedRow, colETTN)), Convert.ToString(gvFatura.GetRowCellValue(SelectedRow, colFaturaNo)), "" });
                    }

                    FrmRedAciklama redAciklama = new FrmRedAciklama();
                    redAciklama.grListe.DataSource = redTable;
                    // The rejection is sent from RedAciklamaClosing while this dialog closes, not
                    // after ShowDialog returns.
                    redAciklama.FormClosing += RedAciklamaClosing;
                    redAciklama.BringToFront();
                    redAciklama.ShowDialog();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "HATA", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void RedAciklamaClosing(object sender, FormClosingEventArgs e)
        {
            FrmRedAciklama frmSender = (FrmRedAciklama)sender;
            // Nothing is sent unless the dialog set Onaylandi. Responses go out for the rows
            // selected in the dialog's own grid, which may differ from the main grid's selection,
            // each with the Aciklama typed there.
            if (frmSender.Onaylandi)
            {
                try
                {
                    SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", "Fatura Yanıtlanıyor...");
                    foreach (int SelectedRow in frmSender.gvListe.GetSelectedRows())
                    {
                        service.SendInvoiceResponseWithServerSign_RED(frmSender.gvListe.GetRowCellValue(SelectedRow, "FaturaNo").ToString(), frmSender.gvListe.GetRowCellValue(SelectedRow, "Aciklama").ToString());
                    }
                    // Closed before the confirmation for the same reason as in btnKabul_Click,
                    // then the list is refreshed.
                    SplashScreenManager.CloseForm();
                    new FrmTamam("Red Yanıtı Gönderildi...").ShowDialog();
                    btnSorgula_Click(null, null);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "HATA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    SplashScreenManager.CloseForm(false);
                }
            }
        }
        #endregion


        #region Arşivle - Arşivden Al - Faturayı Kesinleştir İşlemleri Başlar
        private void btnArsivle_Click(object sender, EventArgs e)
        {
            try
            {
                SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", "Fatura Arşivleniyor...");
                // Archives each selected invoice by number. A failure stops the loop, skips the
                // refresh and shows the error, and invoices archived before it stay archived.
                foreach (int SelectedRow in gvFatura.GetSelectedRows())
                {
                    service.Arsivle(gvFatura.GetRowCellValue(SelectedRow, "FaturaNo").ToString());
                }
                SplashScreenManager.CloseForm();
                new FrmTamam("Arşiv e Aktarıldı...").ShowDialog();
                btnSorgula_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "HATA", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                SplashScreenManager.CloseForm(false);
            }

        }
        private void btnArsivdenAl_Click(object sender, EventArgs e)
        {
            try
            {
                SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", "Fatura Arşivden Geri Alınıyor...");
                foreach (int SelectedRow in gvFatura.GetSelectedRows())
                {
                    // Convert.ToString turns a null cell value into an empty string instead of
                    // throwing.
                    service.ArsivdenAl(Convert.ToString(gvFatura.GetRowCellValue(SelectedRow, "FaturaNo")));
                }
                SplashScreenManager.CloseForm();
                new FrmTamam("Fatura Arşivden Geri Alındı...").ShowDialog();
                btnSorgula_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "HATA", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                SplashScreenManager.CloseForm(false);
            }
        }
        private void btnIptal_Click(object sender, EventArgs e)
        {
            try
            {
                SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", "Fatura İptal Ediliyor...");
                // With no selection, the message is shown while the wait form is still open; the
                // finally block closes it.
                if (gvFatura.SelectedRowsCount > 0)
                {
                    foreach (int SelectedRow in gvFatura.GetSelectedRows())
                    {
                        string GibFaturaNo = gvFatura.GetRowCellValue(SelectedRow, "FaturaNo").ToString();
                        string ETTN = gvFatura.GetRowCellValue(SelectedRow, "ETTN").ToString();
                        // The service cancels the invoice first, and only a positive count runs
                        // FaturaIptal on the local records. A result dialog is shown for each row,
                        // so three selected rows give three dialogs.
                        int count = service.InvoiceCancel(GibFaturaNo);

                        if (count > 0)
                        {
                            FaturaIptal(GibFaturaNo , ETTN);
                            new FrmTamam("Fatura İptal Edildi.").ShowDialog();
                        }
                        else
                            new FrmTamam("Fatura İptal Edilemedi.").ShowDialog();
                    }
                    SplashScreenManager.CloseForm();
                    btnSorgula_Click(null, null);
                }
                else
                    new FrmTamam("İptal Etmek İstediğiniz E-Arşiv Faturayı Seçiniz!!!").ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "HATA", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                SplashScreenManager.CloseForm(false);
            }


        }
        /// <summary>
        /// Undoes the local effects of a cancelled invoice in three steps: find its ID and ERP
        /// number, soft-delete or unpost its dependent rows in one batch, then release the invoices
        /// linked to it by BaglantiBelgeNo.
        /// </summary>
        private void FaturaIptal(string GibFaturaNo, string ETTN)//Kendisine bağlı hareketlerin iptal edilmesi için
        {

            // If no row matches, faturaId stays -1 and faturaNo stays empty, and the later
            // statements run with those values. If several rows match, the last row read wins.
            int faturaId = -1;
            string faturaNo = "";
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = System.Data.CommandType.Text;
            Sorgu.CommandText = "Select FaturaID,FaturaNo from Fatura Where Silindi=0 and GibBelgeNo=@BelgeNo and ETTN=@ETTN";
            Sorgu.Parameters.AddWithValue("@BelgeNo", GibFaturaNo);
            Sorgu.Parameters.AddWithValue("ETTN", ETTN);
            // The reader is disposed before Sorgu runs another statement, since a command cannot
            // execute while its reader is open.
            using (SqlDataReader silinecek = Sorgu.ExecuteReader())
            {
                while (silinecek.Read())
                {
                    faturaId = Convert.ToInt32(silinecek["FaturaID"]);
                    faturaNo=Convert.ToString(silinecek["FaturaNo"]);
                }
            }

            Sorgu.Parameters.Clear();
            Sorgu.CommandType = System.Data.CommandType.Text;
            // One batch marks as deleted the invoice's StokSeri rows, its FaturaKapali rows, and
            // the BankaHareketleri, CariHareketleri and KasaHareketleri rows hanging off those
            // FaturaKapali rows. It then flags the invoice cancelled with both posting flags off,
            // deletes its direct CariHareketleri rows and marks its live Stokhareketleri rows
            // unprocessed. The later FaturaKapali subqueries do not filter on Silindi, so they
            // still match rows already deleted earlier in this batch.
            Sorgu.CommandText = @"Update StokSeri Set Silindi = 1, SilinenTarih = GETDATE(), SilenKullanici = @Kullanici Where UstID = @FaturaID
                                          Update BankaHareketleri Set Silindi = 1 Where UstID IN (Select FK.ID From FaturaKapali FK(NOLOCK) Where FK.UstID = @FaturaID) and Tip2 IN ('F','M')
                                          Update FaturaKapali Set Silindi = 1,SilinenTarih = GETDATE(),SilenKullanici=@Kullanici Where UstID = @FaturaID and Silindi = 0
                                          Update CariHareketleri Set Silindi=1,SilinenTarih=GETDATE(),SilenKullanici=@Kullanici Where UstID IN (Select F.ID From FaturaKapali F(NOLOCK) Where F.UstID = @FaturaID) and Baglanti IN ('FaturaKapali')
                                          Update KasaHareketleri Set Silindi=1,SilinenTarih=GETDATE(),SilenKullanici=@Kullanici Where IslemTipi IN ('FaturaKasa','FaturaKasaIade') and UstID IN (select FaturaKapali.ID from FaturaKapali(NOLOCK) Where FaturaKapali.UstID = @FaturaID)
                                          Update Fatura set FaturasiIptal = 1,CariHareketineIslensin=0,StokHareketineIslensin=0,DuzenlemeTarihi=GETDATE(),DuzenlemeYapanKullanici=@Kullanici where FaturaID = @FaturaID
                                          Update CariHareketleri Set Silindi=1,SilinenTarih=GETDATE(),SilenKullanici=@Kullanici Where UstID = @FaturaID
                                          Update Stokhareketleri set Islenmis=0,DuzenlemeTarihi=GETDATE(),DuzenlemeYapanKullanici=@Kullanici where Silindi=0 and UstID=@FaturaID";
            Sorgu.Parameters.AddWithValue("@FaturaID", faturaId);
            // Sirket.KullaniciAdi is recorded as the deleting and editing user.
            Sorgu.Parameters.AddWithValue("@Kullanici", Sirket.KullaniciAdi);
            Sorgu.ExecuteNonQuery();

            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            // Finds live invoices whose BaglantiBelgeNo holds this invoice's FaturaNo.
            Sorgu.CommandText = "select faturaTuru,FaturaTipi,FaturaNo from Fatura where Silindi=0 and BaglantiBelgeNo=@FaturaNo";
            Sorgu.Parameters.AddWithValue("@FaturaNo", faturaNo);
            SqlDataReader faturaCursor = Sorgu.ExecuteReader();
            List<string> bagliFaturaNo = new List<string>();
            List<string> bagliFaturaTuru = new List<string>();
            List<string> bagliFaturaTipi = new List<string>();

            // All rows are copied into three parallel lists, and the reader is closed before any
            // update, because Sorgu cannot run commands while this reader is open.
            while (faturaCursor.Read())
            {
                bagliFaturaTuru.Add(Convert.ToString(faturaCursor["faturaTuru"]));
                bagliFaturaTipi.Add(Convert.ToString(faturaCursor["FaturaTipi"]));
                bagliFaturaNo.Add(Convert.ToString(faturaCursor["FaturaNo"]));
            }
            faturaCursor.Close();
            if (bagliFaturaNo.Count > 0)
            {
                for (int i = 0; i < bagliFaturaNo.Count; i++)
                {
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    // Only fixed text is concatenated, chosen by FaturaTipi. "T" sets both posting
                    // flags to 0, "S" sets CariHareketineIslensin to 0 and StokHareketineIslensin
                    // to 1, and any other type sets both to 1. The link is cleared, the linked
                    // invoice's CariHareketleri rows are undeleted and its StokHareketleri rows
                    // are marked processed again.
                    Sorgu.CommandText = @"Update Fatura Set " + (bagliFaturaTipi[i] == "T" || bagliFaturaTipi[i] == "S" ? "CariHareketineIslensin = 0" : "CariHareketineIslensin = 1") + "  , " + (bagliFaturaTipi[i] == "T" ? "StokHareketineIslensin = 0" : "StokHareketineIslensin = 1") + @" , BaglantiBelgeNo = NULL where FaturaTuru = @FaturaTuru and FaturaTipi = @FaturaTipi and FaturaNo = @FaturaNo
                                                           Update CariHareketleri Set Silindi = 0 where FisNo = @FaturaNo and Tip = @FaturaTuru
                                                           Update StokHareketleri Set Islenmis = 1 where BelgeNo = @FaturaNo and Tip = @FaturaTuru";
                    // The three lists share index i, so entry i always describes one linked
                    // invoice.
                    Sorgu.Parameters.AddWithValue("@FaturaTuru", bagliFaturaTuru[i]);
                    Sorgu.Parameters.AddWithValue("@FaturaTipi", bagliFaturaTipi[i]);
                    Sorgu.Parameters.AddWithValue("@FaturaNo", bagliFaturaNo[i]);
                    Sorgu.ExecuteNonQuery();
                }
            }

        }
        #endregion
    }
}
