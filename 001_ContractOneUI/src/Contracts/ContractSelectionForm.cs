/*
 * Lets the user pick a contract from a grid and opens a new measurement for it. The constructor
 * lays out the grid, reads the settings and wires the handlers. FormatGridView sets up the lookup
 * columns and loads the rows through FillGrid, which passes the constructor's value to the
 * contract query. Double-clicking a row or pressing the select button runs ShowMeasurement on the
 * focused row and then reloads the grid. Errors from either path are shown on the status bar
 * instead of propagating.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using ContractOne.UI.Measurements;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Cursors = System.Windows.Forms.Cursors;
using DialogResult = System.Windows.Forms.DialogResult;

namespace ContractOne.UI.Contracts
{
    public partial class ContractSelectionForm : Form, IFormLanguage
    {
        /// <summary>
        /// Used only in the constructor, to read _setting once.
        /// </summary>
        private readonly ISettingService _settingService;
        private readonly LinkedButtonHelper _lnkButtonHelper;
        /// <summary>
        /// Read once at construction; every measurement opened from this form is filled with this
        /// same snapshot.
        /// </summary>
        private readonly Setting _setting;
        /// <summary>
        /// Passed unchanged to the contract query on each grid load.
        /// </summary>
        private readonly int _isProvisionOrBilling;

        public ContractSelectionForm(int isProvisionOrBilling)
        {
            // Must run before SetAllText, which sets the text of controls created here.
            this.InitializeComponent();
            this.SetAllText();
            _settingService = DependencyInjection.AppContractOneKernel.Resolve<ISettingService>(this);
            _lnkButtonHelper = new LinkedButtonHelper();
            _setting = _settingService.GetSetting();
            _isProvisionOrBilling = isProvisionOrBilling;

            // Must come after _isProvisionOrBilling is assigned, because it ends by calling
            // FillGrid, which reads that field.
            this.FormatGridView();

            btnCancel.Click += BtnCancel_Click;
            btnSelect.Click += BtnSelect_Click;
            viewContract.DoubleClick += ViewContract_DoubleClick;
        }

        /// <summary>
        /// Does the same as the select button, so a double-click and a click on Select behave
        /// alike.
        /// </summary>
        private void ViewContract_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.ShowMeasurement();
                // Runs only if ShowMeasurement did not throw. The measurement form is non-modal,
                // so the grid is reloaded as soon as that form opens, not when it closes.
                grdContract.DataSource = this.FillGrid();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Medium, BoStatusBarMessageType.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Medium, BoStatusBarMessageType.Error);
            }
        }

        /// <summary>
        /// Same flow as the double-click handler: open a measurement for the focused row, then
        /// reload the grid.
        /// </summary>
        private void BtnSelect_Click(object sender, EventArgs e)
        {
            try
            {

                this.Cursor = Cursors.WaitCursor;
                this.ShowMeasurement();
                grdContract.DataSource = this.FillGrid();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Medium, BoStatusBarMessageType.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void ShowMeasurement()
        {
            // Null when no row is focused. The method then returns quietly and the caller still
            // reloads the grid.
            object id = viewContract.GetFocusedDataRow()?[Contract.FieldsName.Id];
            if (id == null) return;

            int contractId = id.To<int>();
            Contract contract = DBContractOne.GetByKey<Contract>(contractId, "Contrato".i18n());
            // Throws before the line check, so a pending additive is reported even when no line is
            // released.
            CheckIfExistPendingAdditive(contract);

            // A measurement needs at least one line that is billed by measurement and released;
            // lines of any other billing type, or unreleased ones, do not count.
            if (!contract.Lines.Any(c => c.BillingTypeEnum == BillingTypeEnum.Measurement && c.Liberated))
                throw new Exception("Não há item liberado para o contrato{0}.".i18n(contract.Id));

            // Filled from the contract and the settings read at construction.
            Measurement measurement = DBContractOne.CreateObject<Measurement>();
            measurement.FillByContract(contract, _setting);

            // Show is non-modal, so this method returns at once and the selection form stays
            // usable.
            MeasurementForm _ = new MeasurementForm(contract, measurement, BoFormMode.Add);
            _.Show();
        }

        private void FormatGridView()
        {
            // A new, empty Contract instance is used only for its column metadata.
            var collumns = DBContractOne.CreateObject<Contract>().Collumns;
            var comp = Program.GetCompanyDb();

            // Each call pairs a contract field with a source table's key field and display field.
            // All eight results are handed to FormatGrid.
            var statusDic = GridViewExtension.CreateFormatGridParam<ContractStatus>(comp, Contract.FieldsName.ContractStatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);
            var classificationDic = GridViewExtension.CreateFormatGridParam<Classification>(comp, Contract.FieldsName.ClassificationId, Classification.FieldsName.Id, Classification.FieldsName.Name);
            var companyDic = GridViewExtension.CreateFormatGridParam<CompanySource>(comp, Contract.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
            var paymentDic = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.PaymentTerms.PaymentTerm>(comp, Contract.FieldsName.GroupNum, Obberel.DI.B1.PaymentTerms.PaymentTerm.FieldsName.GroupNum, Obberel.DI.B1.PaymentTerms.PaymentTerm.FieldsName.PymntGroup);
            var contractTypeDic = GridViewExtension.CreateFormatGridParam<ContractType>(comp, Contract.FieldsName.ContractTypeId, TableAdapterDomain<ContractTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractTypeEnum>.FieldsName.Description);
            var projectDic = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(comp, Contract.FieldsName.ProjectId, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);
            var slPersonDic = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.SalesPersons.SalesPerson>(comp, Contract.FieldsName.SlpCode, Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpCode, Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpName);
            var engineerDic = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Employees.Employee>(comp, Contract.FieldsName.EngineerId, Obberel.DI.B1.Employees.Employee.FieldsName.empID, Obberel.DI.B1.Employees.Employee.FieldsName.firstName);

            viewContract.FormatGrid(collumns, statusDic, classificationDic, companyDic, paymentDic, contractTypeDic, projectDic, slPersonDic, engineerDic);
            // Id is the only editable column, yet it is also set read-only, and the linked button
            // helper is attached to that same column.
            viewContract.SetEditableOnly(new List<string>() { Contract.FieldsName.Id });
            viewContract.Columns[Contract.FieldsName.Id].OptionsColumn.ReadOnly = true;
            _lnkButtonHelper.SetContract(viewContract, Contract.FieldsName.Id);

            var hiddenCols = new List<string>() { Contract.FieldsName.TypeDocumentId };
            // TypeDocumentId stays in the data but is not shown.
            viewContract.SetVisible(hiddenCols, false);

            // With auto width off, BestFitColumns sizes each column to its content instead of
            // stretching the columns to fill the grid width.
            viewContract.OptionsView.ColumnAutoWidth = false;
            viewContract.BestFitColumns();
            // First load of the rows; the click handlers reload the grid the same way.
            grdContract.DataSource = this.FillGrid();

        }
        //não pode existir aditivo pendente
        private void CheckIfExistPendingAdditive(Contract contract)
        {
            ContractAdditiveQuerys querys = new ContractAdditiveQuerys();
            // Any additive awaiting approval for this contract stops the measurement. The message
            // tells the user to cancel or approve it first.
            if (querys.ExistAdditivePendingApproval(contract.Id))
                throw new Exception("Não pode haver aditivo pendente!{0}Cancele ou aprove antes de inserir uma nova medição".i18n(Environment.NewLine));
        }

        private DataTable FillGrid()
        {
            // A new query runs on every call, so each reload fetches fresh rows with no caching.
            ContractQuery query = new ContractQuery();
            DataTable data = query.GetContractsToFillSelectionForm(_isProvisionOrBilling);
            return data;
        }

        #region Translator

        /// <summary>
        /// Called from the constructor right after InitializeComponent, so the controls already
        /// exist.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            btnSelect.SetText();
            btnCancel.SetText();
            this.staticText1.SetText();
        }
        #endregion
    }

}
