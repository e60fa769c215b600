/*
 * Lists measurements whose purchase order and incoming invoice need adjusting within a date range,
 * shows the invoices of the focused row, and sends the checked rows to the adjustment service. The
 * constructor stops before any control exists when the adjustment process is switched off in
 * settings. It then formats both grids and hooks the service's start, progress and end events,
 * which drive a progress wait form while an adjustment runs. Listing merges two service queries
 * into the upper grid and fills the lower grid from the focused row, and focus changes refill it.
 * A successful adjustment closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts.Measurements.MeasurementAdjustments.Services;
using ContractOne.DI.Factory;
using DevExpress.XtraSplashScreen;
using ContractOne.UI.Extensions;
using ContractOne.UI.FormHelpers;
using Obberel.UI;
using ContractOne.UI.Helpers;
using Obberel.DI;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.DI.Contracts.Measurements.MeasurementAdjustments;
using Obberel.DI.B1.UserPermissions;
using ContractOne.Common.Localizations;
using Obberel.Framework;
using ContractOne.DI.Helpers.Events;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI.B1.Documents;
using Obberel.UI.Helpers.Extentions;
using ContractOne.DependencyInjection;
using ContractOne.DI.Settings;
using ContractOne.DI.Measurements;
using Obberel.UI.Permissions;

namespace ContractOne.UI.Measurements
{
    public partial class MeasurementAdjustmentForm : Obberel.UI.Form
    {
        #region Nao Localizada

        /// <summary>
        /// Adds the linked-object buttons for the measurement and contract columns of the upper
        /// grid.
        /// </summary>
        private LinkedButtonHelper _lnkButtonHelper;
        /// <summary>
        /// Resolved once in the constructor. It serves every query and the adjustment, and it
        /// raises the progress events this form subscribes to.
        /// </summary>
        private IMeasurementAdjustmentService _msrAdjustmentServ;
        /// <summary>
        /// Cached once in the constructor and used only by Save. FillGrid and FillGridInvoices read
        /// the company database again on each call.
        /// </summary>
        private string _companyDb;
        /// <summary>
        /// Set inside ValidIfUseProcessMeasurementAdjustment, so it is filled before
        /// InitializeComponent runs.
        /// </summary>
        private Setting _setting;


        #endregion

        #region Construtor

        /// <summary>
        /// The order of calls matters. The setting check runs before InitializeComponent, so a
        /// disabled process throws before any control is built. The service must be resolved before
        /// SetEvents, because SetEventsFromService subscribes to it. Grid formatting needs the
        /// columns created by InitializeComponent.
        /// </summary>
        public MeasurementAdjustmentForm()
        {
            Permission.HasPermission(Security.MeasurementAdjustment, PermissionType.View);

            // Throws when UseProcessMeasurementAdjustment is false, so the form cannot be
            // constructed in that case.
            ValidIfUseProcessMeasurementAdjustment();

            InitializeComponent();
            SetAllText();
            // The value is captured here only once. Later listing calls fetch it again instead of
            // using this field.
            _companyDb = Program.GetCompanyDb();
            DBContractOne db = new DBContractOne();
            _lnkButtonHelper = new LinkedButtonHelper();
            _msrAdjustmentServ = AppContractOneKernel.Resolve<IMeasurementAdjustmentService>(this);
            FormatGridMsrAdjustment(db, _companyDb);
            FormatGridMsrAdjustmentInvoice(db, _companyDb);
            FillDateParamsDefault();
            SetEvents();
        }

        #endregion

        /// <summary>
        /// Loads the settings into _setting and throws a localized exception when the adjustment
        /// process flag is off.
        /// </summary>
        private void ValidIfUseProcessMeasurementAdjustment() {
            _setting = ContractOne.DI.Settings.Setting.GetSetting();
            if (!_setting.UseProcessMeasurementAdjustment) { 
            throw new Exception("Processo de ajuste de medições (Pedido X Nota de Entrada) não habilitado.".i18n());
            }

        }

        #region Eventos

        /// <summary>
        /// Wires the service events and the focus handler after both grids are formatted. No grid
        /// data exists yet at this point, so nothing is loaded here.
        /// </summary>
        private void SetEvents() {
            SetEventsFromService(_msrAdjustmentServ);
            viewMsrAdjustment.FocusedRowChanged += ViewMsrAdjustment_FocusedRowChanged;
        }

        /// <summary>
        /// Each change of the focused row in the upper grid reloads the lower invoice grid for the
        /// newly selected measurement. Errors are shown instead of escaping the event.
        /// </summary>
        private void ViewMsrAdjustment_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            try
            {
                FillGridInvoices();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }


        #endregion

        #region Métodos

        #region FormatGrid

        /// <summary>
        /// FormatGrid builds the columns, with a lookup that shows the description of the
        /// measurement status ID and doc-status display for the order and invoice. The later steps
        /// look up columns by field name, so they depend on those columns already existing.
        /// RemoveColumns runs after visibility and linked buttons are set.
        /// </summary>
        private void FormatGridMsrAdjustment(DBContractOne db, string companyDb)
        {
            GridViewExtensionsHelper helper = new GridViewExtensionsHelper(companyDb);

            // Maps MeasurementStatusId to the ID of the MeasurementStatusEnum domain table and
            // shows its Description column in its place.
            var docSatusMediton = db.CreateFormatGridParam<MeasurementStatus>(MeasurementAdjustment.FieldsName.MeasurementStatusId, Obberel.DI.TableAdapterDomain<MeasurementStatusEnum>.FieldsName.ID, new[] { Obberel.DI.TableAdapterDomain<MeasurementStatusEnum>.FieldsName.Description });
            viewMsrAdjustment.FormatGrid<MeasurementAdjustment>(db, docSatusMediton, helper.GetDocStatusExtension(MeasurementAdjustment.FieldsName.InvoiceDocStatus), helper.GetDocStatusExtension(MeasurementAdjustment.FieldsName.OrderDocStatus));

            SetVisibleColumns();
            SetReadOnlyColumns();
            FormatDecimalPlaces();

            // Seta demais Colunas de botoes linkados
            _lnkButtonHelper.SetMeasurement(viewMsrAdjustment, MeasurementAdjustment.FieldsName.MeasurementId);
            _lnkButtonHelper.SetContract(viewMsrAdjustment, MeasurementAdjustment.FieldsName.MeasurementContractId);
            // Both the measurement and the contract business partner codes open the business
            // partner object. The order and invoice entries open purchase orders and purchase
            // invoices.
            viewMsrAdjustment.Columns[MeasurementAdjustment.FieldsName.MeasurementCardCode].SetLinkedButton(BoLinkedObject.oBusinessPartner);
            viewMsrAdjustment.Columns[MeasurementAdjustment.FieldsName.MeasurementContractCardCode].SetLinkedButton(BoLinkedObject.oBusinessPartner);
            viewMsrAdjustment.Columns[MeasurementAdjustment.FieldsName.OrderDocEntry].SetLinkedButton(BoLinkedObject.oPurchaseOrders);
            viewMsrAdjustment.Columns[MeasurementAdjustment.FieldsName.InvoiceDocEntry].SetLinkedButton(BoLinkedObject.oPurchaseInvoices);

            RemoveColumns();
            // Export menu and best fit come last, so they see the final set of columns.
            viewMsrAdjustment.CreateMenuExportLocalized();
            viewMsrAdjustment.BestFitColumns();

        }

        /// <summary>
        /// Only the fields in this list stay visible in the upper grid. Every other column
        /// FormatGrid created is hidden.
        /// </summary>
        private void SetVisibleColumns() {

            var lVisibleColumns = new List<string>() {
                MeasurementAdjustment.FieldsName.MeasurementId,
                MeasurementAdjustment.FieldsName.MeasurementSequenceNumber,
                MeasurementAdjustment.FieldsName.MeasurementCardCode,
                MeasurementAdjustment.FieldsName.MeasurementCardName,
                MeasurementAdjustment.FieldsName.MeasurementContractId,
                MeasurementAdjustment.FieldsName.MeasurementContractCardCode,
                MeasurementAdjustment.FieldsName.MeasurementContractCardName,
                MeasurementAdjustment.FieldsName.MeasurementDateAdd,
                MeasurementAdjustment.FieldsName.MeasurementStatusId,
                MeasurementAdjustment.FieldsName.MeasurementDocTotal,
                MeasurementAdjustment.FieldsName.OrderDocEntry,
                MeasurementAdjustment.FieldsName.OrderDocNum,
                MeasurementAdjustment.FieldsName.OrderDocStatus,
                MeasurementAdjustment.FieldsName.OrderDocTotal,
                MeasurementAdjustment.FieldsName.InvoiceDocEntry,
                MeasurementAdjustment.FieldsName.InvoiceDocStatus,
                MeasurementAdjustment.FieldsName.InvoiceDocTotal
            };

            viewMsrAdjustment.SetVisbleOnly(lVisibleColumns);
        }

        /// <summary>
        /// These are the columns that carry linked buttons. They are made read-only so the grid
        /// keeps their key values unchanged.
        /// </summary>
        private void SetReadOnlyColumns() {

            var lReadOnlyColumns = new List<string>() {
                MeasurementAdjustment.FieldsName.MeasurementId,
                MeasurementAdjustment.FieldsName.MeasurementContractId,
                MeasurementAdjustment.FieldsName.MeasurementCardCode,
                MeasurementAdjustment.FieldsName.MeasurementContractCardCode,
                MeasurementAdjustment.FieldsName.OrderDocEntry,
                MeasurementAdjustment.FieldsName.InvoiceDocEntry
            };

            GridViewFormatHelper.SetReadOnlyColumns(viewMsrAdjustment, lReadOnlyColumns);

        }

        /// <summary>
        /// These fields are taken out of the upper grid's column set entirely, not just hidden.
        /// </summary>
        private void RemoveColumns()
        {
            var removeColumns = new List<string>() {
                MeasurementAdjustment.FieldsName.NeedAdjustment,
                MeasurementAdjustment.FieldsName.DiscInHeadIsDiff,
                MeasurementAdjustment.FieldsName.MeasurementDiscount,
                MeasurementAdjustment.FieldsName.MeasurementLineId,
                MeasurementAdjustment.FieldsName.ContractLineId,
                MeasurementAdjustment.FieldsName.IsListItemOrigin,
                MeasurementAdjustment.FieldsName.MeasurementLineTotal,
                MeasurementAdjustment.FieldsName.InvoiceLineTotal,
                MeasurementAdjustment.FieldsName.MeasurementDiscountPrc,
                MeasurementAdjustment.FieldsName.InvoiceDiscountPrc
            };

            GridViewFormatHelper.RemoveColumns(viewMsrAdjustment, removeColumns);
        }

        /// <summary>
        /// Fixes two decimal places on the money columns. It includes MeasurementValueProvision and
        /// MeasurementPayTotal, which SetVisibleColumns does not show.
        /// </summary>
        private void FormatDecimalPlaces()
        {
            var columnsWithValues = new string[]
            {
                MeasurementAdjustment.FieldsName.MeasurementValueProvision,
                MeasurementAdjustment.FieldsName.MeasurementDocTotal,
                MeasurementAdjustment.FieldsName.MeasurementPayTotal,
                MeasurementAdjustment.FieldsName.OrderDocTotal,
                MeasurementAdjustment.FieldsName.InvoiceDocTotal
            };

            GridViewFormatHelper.FormatDecimalPlaces(viewMsrAdjustment, 2, columnsWithValues);
        }


        #endregion

        // SetAllText
        public void SetAllText()
        {
            // Localizes each static caption, and then the form caption at the end.
            groupBox1.SetText();
            lblPeriod.SetText();
            lblEndDate.SetText();
            buttonCleanFilters.SetText();
            buttonList.SetText();
            cmdCancel.SetText();
            cmdOk.SetText();

            var lCultureName = System.Globalization.CultureInfo.CurrentCulture.Name;
            // Replaces the designer's regex mask on both date editors with the date format for the
            // current culture's name.
            txtPeriodInitial.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(lCultureName));
            txtPeriodFinal.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(lCultureName));

            this.SetText();
        }

        /// <summary>
        /// The Model column shows NfmName from DocumentModel, matched by AbsEntry. DocEntry gets a
        /// purchase-invoice linked button and is read-only, and DocTotal is shown with two
        /// decimals.
        /// </summary>
        private void FormatGridMsrAdjustmentInvoice(DBContractOne db, string companyDb)
        {
            var lDocModelFormat = companyDb.CreateFormatGridParam<DocumentModel>(MeasurementAdjustmentInvoice.FieldsName.Model, DocumentModel.FieldsName.AbsEntry, new[] { DocumentModel.FieldsName.NfmName });
            viewMsrAdjustmentInvoice.FormatGrid<MeasurementAdjustmentInvoice>(db, lDocModelFormat);
            viewMsrAdjustmentInvoice.Columns[MeasurementAdjustmentInvoice.FieldsName.DocEntry].SetLinkedButton(BoLinkedObject.oPurchaseInvoices);
            GridViewFormatHelper.FormatDecimalPlaces(viewMsrAdjustmentInvoice, 2, new string[] { MeasurementAdjustmentInvoice.FieldsName.DocTotal });
            GridViewFormatHelper.SetReadOnlyColumns(viewMsrAdjustmentInvoice, new List<string>() { MeasurementAdjustmentInvoice.FieldsName.DocEntry }) ;
            viewMsrAdjustmentInvoice.BestFitColumns();
        }

        /// <summary>
        /// Sets the range to the whole current month. For a 30-day month this is the 1st to the
        /// 30th. It is also the whole reset done by CleanFilters.
        /// </summary>
        private void FillDateParamsDefault()
        {
            txtPeriodInitial.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtPeriodFinal.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        /// <summary>
        /// A date that equals DateTime.MinValue is passed on unchanged. Any other value is cut to
        /// its date part, so 14:30 on the 15th becomes midnight on the 15th.
        /// </summary>
        private MeasurementAdjustmentFilter GetMsrAdjustmentFilter()
        {
            var lInitialDate = DateTime.MinValue.Equals(txtPeriodInitial.EditValue) ? DateTime.MinValue : txtPeriodInitial.DateTime.Date;
            var lFinalDate = DateTime.MinValue.Equals(txtPeriodFinal.EditValue) ? DateTime.MinValue : txtPeriodFinal.DateTime.Date;
            return new MeasurementAdjustmentFilter(lInitialDate, lFinalDate);
        }

        /// <summary>
        /// Rebuilds the upper list from the current filter and then fills the invoice grid for
        /// whichever row is selected.
        /// </summary>
        private void FillGrid()
        {
            var lCompanyDb = Program.GetCompanyDb();
            MeasurementAdjustmentFilter lFilters = GetMsrAdjustmentFilter();

            var lMsrInvInvalid = new List<MeasurementAdjustment>();

            // In the second AddRange, ToList completes the filtering before anything is added.
            // Without it, AddRange would change lMsrInvInvalid while Any is still reading it. The
            // duplicate check compares only MeasurementId against rows added before that call. For
            // example, direct results 10 and 12 plus delivery results 12 and 15 give 10, 12 and
            // 15.
            lMsrInvInvalid.AddRange(_msrAdjustmentServ.GetMeasurementsToAdjustment(lCompanyDb, lFilters, considerDelivery: false));
            // The measurements invoiced directly come before those invoiced through deliveries, and
            // a measurement found by both calls is listed once, as found directly.
            lMsrInvInvalid.AddRange(_msrAdjustmentServ.GetMeasurementsToAdjustment(lCompanyDb, lFilters, considerDelivery: true).Where(c => !lMsrInvInvalid.Any(m => m.MeasurementId == c.MeasurementId)).ToList());
            gridMsrAdjustment.DataSource = lMsrInvInvalid;
            viewMsrAdjustment.BestFitColumns();
            FillGridInvoices();
        }

        /// <summary>
        /// When no row is selected, the method returns without touching the lower grid, so it keeps
        /// its previous contents.
        /// </summary>
        private void FillGridInvoices()
        {
            var lCompanyDb = Program.GetCompanyDb();
            var lMeasurementAdjustment = viewMsrAdjustment.GetSelected<MeasurementAdjustment>();
            if (lMeasurementAdjustment == null) return;

            // Rows flagged IsDocRefInformation get their invoices from the document reference
            // information. Other rows get them by MeasurementId from the company database.
            gridMsrAdjustmentInvoice.DataSource = lMeasurementAdjustment.IsDocRefInformation ? _msrAdjustmentServ.GetMeasurementAdjustmentInvoicesByDocRefInformation(lMeasurementAdjustment) : _msrAdjustmentServ.GetMsrAdjInvoices(lCompanyDb, lMeasurementAdjustment.MeasurementId);
            viewMsrAdjustmentInvoice.BestFitColumns();

            SetSummaries();

        }

        /// <summary>
        /// Adds a footer sum of DocTotal formatted with two decimals. The designer turns on the
        /// footer of the invoice view.
        /// </summary>
        private void SetSummaries()
        {
            GridViewFormatHelper.SetSummary(viewMsrAdjustmentInvoice, MeasurementAdjustmentInvoice.FieldsName.DocTotal, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
        }

        /// <summary>
        /// Resets only the date range. The rows already listed stay in both grids until Listar is
        /// pressed again.
        /// </summary>
        private void CleanFilters()
        {
            FillDateParamsDefault();
        }

        /// <summary>
        /// Returns true only when the service call finishes. The confirmation prompt comes before
        /// the selection check, so a user who confirms with no rows checked gets only a status-bar
        /// message. The service call raises the events that show and close the progress form.
        /// </summary>
        private bool Save()
        {
            if (!this.UserConfirm("Deseja criar novas medições a partir do(s) registro(s) selecionado(s)?".i18n())) return false;
            var lMeasurementAdjustsToProcess = viewMsrAdjustment.GetSelectedList<MeasurementAdjustment>();
            if (lMeasurementAdjustsToProcess.IsEmpty())
            {
                SetTextOnStatusBar("Nenhuma linha selecionada".i18n());
                return false;
            }

            // Save leaves the wait cursor in place. The finally block in cmdOk_Click restores it,
            // including on the early return paths.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            _msrAdjustmentServ.AdjustmentMeasurements(_companyDb, lMeasurementAdjustsToProcess);
            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            return true;
        }

        #endregion

        #region Eventos botões Telas
        /// <summary>
        /// Shows the success message after every listing that does not throw, even when it returns
        /// no rows. The cursor is reset in finally, whatever the outcome.
        /// </summary>
        private void buttonList_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                FillGrid();
                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void buttonCleanFilters_Click(object sender, EventArgs e)
        {
            try
            {
                CleanFilters();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Closes with OK only when Save returns true. A declined prompt or an empty selection
        /// leaves the form open.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                if (!Save()) return;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // After a failure the list is loaded again, and the wait form is closed before the
                // error is shown so the progress form does not stay up while the message appears.
                // CloseWaitForm runs again in finally, which does nothing once the form is closed.
                FillGrid();
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                CloseWaitForm();
                CursorHelper.SetCursor(this, Cursors.Default);
            }

        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #endregion

        #region Service Events

        /// <summary>
        /// The three handlers show, update and close the progress wait form. They run while
        /// AdjustmentMeasurements is working.
        /// </summary>
        private void SetEventsFromService(IMeasurementAdjustmentService service)
        {
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        /// <summary>
        /// Shows the reported percentage as the wait-form description. It assumes a wait form is
        /// already open.
        /// </summary>
        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<String>());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }

        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // A wait form is opened only when none is visible, so repeated start events reuse
                // the form already shown.
                if (DevExpress.XtraSplashScreen.SplashScreenManager.Default == null || !DevExpress.XtraSplashScreen.SplashScreenManager.Default.IsSplashFormVisible)
                {
                    DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true);
                    DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    // The ShowPressBar flag is sent with the command that switches the wait form
                    // to named progress.
                    DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ChangeToNamedProgress, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Closes the progress form when the service reports the end of processing.
        /// </summary>
        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Checks for a manager and a visible form before closing it, so calling it more than once,
        /// as cmdOk_Click does, is harmless.
        /// </summary>
        private void CloseWaitForm()
        {
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null && DevExpress.XtraSplashScreen.SplashScreenManager.Default.IsSplashFormVisible)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }

    }
}
