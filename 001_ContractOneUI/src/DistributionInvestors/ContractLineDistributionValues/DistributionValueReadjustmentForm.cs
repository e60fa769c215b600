/*
 * A Windows form that lists distribution values due for readjustment, lets the user set a new
 * percentage, value and birthday date on checked rows, and then saves them through the
 * readjustment services. The constructor resolves three services and configures the filter
 * pickers, the index combo and the grid, in that order. Clicking List reads the filter editors
 * into a filter object and binds the service's result list to the grid. Editing a percent or a
 * value cell, or applying the group-box percentage to the checked rows, makes the service
 * recompute the matching field on the same row objects. Readjust checks the selection for pending
 * approvals, creates and saves additives, shows a progress wait form driven by service events, and
 * reloads the grid with the same filters.
 */
using ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.Common.Localizations;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Helpers.BO;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.UI.Helpers;
using ContractOne.DI.Helpers.Events;
using DevExpress.XtraGrid;
using Obberel.UI.Interface;
using ContractOne.DI.Settings;
using ContractOne.DI.Factory;

namespace ContractOne.UI.DistributionInvestors.ContractLineDistributionValues
{
    using ExtentionsUI = ContractOne.UI.ExtentionsUI.LanguageExtensionUI;

    /// <summary>
    /// Built on Form, which supplies the status-bar, message-box and error-display helpers called
    /// throughout, such as ShowMessageError and SetTextOnStatusBar.
    /// </summary>
    public class DistributionValueReadjustmentForm : Form
    {
        /// <summary>
        /// Recomputes row percent and value, turns an index quotation into a percentage, loads the
        /// grid rows, and saves the readjustment while raising progress events.
        /// </summary>
        private readonly IDistributionValueReadjustmentService _distributionValueReadjustmentService;
        /// <summary>
        /// Used only by Readjust to check the checked rows for additives still waiting for approval
        /// before anything is saved.
        /// </summary>
        private readonly DI.Contracts.Readjustment.IReadjustmentService _readjustmentService;
        /// <summary>
        /// Supplies the quotation of the chosen financial index over the quote date range;
        /// SetReadjustmentPercent turns it into the suggested percentage.
        /// </summary>
        private readonly IFinancialIndexQuotationService _financialIndexQuotationService;

        /// <summary>
        /// Shared by the contract filter's linked button and the grid's ContractId column, so both
        /// open the same contract link behaviour.
        /// </summary>
        private LinkedButtonHelper _lnkButtonHelper;

        public DistributionValueReadjustmentForm()
        {
            // Must run first: every Format and Set method below touches controls that exist only
            // after InitializeComponent has created them.
            InitializeComponent();

            _distributionValueReadjustmentService = AppContractOneKernel.Resolve<IDistributionValueReadjustmentService>(this);
            _readjustmentService = AppContractOneKernel.Resolve<DI.Contracts.Readjustment.IReadjustmentService>(this);
            _financialIndexQuotationService = AppContractOneKernel.Resolve<IFinancialIndexQuotationService>(this);
            _lnkButtonHelper = new LinkedButtonHelper();

            // One database object is shared by the index combo fill and the grid column setup, so
            // both read from the same connection object.
            DBContractOne db = new DBContractOne();

            this.FormatCompany();
            this.FormatContract();
            this.FormatClassification();
            this.FormatFinancialIndex(db);
            this.FillDateFilters();
            this.FormatTextPerReadjustment();
            this.FormatGridReadjustment(db);
            // Events are attached only after the grid and combo are configured, so setting up
            // columns and values does not fire the recompute handlers.
            this.SetEvents();
            // Localizes labels and sets the culture-specific date masks last, overriding the fixed
            // masks set by the designer code.
            SetAllText();
        }

        /// <summary>
        /// The three LostFocus hooks mean that leaving the index combo or either quote date
        /// recomputes txtPerReadjustment, replacing any percentage typed there by hand.
        /// </summary>
        private void SetEvents()
        {
            this._lnkButtonHelper.SetContract(this.linkedContract, this.editTextContractId);
            this.gridViewReadjustment.CellValueChanged += GridViewReadjustment_CellValueChanged;
            this.gridViewReadjustment.SelectionChanged += GridViewReadjustment_SelectionChanged;
            this.cboFinancialIndex.LostFocus += this.SetReadjustmentPercentValue;
            this.dateIndiceStart.LostFocus += this.SetReadjustmentPercentValue;
            this.dateIndiceEnd.LostFocus += this.SetReadjustmentPercentValue;
        }

        /// <summary>
        /// Turns the company id editor and its description editor into a pick list over
        /// CompanySource, showing Id, CompanyName and CompanyDb in the chooser.
        /// </summary>
        private void FormatCompany()
        {
            TableQuery tableQuery = new TableQuery(DBContractOne.CreateObject<CompanySource>(), false);

            var chooseFromListHelper = new Obberel.UI.Helpers.ChooseFromListHelper(
                this.editTextCompanyId,
                this.editTextButtonCompanyContract,
                tableQuery,
                CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName,
                LanguageExtension.i18n("Empresas"));

            chooseFromListHelper.VisbleColumns.Add(CompanySource.FieldsName.Id);
            chooseFromListHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            chooseFromListHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
        }

        /// <summary>
        /// The pick list returns a contract Id into editTextContractId and its CardName into the
        /// description editor; GetFilters later reads only the Id.
        /// </summary>
        private void FormatContract()
        {
            DI.Contracts.Contract _contract = DBContractOne.CreateObject<DI.Contracts.Contract>();
            TableQuery tableQuery = new TableQuery(_contract, false);
            // Only active provider contracts can be picked (those 010 readjusts distribution values of).
            tableQuery.Where.Add(new QueryParam(_contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Provider));
            tableQuery.Where.Add(new QueryParam(_contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));

            var chooseFromListHelper = new Obberel.UI.Helpers.ChooseFromListHelper
            (
                this.editTextContractId,
                this.editTextButtonContractCardName,
                tableQuery,
                Contract.FieldsName.Id,
                Contract.FieldsName.CardName,
                LanguageExtension.i18n("Contratos")
            );

            chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.Id);
            chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.CardName);
        }

        /// <summary>
        /// Both QueryParam entries filter on the same ClassificationProvisionType column, so the
        /// chooser offers classifications of either provision type.
        /// </summary>
        private void FormatClassification()
        {
            DI.Contracts.Classification _classification = DBContractOne.CreateObject<DI.Contracts.Classification>();
            TableQuery tableQuery = new TableQuery(_classification, true, "T0");
            tableQuery.Where.Add(new QueryParam(_classification.Collumns[Classification.FieldsName.ClassificationProvisionType], ClassificationProvisionTypeEnum.Centralized));
            // The Or relationship lets classifications of provision type Centralized or Sprayed
            // through, rather than requiring both.
            tableQuery.Where.Add(new QueryParam(_classification.Collumns[Classification.FieldsName.ClassificationProvisionType], ClassificationProvisionTypeEnum.Sprayed) { Relationship = eRelationship.Or });

            var chooseFromListHelper = new Obberel.UI.Helpers.ChooseFromListHelper(
                this.txtClassificationId,
                this.txtClassificationDesc,
                tableQuery,
                Classification.FieldsName.Id,
                Classification.FieldsName.Name,
                LanguageExtension.i18n("Procurar Classificação"));

            chooseFromListHelper.VisbleColumns.AddRange(new System.Collections.Generic.List<string>() {
                    Classification.FieldsName.Id,
                    Classification.FieldsName.Name
                });

        }

        /// <summary>
        /// Fills the combo with FinancialIndex rows, using ID as the value that
        /// SetReadjustmentPercent reads back and Symbol as the shown text.
        /// </summary>
        private void FormatFinancialIndex(DBContractOne db)
        {
            cboFinancialIndex.FillValues<FinancialIndex>(db, FinancialIndex.FieldsName.ID, FinancialIndex.FieldsName.Symbol);
        }

        /// <summary>
        /// Defaults the birthday date filter to the current month, for example from the first to
        /// the last day of that month; CleanFields calls this again to restore the range.
        /// </summary>
        private void FillDateFilters()
        {
            this.txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            this.txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        /// <summary>
        /// Five decimals match the n5 mask and formats the designer puts on the same editor, so the
        /// percent text parsed in SetPercentageOfSelecteds keeps that precision.
        /// </summary>
        private void FormatTextPerReadjustment()
        {
            this.txtPerReadjustment.DataType = BoDataType.dt_FLOAT;
            this.txtPerReadjustment.DecimalPlaces = 5;
        }

        /// <summary>
        /// BeginUpdate holds repainting while columns are built; EndUpdate sits in finally so the
        /// grid is not left locked if any step throws.
        /// </summary>
        private void FormatGridReadjustment(DBContractOne db)
        {
            try
            {
                this.gridViewReadjustment.BeginUpdate();
                // Creates the grid columns from the DistributionValueReadjustment fields; the
                // steps after it need those columns to exist, since they index Columns by field
                // name.
                this.gridViewReadjustment.FormatGrid<DistributionValueReadjustment>(db);
                this.SetGridReadjustmentFieldsEditable();
                this.SetGridReadjustmentFieldsVisible();
                this.SetGridReadjustmentFieldsReadOnly();
                this.SetGridReadjustmentLinkedButton();
                this.SetGridReadjustmentFormatColumn();
                this.gridViewReadjustment.BestFitColumns();
            }
            finally
            {
                this.gridViewReadjustment.EndUpdate();
            }
        }

        /// <summary>
        /// Only these three cells can be edited; a change to the first two fires CellValueChanged,
        /// which makes the service recompute the other one.
        /// </summary>
        private void SetGridReadjustmentFieldsEditable()
        {
            this.gridViewReadjustment.SetEditable(new System.Collections.Generic.List<string>()
                {
                     DistributionValueReadjustment.FieldsName.ReadjustmentPercent
                    ,DistributionValueReadjustment.FieldsName.ReadjustmentValue
                    ,DistributionValueReadjustment.FieldsName.NewBirthdayDate
                }, true);
        }

        private void SetGridReadjustmentFieldsVisible()
        {
            // Fixes which columns are shown and in what list, then RemoveColumns drops the id and
            // status fields that the rows carry but the user does not need to see.
            this.gridViewReadjustment.SetVisbleOnly(new System.Collections.Generic.List<string>()
                {
                    DistributionValueReadjustment.FieldsName.DistributionValueId
                    ,DistributionValueReadjustment.FieldsName.ContractId
                    ,DistributionValueReadjustment.FieldsName.AlternateNumber
                    ,DistributionValueReadjustment.FieldsName.CardCode
                    ,DistributionValueReadjustment.FieldsName.CardName
                    ,DistributionValueReadjustment.FieldsName.FinancialIndexName
                    ,DistributionValueReadjustment.FieldsName.UndertakingCode
                    ,DistributionValueReadjustment.FieldsName.UndertakingName
                    ,DistributionValueReadjustment.FieldsName.ReleaseTypeName
                    ,DistributionValueReadjustment.FieldsName.BirthdayDate
                    ,DistributionValueReadjustment.FieldsName.ReferenceValue
                    ,DistributionValueReadjustment.FieldsName.SuggestedPercentage
                    ,DistributionValueReadjustment.FieldsName.SuggestedReadJustment
                    ,DistributionValueReadjustment.FieldsName.ReadjustmentPercent
                    ,DistributionValueReadjustment.FieldsName.ReadjustmentValue
                    ,DistributionValueReadjustment.FieldsName.NewBirthdayDate

                });

            GridViewFormatHelper.RemoveColumns(this.gridViewReadjustment, new System.Collections.Generic.List<string>()
            {
                DistributionValueReadjustment.FieldsName.DistributionReleaseTypeId
                 ,DistributionValueReadjustment.FieldsName.FinancialIndexId
                 ,DistributionValueReadjustment.FieldsName.ContractStatusId
                 ,DistributionValueReadjustment.FieldsName.ContractTypeId
                 ,DistributionValueReadjustment.FieldsName.BillingType
                 ,DistributionValueReadjustment.FieldsName.DisagreedStatusId
                 ,DistributionValueReadjustment.FieldsName.ClassificationProvisionType
                 ,DistributionValueReadjustment.FieldsName.CalculationTypeId
                 ,DistributionValueReadjustment.FieldsName.ValueOrigin

            });
        }

        /// <summary>
        /// ContractId and CardCode stay read-only because they carry linked buttons that open the
        /// contract and the business partner.
        /// </summary>
        private void SetGridReadjustmentFieldsReadOnly()
        {
            GridViewFormatHelper.FormatColumnsForReadOnly(this.gridViewReadjustment, new System.Collections.Generic.List<string>()
            {
                DistributionValueReadjustment.FieldsName.ContractId
                ,DistributionValueReadjustment.FieldsName.CardCode
            });
        }

        private void SetGridReadjustmentLinkedButton()
        {
            // Adds the contract link to the grid's ContractId column, using the same helper as the
            // contract filter editor.
            this._lnkButtonHelper.SetContract(this.gridViewReadjustment, DistributionValueReadjustment.FieldsName.ContractId);
            this.gridViewReadjustment.Columns[DistributionValueReadjustment.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
        }

        private void SetGridReadjustmentFormatColumn()
        {
            // Suggested percent shows six decimals and suggested value two; for example 0.0451234
            // displays as 0.045123 and 1234.567 as 1,234.57 under a culture that uses comma
            // grouping.
            this.gridViewReadjustment.Columns[DistributionValueReadjustment.FieldsName.SuggestedPercentage].DisplayFormat.FormatString = "{0:n6}";
            this.gridViewReadjustment.Columns[DistributionValueReadjustment.FieldsName.SuggestedReadJustment].DisplayFormat.FormatString = "{0:n2}";

            // The editable percent column also uses six decimals, one more than the five of the
            // percentage editor in the Reajuste group box.
            GridViewFormatHelper.FormatNumericColumn(this.gridViewReadjustment, "n6", new string[]
            {
                DistributionValueReadjustment.FieldsName.ReadjustmentPercent
            });
            GridViewFormatHelper.FormatNumericColumn(this.gridViewReadjustment, "n2", new string[]
            {
                DistributionValueReadjustment.FieldsName.ReadjustmentValue
            });

            // The footer summaries work in Selection mode, so they count and sum only the checked
            // rows, not every loaded row; for example checking rows with reference values 100 and
            // 250 shows 350.00.
            GridViewFormatHelper.SetSummary(this.gridViewReadjustment, DistributionValueReadjustment.FieldsName.DistributionValueId, DevExpress.Data.SummaryItemType.Count, DevExpress.Data.SummaryMode.Selection, "{0}");
            GridViewFormatHelper.SetSummary(this.gridViewReadjustment, DistributionValueReadjustment.FieldsName.ReferenceValue, DevExpress.Data.SummaryItemType.Sum, DevExpress.Data.SummaryMode.Selection, "{0:n2}");
            GridViewFormatHelper.SetSummary(this.gridViewReadjustment, DistributionValueReadjustment.FieldsName.SuggestedReadJustment, DevExpress.Data.SummaryItemType.Sum, DevExpress.Data.SummaryMode.Selection, "{0:n2}");
            GridViewFormatHelper.SetSummary(this.gridViewReadjustment, DistributionValueReadjustment.FieldsName.ReadjustmentValue, DevExpress.Data.SummaryItemType.Sum, DevExpress.Data.SummaryMode.Selection, "{0:n2}");

        }

        /// <summary>
        /// Exceptions from the recompute are shown to the user instead of escaping the grid event.
        /// </summary>
        private void GridViewReadjustment_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                this.ChangeFields(e);
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Runs on every selection change so that only data rows stay checked.
        /// </summary>
        private void GridViewReadjustment_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                this.ValidSelectedes();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Shared LostFocus handler for the index combo and both quote date editors; errors from
        /// the quotation lookup are shown, not thrown.
        /// </summary>
        private void SetReadjustmentPercentValue(object sender, System.EventArgs e)
        {
            try
            {
                this.SetReadjustmentPercent();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Negative row handles are not data rows, so they are unselected here; this keeps
        /// GetSelectedList and the footer summaries limited to real records.
        /// </summary>
        private void ValidSelectedes()
        {
            int[] selectdeds = this.gridViewReadjustment.GetSelectedRows();
            foreach (var item in selectdeds)
            {
                if (item < 0)
                    this.gridViewReadjustment.UnselectRow(item);
            }
        }

        /// <summary>
        /// Works on the focused row, which is the row whose cell was just edited; changes in any
        /// column other than the two below are ignored.
        /// </summary>
        private void ChangeFields(DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            var itemSelected = this.gridViewReadjustment.GetFocusedRow() as DistributionValueReadjustment;
            // A new percent makes the service derive the value; a new value makes it derive the
            // percent, so the two fields stay consistent per row.
            if (e.Column.FieldName == DistributionValueReadjustment.FieldsName.ReadjustmentPercent)
                this._distributionValueReadjustmentService.ChangeReadjustmentValue(itemSelected);
            if (e.Column.FieldName == DistributionValueReadjustment.FieldsName.ReadjustmentValue)
                this._distributionValueReadjustmentService.ChangeReadjustmentePercentage(itemSelected);
        }

        /// <summary>
        /// With no index chosen the id falls back to 0, and the quotation is still requested for
        /// that id and the current quote dates.
        /// </summary>
        private void SetReadjustmentPercent()
        {
            var idFinancialIndex = this.cboFinancialIndex.Selected?.Value.To<int>() ?? 0;
            // The quote date editors' DateTime values are passed as they are, including when the
            // editors were left empty.
            var financialQuotation = this._financialIndexQuotationService.GetFinancialQuotation(idFinancialIndex, this.dateIndiceStart.DateTime, this.dateIndiceEnd.DateTime);
            // The service turns the quotation into the percentage shown in the editor; it is only
            // a proposal until Alterar selecionados applies it to rows.
            var percentValue = this._distributionValueReadjustmentService.GetReadjustmentPercentage(financialQuotation);
            this.txtPerReadjustment.EditValue = percentValue;
        }

        /// <summary>
        /// Empty company, contract or classification editors become 0 in the filter; the dates keep
        /// only their day part, dropping any time of day.
        /// </summary>
        private IDistributionValueReadjustmentFilter GetFilters()
        {
            DistributionValueReadjustmentFilter response = new DistributionValueReadjustmentFilter();

            response.CompanyId = this.editTextCompanyId.EditValue?.To<int>() ?? 0;
            response.ContractId = this.editTextContractId.EditValue?.To<int>() ?? 0;
            response.ClassificationId = this.txtClassificationId.EditValue?.To<int>() ?? 0;
            response.StartDate = this.txtStartDate.DateTime.Date;
            response.EndDate = this.txtEndDate.DateTime.Date;

            return response;
        }

        /// <summary>
        /// Replaces the grid's data source with a new list from the service, so any unsaved edits
        /// in the old rows are discarded.
        /// </summary>
        private void FillGridView()
        {
            this.dataGridReadjustment.DataSource = this._distributionValueReadjustmentService.GetReadjustments(this.GetFilters());
            this.gridViewReadjustment.BestFitColumns();
        }

        /// <summary>
        /// The chained assignment sets all six company, contract and classification editors to an
        /// empty string, then the date range goes back to the current month.
        /// </summary>
        private void CleanFields()
        {
            this.editTextCompanyId.EditValue = this.editTextButtonCompanyContract.EditValue = this.editTextContractId.EditValue = this.txtClassificationId.EditValue = this.txtClassificationDesc.EditValue = this.editTextButtonContractCardName.EditValue = string.Empty;
            this.FillDateFilters();
        }

        /// <summary>
        /// Copies the group-box percent and new birthday onto each checked row and has the service
        /// recompute its value, changing the bound objects in memory only.
        /// </summary>
        private void SetPercentageOfSelecteds()
        {
            var selecteds = GetSelectedsHelper.GetSelectedList<DistributionValueReadjustment>(gridViewReadjustment);
            // An empty selection only warns on the status bar and returns, unlike Readjust, which
            // throws.
            if (selecteds.IsEmpty())
            {
                this.SetTextOnStatusBar(LanguageExtension.i18n("Nenhuma linha selecionada."), BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
                return;
            }

            // The percent is parsed from the editor's text; for example an entry of 4.50000 sets
            // every checked row's ReadjustmentPercent to 4.5.
            var percentValue = this.txtPerReadjustment.Text.To<decimal>();
            var birthdate = this.txtNewBirthDayBase.DateTime.Date;

            foreach (var item in selecteds)
            {
                item.ReadjustmentPercent = percentValue;
                // DateTime.MinValue is treated as no new birthday chosen, so those rows keep their
                // current NewBirthdayDate.
                if (birthdate != System.DateTime.MinValue)
                    item.NewBirthdayDate = birthdate;

                this._distributionValueReadjustmentService.ChangeReadjustmentValue(item);
            }

            // RefreshData redraws the grid so the changed percent, value and date cells and the
            // footer sums show the new figures.
            gridViewReadjustment.RefreshData();
            this.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Runs the whole save for the checked rows after a Yes/No confirmation; any other answer
        /// returns before the cursor or services are touched.
        /// </summary>
        private void Readjust()
        {
            var selecteds = GetSelectedsHelper.GetSelectedList<DistributionValueReadjustment>(gridViewReadjustment);
            // Throwing lets btnReadjustment_Click show the message and restore the cursor and wait
            // form.
            if (selecteds.IsEmpty())
                throw new System.Exception(LanguageExtension.i18n("Nenhuma linha selecionada."));

            var result = this.MessageBox(LanguageExtension.i18n("Deseja realmente reajustar os itens selecionados?"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

            if (result != System.Windows.Forms.DialogResult.Yes)
                return;

            ContractOne.UI.Helpers.CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);

            // The progress handlers are attached right before the save, so the wait form opens,
            // updates and closes as the service raises its events.
            this.SignEventsFromServiceBilling(this._distributionValueReadjustmentService);

            // Runs before the save, so if it throws, CreateAdditivesAndSave is not reached and no
            // additive is written.
            _readjustmentService.CheckForAdditiveApprovalPending(selecteds);
            _distributionValueReadjustmentService.CreateAdditivesAndSave(selecteds);

            // Reloads with the current filter values, so the grid shows the state after saving.
            FillGridView();
            // Closes the wait form in case the end event did not; CloseWaitForm does nothing when
            // no form is visible.
            CloseWaitForm();
            this.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            ContractOne.UI.Helpers.CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
        }

        /// <summary>
        /// Restores the default cursor on both paths, because an exception skips the reset inside
        /// the try.
        /// </summary>
        private void btnSetSelecteds_Click(object sender, System.EventArgs e)
        {
            try
            {
                ContractOne.UI.Helpers.CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
                this.SetPercentageOfSelecteds();
                ContractOne.UI.Helpers.CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
            }
            catch (System.Exception ex)
            {
                ContractOne.UI.Helpers.CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Loads the grid with the current filters and confirms on success; failures restore the
        /// cursor and show the error.
        /// </summary>
        private void buttonList_Click(object sender, System.EventArgs e)
        {
            try
            {
                ContractOne.UI.Helpers.CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
                this.FillGridView();
                this.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                ContractOne.UI.Helpers.CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
            }
            catch (System.Exception ex)
            {
                ContractOne.UI.Helpers.CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Clears the filter editors without reloading the grid, so the rows listed before stay
        /// visible.
        /// </summary>
        private void buttonCleanFilters_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.CleanFields();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Readjust does not reset the cursor or close the wait form when it throws, so this
        /// handler does both before showing the error.
        /// </summary>
        private void btnReadjustment_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Readjust();
            }
            catch (System.Exception ex)
            {
                ContractOne.UI.Helpers.CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
                this.CloseWaitForm();
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Only sets DialogResult to OK and closes; it saves nothing, and rows edited but not
        /// readjusted are dropped.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Localizes the form, both group boxes, the labels and buttons linked to filter and
        /// readjust editors, and the grid tab page through the shared UI language extension.
        /// </summary>
        private void SetAllText()
        {
            ExtentionsUI.SetText(this);

            // Form Filtros
            ExtentionsUI.SetText(this.groupBox1);
            ExtentionsUI.SetText(this.staticText32);
            ExtentionsUI.SetText(this.staticText15);
            ExtentionsUI.SetText(this.staticText10);
            ExtentionsUI.SetText(this.staticTextDate);
            ExtentionsUI.SetText(this.lblEndDate);

            ExtentionsUI.SetText(this.groupBox2);
            ExtentionsUI.SetText(this.staticText1);
            ExtentionsUI.SetText(this.staticText3);
            ExtentionsUI.SetText(this.staticText4);
            ExtentionsUI.SetText(this.staticText6);
            ExtentionsUI.SetText(this.staticText2);

            ExtentionsUI.SetText(this.buttonList);
            ExtentionsUI.SetText(this.buttonCleanFilters);
            ExtentionsUI.SetText(this.btnSetSelecteds);
            ExtentionsUI.SetText(this.btnReadjustment);
            ExtentionsUI.SetText(this.tabPageReadjustment);

            // The mask is looked up from the current thread culture name and applied to all four
            // date editors, replacing the fixed day/month/year regular-expression masks set in
            // InitializeComponent.
            var formatDateLocalized = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
            this.txtStartDate.Properties.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(formatDateLocalized);
            this.txtEndDate.Properties.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(formatDateLocalized);
            this.dateIndiceStart.Properties.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(formatDateLocalized);
            this.dateIndiceEnd.Properties.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(formatDateLocalized);
        }

        #region This methods is for wait form
        /// <summary>
        /// Subscribes the three wait-form handlers to the service's progress events; Readjust calls
        /// it right before CheckForAdditiveApprovalPending.
        /// </summary>
        private void SignEventsFromServiceBilling(IDistributionValueReadjustmentService service)
        {
            service.OnProcessDoc += ServiceBilling_OnProcessDoc;
            service.OnStartProcessDoc += ServiceBilling_OnStartProcessDoc;
            service.OnEndProcessDoc += ServiceBilling_OnEndProcessDoc;
        }

        /// <summary>
        /// Shows the progress value as the wait form description, converted to a string, while the
        /// service works through the documents.
        /// </summary>
        private void ServiceBilling_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void ServiceBilling_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // A form is opened only when none is already visible, so a repeated start event
                // updates nothing and opens no second wait form.
                if (DevExpress.XtraSplashScreen.SplashScreenManager.Default == null || !DevExpress.XtraSplashScreen.SplashScreenManager.Default.IsSplashFormVisible)
                {
                    // Opens the progress wait form over this form, then sets its caption from the
                    // event description and sends the progress-bar flag from the event.
                    DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(this, typeof(ContractOne.UI.FormHelpers.ProgressWaitForm), true, true, false);
                    DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.Pressbar, args.ShowPressBar);
                }
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Closes the wait form when the service reports the end of processing; Readjust closes it
        /// again afterwards, which then does nothing.
        /// </summary>
        private void ServiceBilling_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                this.CloseWaitForm();
            }
            catch (System.Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Checks that the manager exists and a form is visible before closing, so this can be
        /// called from several places, including the error path, without a form being open.
        /// </summary>
        private void CloseWaitForm()
        {
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null && DevExpress.XtraSplashScreen.SplashScreenManager.Default.IsSplashFormVisible)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }
        #endregion

        #region Windows Form Designer generated code
        private Obberel.UI.SpliContainer splitClient;
        private Obberel.UI.SpliContainer splitContent;
        private Obberel.UI.TabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPageReadjustment;
        private Obberel.UI.DataGrid dataGridReadjustment;
        /// <summary>
        /// The main view: checkbox multi-select and a visible footer are set in
        /// InitializeComponent, which the selection handling and Selection-mode summaries rely on.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewReadjustment;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private Obberel.UI.Button btnReadjustment;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageFilters;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText staticText10;
        public Obberel.UI.EditText txtClassificationId;
        public Obberel.UI.EditTextButton txtClassificationDesc;
        public Obberel.UI.Button buttonCleanFilters;
        public Obberel.UI.Button buttonList;
        private Obberel.UI.LinkedButton linkedContract;
        public Obberel.UI.EditText editTextContractId;
        private Obberel.UI.StaticText staticText15;
        public Obberel.UI.EditTextButton editTextButtonContractCardName;
        private Obberel.UI.StaticText staticText32;
        public Obberel.UI.EditText editTextCompanyId;
        public Obberel.UI.EditTextButton editTextButtonCompanyContract;
        private Obberel.UI.GroupBox groupBox2;
        /// <summary>
        /// Optional new birthday applied to checked rows; an empty editor leaves each row's date
        /// unchanged.
        /// </summary>
        private Obberel.UI.EditDateTime txtNewBirthDayBase;
        private Obberel.UI.StaticText staticText6;
        /// <summary>
        /// Financial index chooser; leaving it recomputes the suggested readjustment percentage.
        /// </summary>
        private Obberel.UI.ComboBox cboFinancialIndex;
        private Obberel.UI.EditDateTime dateIndiceEnd;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.Button btnSetSelecteds;
        private Obberel.UI.EditDateTime dateIndiceStart;
        /// <summary>
        /// Holds the percentage that Alterar selecionados copies to every checked row; it is filled
        /// by the quotation lookup or typed by hand.
        /// </summary>
        private Obberel.UI.EditText txtPerReadjustment;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.EditDateTime txtEndDate;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.EditDateTime txtStartDate;
        private Obberel.UI.StaticText staticTextDate;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two stacked split containers: the top holds the filter group (company,
        /// classification, contract, birthday range, List and Clear) and the Reajuste group (index,
        /// quote dates, percent, new birthday, apply button); the bottom holds the grid with
        /// checkbox row selection and a footer, plus the Reajustar and Ok buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitClient = new Obberel.UI.SpliContainer();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.tabPageFilters = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtEndDate = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.txtStartDate = new Obberel.UI.EditDateTime();
            this.staticTextDate = new Obberel.UI.StaticText();
            this.staticText10 = new Obberel.UI.StaticText();
            this.txtClassificationId = new Obberel.UI.EditText();
            this.txtClassificationDesc = new Obberel.UI.EditTextButton();
            this.buttonCleanFilters = new Obberel.UI.Button();
            this.buttonList = new Obberel.UI.Button();
            this.linkedContract = new Obberel.UI.LinkedButton();
            this.editTextContractId = new Obberel.UI.EditText();
            this.staticText15 = new Obberel.UI.StaticText();
            this.editTextButtonContractCardName = new Obberel.UI.EditTextButton();
            this.staticText32 = new Obberel.UI.StaticText();
            this.editTextCompanyId = new Obberel.UI.EditText();
            this.editTextButtonCompanyContract = new Obberel.UI.EditTextButton();
            this.groupBox2 = new Obberel.UI.GroupBox();
            this.txtNewBirthDayBase = new Obberel.UI.EditDateTime();
            this.staticText6 = new Obberel.UI.StaticText();
            this.cboFinancialIndex = new Obberel.UI.ComboBox();
            this.dateIndiceEnd = new Obberel.UI.EditDateTime();
            this.staticText1 = new Obberel.UI.StaticText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.btnSetSelecteds = new Obberel.UI.Button();
            this.dateIndiceStart = new Obberel.UI.EditDateTime();
            this.txtPerReadjustment = new Obberel.UI.EditText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.splitContent = new Obberel.UI.SpliContainer();
            this.tabControl = new Obberel.UI.TabControl();
            this.tabPageReadjustment = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridReadjustment = new Obberel.UI.DataGrid();
            this.gridViewReadjustment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnReadjustment = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).BeginInit();
            this.splitClient.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).BeginInit();
            this.splitClient.Panel2.SuspendLayout();
            this.splitClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageFilters.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonContractCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonCompanyContract.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBirthDayBase.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBirthDayBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFinancialIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceStart.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerReadjustment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).BeginInit();
            this.splitContent.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).BeginInit();
            this.splitContent.Panel2.SuspendLayout();
            this.splitContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageReadjustment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridReadjustment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReadjustment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitClient
            // 
            this.splitClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitClient.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitClient.Horizontal = false;
            this.splitClient.Location = new System.Drawing.Point(-4, -1);
            this.splitClient.Name = "splitClient";
            this.splitClient.Panel1.Controls.Add(this.tabControl1);
            this.splitClient.Panel1.Text = "Panel1";
            this.splitClient.Panel2.Controls.Add(this.splitContent);
            this.splitClient.Panel2.Padding = new System.Windows.Forms.Padding(5);
            this.splitClient.Panel2.Text = "Panel2";
            this.splitClient.Size = new System.Drawing.Size(991, 523);
            this.splitClient.SplitterPosition = 142;
            this.splitClient.TabIndex = 3;
            this.splitClient.Text = "spliContainer1";
            this.splitClient.UseDisabledStatePainter = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageFilters;
            this.tabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControl1.Size = new System.Drawing.Size(991, 142);
            this.tabControl1.TabIndex = 7;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageFilters});
            // 
            // tabPageFilters
            // 
            this.tabPageFilters.Controls.Add(this.groupBox1);
            this.tabPageFilters.Controls.Add(this.groupBox2);
            this.tabPageFilters.Name = "tabPageFilters";
            this.tabPageFilters.Size = new System.Drawing.Size(984, 135);
            this.tabPageFilters.Text = "Filtros";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtEndDate);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtStartDate);
            this.groupBox1.Controls.Add(this.staticTextDate);
            this.groupBox1.Controls.Add(this.staticText10);
            this.groupBox1.Controls.Add(this.txtClassificationId);
            this.groupBox1.Controls.Add(this.txtClassificationDesc);
            this.groupBox1.Controls.Add(this.buttonCleanFilters);
            this.groupBox1.Controls.Add(this.buttonList);
            this.groupBox1.Controls.Add(this.linkedContract);
            this.groupBox1.Controls.Add(this.staticText15);
            this.groupBox1.Controls.Add(this.editTextContractId);
            this.groupBox1.Controls.Add(this.editTextButtonContractCardName);
            this.groupBox1.Controls.Add(this.staticText32);
            this.groupBox1.Controls.Add(this.editTextCompanyId);
            this.groupBox1.Controls.Add(this.editTextButtonCompanyContract);
            this.groupBox1.Location = new System.Drawing.Point(4, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(658, 126);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros";
            // 
            // txtEndDate
            // 
            this.txtEndDate.DataSourceInformation = null;
            this.txtEndDate.EditValue = null;
            this.txtEndDate.Location = new System.Drawing.Point(270, 72);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEndDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEndDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtEndDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtEndDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtEndDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtEndDate.Size = new System.Drawing.Size(105, 20);
            this.txtEndDate.TabIndex = 175;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblEndDate.LinkedTo = this.txtEndDate;
            this.lblEndDate.Location = new System.Drawing.Point(235, 72);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(35, 20);
            this.lblEndDate.TabIndex = 177;
            this.lblEndDate.Text = "até";
            // 
            // txtStartDate
            // 
            this.txtStartDate.DataSourceInformation = null;
            this.txtStartDate.EditValue = null;
            this.txtStartDate.Location = new System.Drawing.Point(119, 72);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStartDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtStartDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtStartDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtStartDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtStartDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtStartDate.Size = new System.Drawing.Size(105, 20);
            this.txtStartDate.TabIndex = 174;
            // 
            // staticTextDate
            // 
            this.staticTextDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticTextDate.LinkedTo = this.txtStartDate;
            this.staticTextDate.Location = new System.Drawing.Point(12, 72);
            this.staticTextDate.Name = "staticTextDate";
            this.staticTextDate.Size = new System.Drawing.Size(107, 20);
            this.staticTextDate.TabIndex = 176;
            this.staticTextDate.Text = "Data de Aniversário";
            // 
            // staticText10
            // 
            this.staticText10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText10.LinkedTo = this.txtClassificationId;
            this.staticText10.Location = new System.Drawing.Point(12, 36);
            this.staticText10.Name = "staticText10";
            this.staticText10.Size = new System.Drawing.Size(107, 17);
            this.staticText10.TabIndex = 173;
            this.staticText10.Text = "Classificação";
            // 
            // txtClassificationId
            // 
            this.txtClassificationId.DataSourceInformation = null;
            this.txtClassificationId.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtClassificationId.Location = new System.Drawing.Point(119, 36);
            this.txtClassificationId.Name = "txtClassificationId";
            this.txtClassificationId.Properties.AllowMouseWheel = false;
            this.txtClassificationId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtClassificationId.Properties.Appearance.Options.UseFont = true;
            this.txtClassificationId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtClassificationId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtClassificationId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtClassificationId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtClassificationId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtClassificationId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtClassificationId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtClassificationId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtClassificationId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtClassificationId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtClassificationId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtClassificationId.Properties.AutoHeight = false;
            this.txtClassificationId.Properties.DisplayFormat.FormatString = "f0";
            this.txtClassificationId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationId.Properties.EditFormat.FormatString = "f0";
            this.txtClassificationId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtClassificationId.Properties.MaskSettings.Set("mask", "f0");
            this.txtClassificationId.Size = new System.Drawing.Size(78, 17);
            this.txtClassificationId.TabIndex = 9;
            // 
            // txtClassificationDesc
            // 
            this.txtClassificationDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClassificationDesc.DataSourceInformation = null;
            this.txtClassificationDesc.Location = new System.Drawing.Point(200, 36);
            this.txtClassificationDesc.Name = "txtClassificationDesc";
            this.txtClassificationDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtClassificationDesc.Properties.Appearance.Options.UseFont = true;
            this.txtClassificationDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtClassificationDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtClassificationDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtClassificationDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtClassificationDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtClassificationDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtClassificationDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AutoHeight = false;
            this.txtClassificationDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtClassificationDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtClassificationDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationDesc.Properties.EditFormat.FormatString = "f0";
            this.txtClassificationDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationDesc.Size = new System.Drawing.Size(357, 17);
            this.txtClassificationDesc.TabIndex = 10;
            // 
            // buttonCleanFilters
            // 
            this.buttonCleanFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCleanFilters.Location = new System.Drawing.Point(569, 46);
            this.buttonCleanFilters.Name = "buttonCleanFilters";
            this.buttonCleanFilters.Size = new System.Drawing.Size(75, 23);
            this.buttonCleanFilters.TabIndex = 12;
            this.buttonCleanFilters.Text = "Limpar";
            this.buttonCleanFilters.Click += new System.EventHandler(this.buttonCleanFilters_Click);
            // 
            // buttonList
            // 
            this.buttonList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonList.Location = new System.Drawing.Point(569, 18);
            this.buttonList.Name = "buttonList";
            this.buttonList.Size = new System.Drawing.Size(75, 23);
            this.buttonList.TabIndex = 11;
            this.buttonList.Text = "Listar";
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // linkedContract
            // 
            this.linkedContract.LinkedTo = this.editTextContractId;
            this.linkedContract.Location = new System.Drawing.Point(96, 55);
            this.linkedContract.Name = "linkedContract";
            this.linkedContract.Size = new System.Drawing.Size(20, 14);
            this.linkedContract.TabIndex = 170;
            this.linkedContract.Text = "linkedButton2";
            // 
            // editTextContractId
            // 
            this.editTextContractId.DataSourceInformation = null;
            this.editTextContractId.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.editTextContractId.Location = new System.Drawing.Point(119, 54);
            this.editTextContractId.Name = "editTextContractId";
            this.editTextContractId.Properties.AllowMouseWheel = false;
            this.editTextContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextContractId.Properties.Appearance.Options.UseFont = true;
            this.editTextContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.editTextContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextContractId.Properties.AutoHeight = false;
            this.editTextContractId.Properties.DisplayFormat.FormatString = "f0";
            this.editTextContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractId.Properties.EditFormat.FormatString = "f0";
            this.editTextContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.editTextContractId.Properties.MaskSettings.Set("mask", "f0");
            this.editTextContractId.Size = new System.Drawing.Size(78, 17);
            this.editTextContractId.TabIndex = 7;
            // 
            // staticText15
            // 
            this.staticText15.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText15.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText15.LinkedTo = this.editTextContractId;
            this.staticText15.Location = new System.Drawing.Point(12, 54);
            this.staticText15.Name = "staticText15";
            this.staticText15.Size = new System.Drawing.Size(107, 17);
            this.staticText15.TabIndex = 168;
            this.staticText15.Text = "Contrato";
            // 
            // editTextButtonContractCardName
            // 
            this.editTextButtonContractCardName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editTextButtonContractCardName.DataSourceInformation = null;
            this.editTextButtonContractCardName.Location = new System.Drawing.Point(200, 54);
            this.editTextButtonContractCardName.Name = "editTextButtonContractCardName";
            this.editTextButtonContractCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonContractCardName.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonContractCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AutoHeight = false;
            this.editTextButtonContractCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonContractCardName.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonContractCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonContractCardName.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonContractCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonContractCardName.Size = new System.Drawing.Size(357, 17);
            this.editTextButtonContractCardName.TabIndex = 8;
            // 
            // staticText32
            // 
            this.staticText32.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText32.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText32.LinkedTo = this.editTextCompanyId;
            this.staticText32.Location = new System.Drawing.Point(12, 18);
            this.staticText32.Name = "staticText32";
            this.staticText32.Size = new System.Drawing.Size(107, 17);
            this.staticText32.TabIndex = 166;
            this.staticText32.Text = "Empresa";
            // 
            // editTextCompanyId
            // 
            this.editTextCompanyId.DataSourceInformation = null;
            this.editTextCompanyId.Location = new System.Drawing.Point(119, 18);
            this.editTextCompanyId.Name = "editTextCompanyId";
            this.editTextCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextCompanyId.Properties.Appearance.Options.UseFont = true;
            this.editTextCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.editTextCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextCompanyId.Properties.AutoHeight = false;
            this.editTextCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.editTextCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextCompanyId.Properties.EditFormat.FormatString = "f0";
            this.editTextCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextCompanyId.Size = new System.Drawing.Size(78, 17);
            this.editTextCompanyId.TabIndex = 1;
            // 
            // editTextButtonCompanyContract
            // 
            this.editTextButtonCompanyContract.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editTextButtonCompanyContract.DataSourceInformation = null;
            this.editTextButtonCompanyContract.Location = new System.Drawing.Point(200, 18);
            this.editTextButtonCompanyContract.Name = "editTextButtonCompanyContract";
            this.editTextButtonCompanyContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonCompanyContract.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonCompanyContract.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AutoHeight = false;
            this.editTextButtonCompanyContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonCompanyContract.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonCompanyContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonCompanyContract.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonCompanyContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonCompanyContract.Size = new System.Drawing.Size(357, 17);
            this.editTextButtonCompanyContract.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.txtNewBirthDayBase);
            this.groupBox2.Controls.Add(this.staticText6);
            this.groupBox2.Controls.Add(this.cboFinancialIndex);
            this.groupBox2.Controls.Add(this.dateIndiceEnd);
            this.groupBox2.Controls.Add(this.staticText1);
            this.groupBox2.Controls.Add(this.staticText4);
            this.groupBox2.Controls.Add(this.btnSetSelecteds);
            this.groupBox2.Controls.Add(this.dateIndiceStart);
            this.groupBox2.Controls.Add(this.txtPerReadjustment);
            this.groupBox2.Controls.Add(this.staticText3);
            this.groupBox2.Controls.Add(this.staticText2);
            this.groupBox2.Location = new System.Drawing.Point(668, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(308, 126);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Reajuste";
            // 
            // txtNewBirthDayBase
            // 
            this.txtNewBirthDayBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewBirthDayBase.DataSourceInformation = null;
            this.txtNewBirthDayBase.EditValue = null;
            this.txtNewBirthDayBase.Location = new System.Drawing.Point(208, 74);
            this.txtNewBirthDayBase.Name = "txtNewBirthDayBase";
            this.txtNewBirthDayBase.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewBirthDayBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBirthDayBase.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNewBirthDayBase.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBirthDayBase.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtNewBirthDayBase.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBirthDayBase.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtNewBirthDayBase.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBirthDayBase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtNewBirthDayBase.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtNewBirthDayBase.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtNewBirthDayBase.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtNewBirthDayBase.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtNewBirthDayBase.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtNewBirthDayBase.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtNewBirthDayBase.Size = new System.Drawing.Size(92, 20);
            this.txtNewBirthDayBase.TabIndex = 180;
            // 
            // staticText6
            // 
            this.staticText6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText6.LinkedTo = this.txtNewBirthDayBase;
            this.staticText6.Location = new System.Drawing.Point(10, 74);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(198, 20);
            this.staticText6.TabIndex = 179;
            this.staticText6.Text = "Novo Aniversário";
            // 
            // cboFinancialIndex
            // 
            this.cboFinancialIndex.DataSourceInformation = null;
            this.cboFinancialIndex.Location = new System.Drawing.Point(208, 17);
            this.cboFinancialIndex.Name = "cboFinancialIndex";
            this.cboFinancialIndex.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboFinancialIndex.Properties.Appearance.Options.UseFont = true;
            this.cboFinancialIndex.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboFinancialIndex.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboFinancialIndex.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboFinancialIndex.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.cboFinancialIndex.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboFinancialIndex.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboFinancialIndex.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboFinancialIndex.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboFinancialIndex.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboFinancialIndex.Properties.AutoHeight = false;
            this.cboFinancialIndex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboFinancialIndex.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboFinancialIndex.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cboFinancialIndex.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cboFinancialIndex.Size = new System.Drawing.Size(92, 17);
            this.cboFinancialIndex.TabIndex = 13;
            this.cboFinancialIndex.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // dateIndiceEnd
            // 
            this.dateIndiceEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateIndiceEnd.DataSourceInformation = null;
            this.dateIndiceEnd.EditValue = null;
            this.dateIndiceEnd.Location = new System.Drawing.Point(208, 35);
            this.dateIndiceEnd.Name = "dateIndiceEnd";
            this.dateIndiceEnd.Properties.Appearance.Options.UseTextOptions = true;
            this.dateIndiceEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dateIndiceEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dateIndiceEnd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dateIndiceEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateIndiceEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateIndiceEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateIndiceEnd.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.dateIndiceEnd.Properties.MaskSettings.Set("allowBlankInput", true);
            this.dateIndiceEnd.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.dateIndiceEnd.Properties.MaskSettings.Set("showPlaceholders", false);
            this.dateIndiceEnd.Size = new System.Drawing.Size(92, 20);
            this.dateIndiceEnd.TabIndex = 15;
            // 
            // staticText1
            // 
            this.staticText1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.LinkedTo = this.cboFinancialIndex;
            this.staticText1.Location = new System.Drawing.Point(10, 17);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(198, 17);
            this.staticText1.TabIndex = 174;
            this.staticText1.Text = "Índice Financeiro";
            // 
            // staticText4
            // 
            this.staticText4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText4.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText4.LinkedTo = this.dateIndiceEnd;
            this.staticText4.Location = new System.Drawing.Point(173, 35);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(35, 20);
            this.staticText4.TabIndex = 178;
            this.staticText4.Text = "até";
            // 
            // btnSetSelecteds
            // 
            this.btnSetSelecteds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetSelecteds.Location = new System.Drawing.Point(176, 98);
            this.btnSetSelecteds.Name = "btnSetSelecteds";
            this.btnSetSelecteds.Size = new System.Drawing.Size(124, 23);
            this.btnSetSelecteds.TabIndex = 172;
            this.btnSetSelecteds.Text = "Alterar selecionados";
            this.btnSetSelecteds.Click += new System.EventHandler(this.btnSetSelecteds_Click);
            // 
            // dateIndiceStart
            // 
            this.dateIndiceStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateIndiceStart.DataSourceInformation = null;
            this.dateIndiceStart.EditValue = null;
            this.dateIndiceStart.Location = new System.Drawing.Point(75, 35);
            this.dateIndiceStart.Name = "dateIndiceStart";
            this.dateIndiceStart.Properties.Appearance.Options.UseTextOptions = true;
            this.dateIndiceStart.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceStart.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dateIndiceStart.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceStart.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dateIndiceStart.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceStart.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dateIndiceStart.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateIndiceStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateIndiceStart.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateIndiceStart.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.dateIndiceStart.Properties.MaskSettings.Set("allowBlankInput", true);
            this.dateIndiceStart.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.dateIndiceStart.Properties.MaskSettings.Set("showPlaceholders", false);
            this.dateIndiceStart.Size = new System.Drawing.Size(92, 20);
            this.dateIndiceStart.TabIndex = 14;
            // 
            // txtPerReadjustment
            // 
            this.txtPerReadjustment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPerReadjustment.DataSourceInformation = null;
            this.txtPerReadjustment.DataType = Obberel.UI.BoDataType.dt_FLOAT;
            this.txtPerReadjustment.DecimalPlaces = 5;
            this.txtPerReadjustment.Location = new System.Drawing.Point(208, 56);
            this.txtPerReadjustment.Name = "txtPerReadjustment";
            this.txtPerReadjustment.Properties.AllowMouseWheel = false;
            this.txtPerReadjustment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPerReadjustment.Properties.Appearance.Options.UseFont = true;
            this.txtPerReadjustment.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPerReadjustment.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPerReadjustment.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtPerReadjustment.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPerReadjustment.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPerReadjustment.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtPerReadjustment.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPerReadjustment.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPerReadjustment.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtPerReadjustment.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPerReadjustment.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPerReadjustment.Properties.AutoHeight = false;
            this.txtPerReadjustment.Properties.DisplayFormat.FormatString = "n5";
            this.txtPerReadjustment.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPerReadjustment.Properties.EditFormat.FormatString = "n5";
            this.txtPerReadjustment.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPerReadjustment.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtPerReadjustment.Properties.MaskSettings.Set("mask", "n5");
            this.txtPerReadjustment.Size = new System.Drawing.Size(92, 17);
            this.txtPerReadjustment.TabIndex = 16;
            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText3.LinkedTo = this.dateIndiceStart;
            this.staticText3.Location = new System.Drawing.Point(10, 35);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(65, 20);
            this.staticText3.TabIndex = 176;
            this.staticText3.Text = "Cotação de:";
            // 
            // staticText2
            // 
            this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.LinkedTo = this.txtPerReadjustment;
            this.staticText2.Location = new System.Drawing.Point(10, 56);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(198, 17);
            this.staticText2.TabIndex = 171;
            this.staticText2.Text = "% de Reajuste";
            // 
            // splitContent
            // 
            this.splitContent.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContent.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContent.Horizontal = false;
            this.splitContent.Location = new System.Drawing.Point(5, 5);
            this.splitContent.Name = "splitContent";
            this.splitContent.Panel1.Controls.Add(this.tabControl);
            this.splitContent.Panel1.Text = "Panel1";
            this.splitContent.Panel2.Controls.Add(this.btnReadjustment);
            this.splitContent.Panel2.Controls.Add(this.cmdOk);
            this.splitContent.Panel2.Text = "Panel2";
            this.splitContent.Size = new System.Drawing.Size(981, 365);
            this.splitContent.SplitterPosition = 47;
            this.splitContent.TabIndex = 0;
            this.splitContent.Text = "spliContainer2";
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPageReadjustment;
            this.tabControl.Size = new System.Drawing.Size(981, 312);
            this.tabControl.TabIndex = 4;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageReadjustment});
            // 
            // tabPageReadjustment
            // 
            this.tabPageReadjustment.Controls.Add(this.dataGridReadjustment);
            this.tabPageReadjustment.Name = "tabPageReadjustment";
            this.tabPageReadjustment.Size = new System.Drawing.Size(974, 285);
            this.tabPageReadjustment.Text = "Itens Para Reajuste";
            // 
            // dataGridReadjustment
            // 
            this.dataGridReadjustment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridReadjustment.DontSavePosition = false;
            this.dataGridReadjustment.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridReadjustment.Location = new System.Drawing.Point(0, 0);
            this.dataGridReadjustment.MainView = this.gridViewReadjustment;
            this.dataGridReadjustment.Name = "dataGridReadjustment";
            this.dataGridReadjustment.Size = new System.Drawing.Size(974, 285);
            this.dataGridReadjustment.TabIndex = 0;
            this.dataGridReadjustment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewReadjustment,
            this.gridView1});
            // 
            // gridViewReadjustment
            // 
            this.gridViewReadjustment.GridControl = this.dataGridReadjustment;
            this.gridViewReadjustment.Name = "gridViewReadjustment";
            this.gridViewReadjustment.OptionsSelection.MultiSelect = true;
            this.gridViewReadjustment.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewReadjustment.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewReadjustment.OptionsView.ColumnAutoWidth = false;
            this.gridViewReadjustment.OptionsView.ShowDetailButtons = false;
            this.gridViewReadjustment.OptionsView.ShowFooter = true;
            this.gridViewReadjustment.OptionsView.ShowGroupPanel = false;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.dataGridReadjustment;
            this.gridView1.Name = "gridView1";
            // 
            // btnReadjustment
            // 
            this.btnReadjustment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReadjustment.Location = new System.Drawing.Point(846, 8);
            this.btnReadjustment.Name = "btnReadjustment";
            this.btnReadjustment.Size = new System.Drawing.Size(124, 23);
            this.btnReadjustment.TabIndex = 15;
            this.btnReadjustment.Text = "Reajustar";
            this.btnReadjustment.Click += new System.EventHandler(this.btnReadjustment_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(11, 8);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 14;
            this.cmdOk.Text = "Ok";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // DistributionValueReadjustmentForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(983, 521);
            this.Controls.Add(this.splitClient);
            this.IconOptions.ShowIcon = false;
            this.Name = "DistributionValueReadjustmentForm";
            this.Text = "Reajuste de Valores para Distribuição";
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).EndInit();
            this.splitClient.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).EndInit();
            this.splitClient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).EndInit();
            this.splitClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageFilters.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonContractCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonCompanyContract.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBirthDayBase.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBirthDayBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFinancialIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceStart.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerReadjustment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).EndInit();
            this.splitContent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).EndInit();
            this.splitContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).EndInit();
            this.splitContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageReadjustment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridReadjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReadjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
