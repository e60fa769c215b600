/*
 * Shows the lines of a measurement that bill through installments in an upper grid, and the
 * installments of the focused line's contract line in a lower grid, filtered by a due-date range.
 * The constructor formats both grids, wires the events, sets the date range and then binds the
 * data. Focusing another line, rebinding the lines or pressing the list button all reload the
 * installment grid through FillInstallments. The add button or the installment context menu
 * assigns the selected installment to the focused line through SetMeasurementLine. While the
 * measurement is not editable, the button does nothing and the menu is disabled.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.CenterCosts;
using Obberel.Framework;
using ContractOne.Common.Extentions;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.UI.Measurements
{
    public partial class MeasurementInstallmentsForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Created in FormatMeasurementLine around gridViewMsrLine with an empty list and the
        /// lookup and cost-center column parameters; the rows actually shown come from
        /// FillMeasurementLine.
        /// </summary>
        private GridViewEditable<MeasurementLine> _gridEditLine = null;
        /// <summary>
        /// The measurement being edited. Its lines feed the upper grid, its status decides which
        /// installment query runs, its Id and ContractId filter that query, and IsEditable gates
        /// every assignment.
        /// </summary>
        private Measurement _measurement;
        /// <summary>
        /// Supplies the cost centers and the active flag for each of the five dimensions;
        /// FormatMeasurementLine depends on it, so it must exist before that call.
        /// </summary>
        DimensionService _dimensionService;
        /// <summary>
        /// Declared here rather than with the other controls, but InitializeComponent still creates
        /// it and places it in the filter group box.
        /// </summary>
        public Button buttonList;

        /// <summary>
        /// The order of these calls matters: captions and date masks first, column formatting
        /// before any data is bound, events before the line grid is filled, and date filters before
        /// any installment query reads them.
        /// </summary>
        public MeasurementInstallmentsForm(Measurement measurement)
        {
            InitializeComponent();

            // Must be assigned before FormatMeasurementLine, which calls it for the cost centers
            // and active flags of all five dimensions.
            _dimensionService = new DimensionService();

            _measurement = measurement;

            // Runs before FillDateFilters so the date editors already use the culture's mask when
            // the default dates are written.
            SetAllText();

            FormatMeasurementLine();

            FormatInstallment();

            FillControls();

            // Wired before FillMeasurementLine, so binding the line grid raises DataSourceChanged
            // and loads installments for the first focused line. Calling this again would attach
            // every handler a second time.
            SignEvents();
            CreateContextInstallment();

            // FillInstallments reads both date editors, so they need values before the line grid
            // is bound.
            FillDateFilters();
            FillMeasurementLine();
            // Loads the installment grid for whichever line is focused once the line grid is
            // bound.
            FillInstallments();

            // Runs last because it only renames captions of columns that FormatMeasurementLine has
            // already created.
            FormatCurrencyLabels();
        }

        /// <summary>
        /// These three controls are disabled in the layout, so they only display the measurement's
        /// header. The status combo is filled from the measurement-status lookup with the
        /// measurement's current status selected.
        /// </summary>
        private void FillControls()
        {
            //fill status
            cboStatus.FillValuesBy<MeasurementStatus, MeasurementStatusEnum>(new DBContractOne(), _measurement.StatusEnum);
            //fill seq number
            sequenceNumberEdit.EditValue = _measurement.SequenceNumber;

            //fill code
            txtMeasurementId.EditValue = _measurement.Id;
        }

        private void SignEvents()
        {
            gridViewMsrLine.DataSourceChanged += new EventHandler(GridViewMsrLine_DataSourceChanged);
            gridViewMsrLine.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(GridViewMsrLine_FocusedRowChanged);
            cmdOk.Click += new EventHandler(CmdOk_Click);

            buttonList.Click += new EventHandler(ButtonList_Click);

            btnAddInstallment.Click += new EventHandler(BtnAddInstallment_Click);

            gridViewInstallments.RowCellStyle += GridViewInstallments_RowCellStyle;

        }

        /// <summary>
        /// Highlights the installment row whose Id equals the InstallmentId of the focused
        /// measurement line. For example, if the focused line holds installment 42, the row with Id
        /// 42 is painted SlateGray with AliceBlue text and every other row keeps its normal look.
        /// Any exception is shown to the user instead of escaping the paint event.
        /// </summary>
        private void GridViewInstallments_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            try
            {
                var gridView = sender as GridView;

                // Negative handles are not data rows, so there is no Id to compare.
                if (e.RowHandle < 0)
                    return;

                // If the focused line has no row or its InstallmentId is null, nothing is
                // highlighted.
                int? lnId = gridViewMsrLine.GetFocusedRowCellValue(MeasurementLine.FieldsName.InstallmentId) as int?;
                if (lnId == null)
                    return;

                int rowInstallmentId = (int)gridView.GetRowCellValue(e.RowHandle, gridView.Columns[Installment.FieldsName.Id]);

                // Compares the nullable int to the int, so it matches only when both hold the same
                // number.
                if (lnId == rowInstallmentId)
                {
                    e.Appearance.BackColor = System.Drawing.Color.SlateGray;
                    e.Appearance.Options.UseForeColor = true;
                    e.Appearance.ForeColor = System.Drawing.Color.AliceBlue;
                }

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Applies the same assignment as the context menu, but checks IsEditable itself first
        /// because the button is never disabled.
        /// </summary>
        private void BtnAddInstallment_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_measurement.IsEditable())
                    return;

                SetMeasurementLine(sender, e);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }


        /// <summary>
        /// Reruns the installment query with the current date range and the focused line.
        /// </summary>
        private void ButtonList_Click(object sender, EventArgs e)
        {
            try
            {
                FillInstallments();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Only closes the dialog with OK. The installment assignments have already been made on
        /// the line objects while the dialog was open.
        /// </summary>
        private void CmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }


        /// <summary>
        /// Each line belongs to a contract line, so the installment list is reloaded for the newly
        /// focused one.
        /// </summary>
        private void GridViewMsrLine_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillInstallments();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }


        /// <summary>
        /// Keeps the installment grid in step when the set of lines is rebound. The first binding
        /// in the constructor also reaches this handler.
        /// </summary>
        private void GridViewMsrLine_DataSourceChanged(object sender, EventArgs e)
        {

            try
            {
                FillInstallments();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Shows the status, billing type, recurrence and source id columns as descriptions from
        /// their lookup tables. Only the listed columns stay visible, and the item and card code
        /// columns get linked buttons.
        /// </summary>
        private void FormatInstallment()
        {
            var db = new DBContractOne();

            var statusFormat = GridViewExtensionAdapter.CreateFormatGridParam<InstallmentStatus>(db, Installment.FieldsName.InstallmentStatusId, TableAdapterDomain<InstallmentStatusEnum>.FieldsName.ID, TableAdapterDomain<InstallmentStatusEnum>.FieldsName.Description);
            var billingTypeFormat = GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(db, Installment.FieldsName.BillingTypeId, TableAdapterDomain<BillingTypeEnum>.FieldsName.ID, TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);
            var recurrenceType = GridViewExtensionAdapter.CreateFormatGridParam<RecurrenceType>(db, Installment.FieldsName.RecurrenceType, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);
            var sourceId = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(db, Installment.FieldsName.SourceId, TableAdapterDomain<LineSourceNum>.FieldsName.ID, TableAdapterDomain<LineSourceNum>.FieldsName.Description);

            gridViewInstallments.FormatGrid<Installment>(db, statusFormat, billingTypeFormat, recurrenceType, sourceId);


            var listFieldsName = new List<string>()
            {
                Installment.FieldsName.ItemCode,
                Installment.FieldsName.ItemName,
                Installment.FieldsName.CardCode,
                Installment.FieldsName.CardName,
                Installment.FieldsName.BillingTypeId,
                Installment.FieldsName.RecurrenceType,
                Installment.FieldsName.Sequence,
                Installment.FieldsName.DueDate,
                Installment.FieldsName.InstallmentStatusId,
                Installment.FieldsName.DocTotal,
                Installment.FieldsName.DateBilling,
                Installment.FieldsName.SourceId,
            };

            gridViewInstallments.SetVisbleOnly(listFieldsName);


            gridViewInstallments.Columns[Installment.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.oLinkedItems);
            gridViewInstallments.Columns[Installment.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.oLinkedBusinessPartner);

            gridViewInstallments.BestFitColumns();

        }


        /// <summary>
        /// Sets up the line grid with lookups for measurement-by, source, usage (read from the
        /// company database) and the five cost-center dimensions. Dimension columns take their
        /// captions from the dimension records and are shown only when that dimension is active.
        /// </summary>
        private void FormatMeasurementLine()
        {
            var db = new DBContractOne();
            var muOptions = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementBy>(db, DI.Measurements.MeasurementLine.FieldsName.MeasurementById, TableAdapterDomain<MeasurementByEnum>.FieldsName.ID, TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);
            var f3 = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(db, DI.Measurements.MeasurementLine.FieldsName.SourceId, TableAdapterDomain<LineSourceNum>.FieldsName.ID, TableAdapterDomain<LineSourceNum>.FieldsName.Description);
            var fUsage = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Usages.Usage>(Program.GetCompanyDb(), DI.Measurements.MeasurementLine.FieldsName.UsageId,
               Obberel.DI.B1.Usages.Usage.FieldsName.ID, Obberel.DI.B1.Usages.Usage.FieldsName.Usage);

            var dimensonscCenters = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(Dimension.Dimensions.First), DI.Contracts.ContractLineAbstract.FieldsName.OcrCode);
            var dimensonscCenters2 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(Dimension.Dimensions.Second), DI.Contracts.ContractLineAbstract.FieldsName.OcrCode2);
            var dimensonscCenters3 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(Dimension.Dimensions.Third), DI.Contracts.ContractLineAbstract.FieldsName.OcrCode3);
            var dimensonscCenters4 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(Dimension.Dimensions.Fourth), DI.Contracts.ContractLineAbstract.FieldsName.OcrCode4);
            var dimensonscCenters5 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(Dimension.Dimensions.Fifth), DI.Contracts.ContractLineAbstract.FieldsName.OcrCode5);

            _gridEditLine = new GridViewEditable<MeasurementLine>
                (
                    gridViewMsrLine,
                    new List<MeasurementLine>(),
                    muOptions,
                    fUsage,
                    dimensonscCenters,
                    dimensonscCenters2,
                    dimensonscCenters3,
                    dimensonscCenters4,
                    dimensonscCenters5,
                    f3
                );

            gridViewMsrLine.SetVisible(new List<string>() {
                MeasurementLine.FieldsName.ContractLineId,
                MeasurementLine.FieldsName.Id,
                MeasurementLine.FieldsName.MeasurementId,
                MeasurementLine.FieldsName.Quantity,
                MeasurementLine.FieldsName.Guarantee,
                MeasurementLine.FieldsName.GuaranteeTotal,
                MeasurementLine.FieldsName.UsageId,
                MeasurementLine.FieldsName.LineTotal,
            });

            var dimensions = DBContractOne.GetAll<Dimension>();

            // Single throws when a dimension code is missing from the records or appears more than
            // once, which stops the form from opening.
            gridViewMsrLine.Columns[MeasurementLine.FieldsName.OcrCode].Caption = dimensions.Single(p => p.DimCode == Dimension.Dimensions.First).DimDesc;
            gridViewMsrLine.Columns[MeasurementLine.FieldsName.OcrCode2].Caption = dimensions.Single(p => p.DimCode == Dimension.Dimensions.Second).DimDesc;
            gridViewMsrLine.Columns[MeasurementLine.FieldsName.OcrCode3].Caption = dimensions.Single(p => p.DimCode == Dimension.Dimensions.Third).DimDesc;
            gridViewMsrLine.Columns[MeasurementLine.FieldsName.OcrCode4].Caption = dimensions.Single(p => p.DimCode == Dimension.Dimensions.Fourth).DimDesc;
            gridViewMsrLine.Columns[MeasurementLine.FieldsName.OcrCode5].Caption = dimensions.Single(p => p.DimCode == Dimension.Dimensions.Fifth).DimDesc;

            // Each dimension column is shown only when the service reports that dimension as
            // active, so unused cost-center levels do not appear.
            gridViewMsrLine.Columns[MeasurementLine.FieldsName.OcrCode].Visible = _dimensionService.IsActive(Dimension.Dimensions.First);
            gridViewMsrLine.Columns[MeasurementLine.FieldsName.OcrCode2].Visible = _dimensionService.IsActive(Dimension.Dimensions.Second);
            gridViewMsrLine.Columns[MeasurementLine.FieldsName.OcrCode3].Visible = _dimensionService.IsActive(Dimension.Dimensions.Third);
            gridViewMsrLine.Columns[MeasurementLine.FieldsName.OcrCode4].Visible = _dimensionService.IsActive(Dimension.Dimensions.Fourth);
            gridViewMsrLine.Columns[MeasurementLine.FieldsName.OcrCode5].Visible = _dimensionService.IsActive(Dimension.Dimensions.Fifth);


            // Lines cannot be added or removed here, so the line grid gets no context menu.
            grdMsrLine.ContextMenuStrip = null;
        }

        private void FillMeasurementLine()
        {
            // Binds a deferred LINQ query over the measurement's lines, filtered to those that
            // bill with installments. Setting it raises DataSourceChanged, which reloads the
            // installments.
            grdMsrLine.DataSource = _measurement.Lines.Where(c => c.IsBillingWithInstallments());
            gridViewMsrLine.BestFitColumns();
        }

        private void FillInstallments()
        {
            // With no line focused, for example when no line bills with installments, the
            // installment grid is cleared.
            MeasurementLine msrLine = gridViewMsrLine.GetSelected<MeasurementLine>();

            if (msrLine == null)
            {
                grdInstallments.DataSource = null;
                return;
            }

            var installment = DBContractOne.CreateObject<Installment>();

            // A measurement pending correction or pending preliminary measurement uses the
            // correction query, which also takes the measurement Id. Any other measurement lists
            // only open installments. Both queries filter by the due-date range, the contract and
            // the focused line's contract line.
            if (_measurement.IsPendingCorrection() || _measurement.IsPendingPreliminaryMeasurment())
            {

                grdInstallments.DataSource = installment.GetInstallmentsByToCorrection(_measurement.Id, txtStartDate.EditValue.To<DateTime>(), txtEndDate.EditValue.To<DateTime>(), _measurement.ContractId, msrLine.ContractLineId);


            }
            else
            {
                grdInstallments.DataSource = installment.GetInstallmentsBy(InstallmentStatusEnum.Open,
                                                                                txtStartDate.EditValue.To<DateTime>(),
                                                                                txtEndDate.EditValue.To<DateTime>(),
                                                                                _measurement.ContractId,
                                                                                msrLine.ContractLineId);
            }

            gridViewInstallments.BestFitColumns();
        }



        /// <summary>
        /// The menu item calls SetMeasurementLine directly, which does not check IsEditable, so
        /// disabling the menu below is what blocks assignment from this path.
        /// </summary>
        private void CreateContextInstallment()
        {
            var ctx = new ContextMenu();
            var sItem = new System.Windows.Forms.ToolStripMenuItem("Inserir na medição".i18n(), ContractOne.UI.Properties.Resources._1405644633_edit_property2, SetMeasurementLine);

            ctx.Items.Add(sItem);

            grdInstallments.ContextMenuStrip = ctx;
            // When the measurement is not editable, the context menu is disabled.
            // btnAddInstallment checks the same in its own click handler.
            if (!_measurement.IsEditable()) ctx.Enabled = false;
        }


        /// <summary>
        /// Both a focused line and a selected installment are needed, otherwise nothing happens.
        /// After the assignment the line's tax fields are recalculated, and the installment grid is
        /// refreshed so the highlight moves to the newly assigned row.
        /// </summary>
        private void SetMeasurementLine(object sender, EventArgs e)
        {
            try
            {
                MeasurementLine measurementLine = gridViewMsrLine.GetSelected<MeasurementLine>();
                Installment installmentSelected = gridViewInstallments.GetSelected<Installment>();

                if (measurementLine == null || installmentSelected == null)
                    return;

                measurementLine.SetInstallmentToLine(installmentSelected);

                measurementLine.ChangeFieldsOfTaxWhenChangeMsrLineValue();

                grdInstallments.RefreshDataSource();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }


        /// <summary>
        /// The default range is the current month: for any day in March, from the 1st to the 31st.
        /// </summary>
        void FillDateFilters()
        {
            txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }


        /// <summary>
        /// Replaces the last word of the balance and total captions with the currency in
        /// parentheses. A description "Line Balance X" with currency "USD" becomes "Line Balance
        /// (USD)". "R$" is used when the measurement has no currency, and a missing column is
        /// skipped.
        /// </summary>
        private void FormatCurrencyLabels()
        {
            string currency = string.IsNullOrEmpty(_measurement.Currency) ? "R$" : _measurement.Currency;

            if (gridViewMsrLine.Columns[DI.Measurements.MeasurementLine.FieldsName.LineTotalBalance] != null)
            {
                var stringList = DI.Measurements.MeasurementLine.FieldsDescription.LineTotalBalance.Split(' ').ToList();
                var subString = stringList.LastOrDefault();
                stringList.Remove(subString);
                stringList.Add("({0})".Fmt(currency));

                gridViewMsrLine.Columns[DI.Measurements.MeasurementLine.FieldsName.LineTotalBalance].Caption = String.Join(" ", stringList.ToArray());
            }

            if (gridViewMsrLine.Columns[DI.Measurements.MeasurementLine.FieldsName.MeasurementTotal] != null)
            {
                var stringList = DI.Measurements.MeasurementLine.FieldsDescription.MeasurementTotal.Split(' ').ToList();
                var subString = stringList.LastOrDefault();
                stringList.Remove(subString);
                stringList.Add("({0})".Fmt(currency));

                gridViewMsrLine.Columns[DI.Measurements.MeasurementLine.FieldsName.MeasurementTotal].Caption = String.Join(" ", stringList.ToArray());
            }
        }


        #region ILanguage
        /// <summary>
        /// Localizes the form caption, buttons and labels. It also replaces the regex date mask
        /// from the layout with the format for the current culture on both date editors.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            cmdOk.SetText();
            btnAddInstallment.SetText();

            buttonList.SetText();
            lblEndDate.SetText();
            staticTextDate.SetText();
            groupBox1.SetText();

            lblStatus.SetText();
            lblId.SetText();
            sequenceNumberStatic.SetText();


            var cultureName = System.Globalization.CultureInfo.CurrentCulture.Name;
            txtStartDate.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(cultureName);
            txtEndDate.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(cultureName);

        }
        #endregion



    }
}
