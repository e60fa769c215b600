/*
 * Runs one batch amendment over many contracts. The user ticks which header values to change
 * (company, payment terms, payment method, warehouse, conclusion and end dates), fills the new
 * values through lookup editors, checks contracts in the grid and executes. For each checked
 * contract the form builds an adjustment object from its controls and passes it to the
 * multiple-adjustment service inside its own transaction. A failure is stored as an error history
 * row and the run continues. After the run, the log tab binds to the service's in-memory lists of
 * adjustments and errors, and the batch tab stays disabled until contracts with errors are
 * reloaded for reprocessing.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings;
using ContractOne.Domain;
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Contracts;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.PaymentMethods;
using Obberel.DI.B1.PaymentTerms;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UI = ContractOne.UI;
using Contract = ContractOne.DI.Contracts.Contract;
using ContractAdditiveMultipleAdjustment = ContractOne.DI.Contracts.Additivies.ContractAdditiveMultipleAdjustment;
using ContractAdditiveMultipleAdjustmentHistoric = ContractOne.DI.Contracts.Additivies.ContractAdditiveMultipleAdjustmentHistoric;
using Factory = ContractOne.DI.Factory;
using ContractAdditiveDateConclusion = ContractOne.Domain.Additivies.ContractAdditiveDateConclusion;
using ContractTypeEnum = ContractOne.DI.Contracts.ContractTypeEnum;

namespace ContractOne.UI.Contracts.Additivies
{
    public partial class ContractAdditiveBatchForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// The services and the warehouse repository are resolved from the kernel in the
        /// constructor. The adjustment service also owns the two result lists that the log tab
        /// displays.
        /// </summary>
        IWarehouseRepository _warehouseRepository;
        IContractService _contractService;
        IContractAdditiveMultipleAdjustmentService _contractAdditiveMultipleAdjustmentService;
        IContractAdditiveMultipleAdjustmentHistoricService _contractAdditiveMultipleAdjustmentHistoricService;
        IContractAdditiveMultipleAdjustmentHistoricDIService _contractAdditiveMultipleAdjustmentHistoricDIService;
        List<ContractOne.Domain.Contracts.Contract> _contracts;
        GridViewEditable<Contract> gridEditContract;
        GridViewEditable<ContractAdditiveMultipleAdjustment> gridContractAdditiveMultipleAdjustment;
        GridViewEditable<ContractAdditiveMultipleAdjustmentHistoric> gridContractAdditiveMultipleAdjustmentHistoric;

        public ContractAdditiveBatchForm()
        {
            // Resolution happens before InitializeComponent. The lookups, grid formatting and
            // event wiring that follow need the designer controls, so they must run after it.
            _warehouseRepository = DependencyInjection.AppContractOneKernel.Resolve<IWarehouseRepository>(this);
            string companyDb = Program.GetCompanyDb();
            UI.Helpers.GridViewExtensionsHelper ext = new UI.Helpers.GridViewExtensionsHelper(companyDb);
            LinkedButtonHelper linkedButtonHelper = new LinkedButtonHelper();
            _contractService = DependencyInjection.AppContractOneKernel.Resolve<IContractService>(this);
            _contractAdditiveMultipleAdjustmentService = DependencyInjection.AppContractOneKernel.Resolve<IContractAdditiveMultipleAdjustmentService>(this);
            _contractAdditiveMultipleAdjustmentHistoricService = DependencyInjection.AppContractOneKernel.Resolve<IContractAdditiveMultipleAdjustmentHistoricService>(this);
            _contractAdditiveMultipleAdjustmentHistoricDIService = DependencyInjection.AppContractOneKernel.Resolve<IContractAdditiveMultipleAdjustmentHistoricDIService>(this);
            _contracts = new List<ContractOne.Domain.Contracts.Contract>();
            InitializeComponent();
            FormatChoses();
            FormatGrids(ext, linkedButtonHelper);
            SetEvents();
            // The grid is filled while both date editors still hold the null EditValue set by the
            // designer. FillDataGridContract skips its date clause when either DateTime is
            // MinValue, so the first load is not narrowed. The current-month range set next takes
            // effect only when the filter button is pressed.
            FillDataGridContract();
            txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
            // Runs last, so the translated captions replace the designer texts.
            SetAllText();
        }

        /// <summary>
        /// Attaches choose-from-list lookups to four code/name editor pairs. Each helper gets the
        /// code editor, the name editor, the query to list from, the key and display field names,
        /// and a localized window title.
        /// </summary>
        void FormatChoses()
        {
            CompanySource company = Factory.DBContractOne.CreateObject<CompanySource>();
            string companyDb = Program.GetCompanyDb();
            TableQuery queryCompany = new TableQuery(company, false);
            ContractOne.DI.Helpers.Warehouses.WarehouseHelper warehouse = new ContractOne.DI.Helpers.Warehouses.WarehouseHelper();

            ChooseFromListHelper chooseBusinessPartner = new ChooseFromListHelper(txtNewCompanyId, txtNewCompanyName, queryCompany, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName,LanguageExtension.i18n("Empresas"));

            // Only these three columns are shown in the company list.
            chooseBusinessPartner.VisbleColumns.Add(CompanySource.FieldsName.Id);
            chooseBusinessPartner.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            chooseBusinessPartner.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);

            // Both queries are built for the current company database. GroupNum/PymntGroup and
            // PayMethCod/Descript are the key and display fields.
            TableQuery queryPaymentTerms = new TableQuery(new PaymentTerm(Program.GetCompanyDb()), false);
            ChooseFromListHelper choosePaymentTermsHelper = new ChooseFromListHelper(txtNewPaymentTerms, txtNewPaymentTermsName, queryPaymentTerms, PaymentTerm.FieldsName.GroupNum, PaymentTerm.FieldsName.PymntGroup,LanguageExtension.i18n("Condições de pagamento"));

            TableQuery queryPaymentMethod = new TableQuery(new PaymentMethod(Program.GetCompanyDb()), false);
            ChooseFromListHelper chooseCodeHelper = new ChooseFromListHelper(editTextPaymentMethodCode, editTextPaymentMethodDesc, queryPaymentMethod, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript,LanguageExtension.i18n("Formas de pagamento"));
            
            // mostrar todos os depositos
            ChooseFromListHelper chooseStock = new ChooseFromListHelper(txtNewWhsCode, txtNewWhsName, _warehouseRepository.GetQueryBy(0, companyDb), Warehouse.FieldsName.WhsCode, Warehouse.FieldsName.WhsName,LanguageExtension.i18n("Depósitos"));
            // The warehouse lookup starts with GetQueryBy(0, companyDb). Before each lookup this
            // handler swaps that query for the active warehouses of the chosen company's business
            // place, so the list follows whatever company is typed at that moment.
            chooseStock.BeforeTryGetRecord += new ChooseFromListHandler((s, e) =>
            {
                try
                {
                    // txtNewCompanyId is enabled only while chkCompanyId is ticked. A warehouse
                    // can therefore be looked up only after ticking the company box and entering a
                    // company.
                    if (string.IsNullOrEmpty(txtNewCompanyId.Text))
                        throw new Exception(LanguageExtension.i18n("Empresa não informada."));

                    // The text is converted with To<int> and then fetched by key. Any failure here
                    // lands in the catch below.
                    CompanySource companySelected = Factory.DBContractOne.GetByKey<CompanySource>(txtNewCompanyId.Text.To<int>(), LanguageExtension.i18n("Empresa"));
                    chooseStock.Query = _warehouseRepository.GetQueryActivesBy(companySelected.BusinessPlaceId, companyDb);
                }
                catch (Exception ex)
                {
                    // Cancelling stops this lookup attempt, and the error is shown to the user.
                    e.Cancel = true;
                    ShowMessageError(ex, false);
                }
            });
        }

        /// <summary>
        /// Sets up three grids from field collections of their entities: the contract grid to
        /// choose from, the adjustment log and the error log. Each grid then gets a linked button
        /// on its contract or additive id column, has that column made read-only, and has its
        /// column widths fitted.
        /// </summary>
        void FormatGrids(UI.Helpers.GridViewExtensionsHelper ext, LinkedButtonHelper linkedButtonHelper)
        {
            Contract contract = new Contract();
            var columnsBusinessPartnerEdit = new TableAdapterFieldCollection()
            {
                contract.Collumns[Contract.FieldsName.Id],
                contract.Collumns[Contract.FieldsName.ContractStatusId],
                contract.Collumns[Contract.FieldsName.AlternateNumber],
                contract.Collumns[Contract.FieldsName.DateConclusion],
                contract.Collumns[Contract.FieldsName.DateEnd],
                contract.Collumns[Contract.FieldsName.CompanyId],
                contract.Collumns[Contract.FieldsName.CardCode],
                contract.Collumns[Contract.FieldsName.CardName]
            };

            // The status and company extensions come from the helper built with the company
            // database in the constructor.
            GridViewExtension.FormatGrid(gridViewContract, columnsBusinessPartnerEdit,
                ext.ContractStatusExtension(), ext.CompanySourceExtension());

            var contractAdditiveMultipleAdjustmentFields = new ContractAdditiveMultipleAdjustment();

            var columnsContractAdditiveMultipleAdjustment = new TableAdapterFieldCollection()
            {
                contractAdditiveMultipleAdjustmentFields.Collumns[ContractAdditiveMultipleAdjustment.FieldsName.Id],
                contractAdditiveMultipleAdjustmentFields.Collumns[ContractAdditiveMultipleAdjustment.FieldsName.ContractAdditiveId],
                contractAdditiveMultipleAdjustmentFields.Collumns[ContractAdditiveMultipleAdjustment.FieldsName.NewCompanyId],
                contractAdditiveMultipleAdjustmentFields.Collumns[ContractAdditiveMultipleAdjustment.FieldsName.NewPaymentTerms],
                contractAdditiveMultipleAdjustmentFields.Collumns[ContractAdditiveMultipleAdjustment.FieldsName.NewPayMethod],
                contractAdditiveMultipleAdjustmentFields.Collumns[ContractAdditiveMultipleAdjustment.FieldsName.NewWhsCode],
            };

            GridViewExtension.FormatGrid(gridViewContractAdditiveMultipleAdjustment, columnsContractAdditiveMultipleAdjustment, ext.CompanySourceExtension(), ext.WhsCodeExtension());

            var contractAdditiveMultipleAdjustmentHistoricFields = new ContractAdditiveMultipleAdjustmentHistoric();

            var columnsContractAdditiveMultipleAdjustmentHistoric = new TableAdapterFieldCollection()
            {
                contractAdditiveMultipleAdjustmentHistoricFields.Collumns[ContractAdditiveMultipleAdjustmentHistoric.FieldsName.Id],
                contractAdditiveMultipleAdjustmentHistoricFields.Collumns[ContractAdditiveMultipleAdjustmentHistoric.FieldsName.ContractId],
                contractAdditiveMultipleAdjustmentHistoricFields.Collumns[ContractAdditiveMultipleAdjustmentHistoric.FieldsName.ErrorMessage],
            };


            GridViewExtension.FormatGrid(gridViewContractAdditiveMultipleAdjustmentHistoric, columnsContractAdditiveMultipleAdjustmentHistoric);

            linkedButtonHelper.SetContract(gridViewContract, Contract.FieldsName.Id);
            linkedButtonHelper.SetContract(gridViewContractAdditiveMultipleAdjustmentHistoric, ContractAdditiveMultipleAdjustmentHistoric.FieldsName.ContractId);
            linkedButtonHelper.SetContractAdditive(gridViewContractAdditiveMultipleAdjustment, ContractAdditiveMultipleAdjustment.FieldsName.ContractAdditiveId);

            GridViewFormatHelper.SetReadOnlyColumns(gridViewContract, new List<string>() { Contract.FieldsName.Id }, true);
            GridViewFormatHelper.SetReadOnlyColumns(gridViewContractAdditiveMultipleAdjustmentHistoric, new List<string>() { ContractAdditiveMultipleAdjustmentHistoric.FieldsName.ContractId }, true);
            GridViewFormatHelper.SetReadOnlyColumns(gridViewContractAdditiveMultipleAdjustment, new List<string>() { ContractAdditiveMultipleAdjustment.FieldsName.ContractAdditiveId }, true);
            gridViewContract.BestFitColumns();
            gridViewContractAdditiveMultipleAdjustmentHistoric.BestFitColumns();
            gridViewContractAdditiveMultipleAdjustment.BestFitColumns();
        }

        /// <summary>
        /// All new-value editors start disabled in the designer. Each checkbox enables its own
        /// pair, so a value can be entered only for a field that is marked for change.
        /// </summary>
        void SetEvents()
        {
            chkCompanyId.CheckedChanged += new EventHandler(chkCompanyId_CheckChange);
            chkPaymentTerms.CheckedChanged += new EventHandler(chkPaymentTerms_CheckChange);
            chkPayMethod.CheckedChanged += new EventHandler(chkPayMethod_CheckChange);
            chkWhsCode.CheckedChanged += new EventHandler(chkWhsCode_CheckChange);
            // Both participation checkboxes are hidden in the designer, so these two handlers fire
            // only if those controls are made visible.
            chkAsForParticipation.CheckedChanged += new EventHandler(chkAsForParticipation_Checkchange);
            chkAccountsForParticipation.CheckedChanged += new EventHandler(chkAccountsForParticipation_CheckChange);
        }

        /// <summary>
        /// Enables or disables the company id and name editors together; the same pattern repeats
        /// below for payment terms, payment method and warehouse. Unticking leaves any typed text
        /// in place, but FillContractAdditiveMultipleAdjustmentByFormsAndAdd reads a value only
        /// while its box is ticked.
        /// </summary>
        void chkCompanyId_CheckChange(object sender, EventArgs e)
        {
            try
            {
                var enabled = chkCompanyId.Checked;
                txtNewCompanyId.Enabled = enabled;
                txtNewCompanyName.Enabled = enabled;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        void chkPaymentTerms_CheckChange(object sender, EventArgs e)
        {
            try
            {
                var enabled = chkPaymentTerms.Checked;
                txtNewPaymentTerms.Enabled = enabled;
                txtNewPaymentTermsName.Enabled = enabled;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        void chkPayMethod_CheckChange(object sender, EventArgs e)
        {
            try
            {
                var enabled = chkPayMethod.Checked;
                editTextPaymentMethodCode.Enabled = enabled;
                editTextPaymentMethodDesc.Enabled = enabled;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }
        void chkWhsCode_CheckChange(object sender, EventArgs e)
        {
            try
            {
                var enabled = chkWhsCode.Checked;
                txtNewWhsCode.Enabled = enabled;
                txtNewWhsName.Enabled = enabled;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Only enables the accounting checkbox. Its value is copied into the adjustment only while
        /// this box is ticked.
        /// </summary>
        void chkAsForParticipation_Checkchange(object sender, EventArgs e)
        {
            try
            {
                var enabled = chkAsForParticipation.Checked;
                chkAccountsForParticipation.Enabled = enabled;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        void chkAccountsForParticipation_CheckChange(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Loads active contracts, optionally restricted to a DateAdd range taken from the two date
        /// editors.
        /// </summary>
        void FillDataGridContract()
        {
            var contractFields = Factory.DBContractOne.CreateObject<Contract>();
            TableQuery contractsQuery = new TableQuery(contractFields, true, "T0");
            contractsQuery.Where.Add(new QueryParam(contractFields.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            // Both dates must be set. If either is MinValue the whole date clause is dropped, not
            // turned into an open range. For example, a start date with an empty end date lists
            // every active contract.
            if (txtStartDate.DateTime != DateTime.MinValue && txtEndDate.DateTime != DateTime.MinValue)
                contractsQuery.Where.Add(new QueryParam(contractFields.Collumns[Contract.FieldsName.DateAdd], eCondition.Between, txtStartDate.DateTime, txtEndDate.DateTime));
            string contractsSql = Obberel.DI.SqlDialects.SqlDialectFactory.Generator.GetSelectStatment(contractsQuery).Item1;
            // Replaces the grid source, so any error contracts loaded by FillDataGridContractError
            // are replaced by this list.
            dataGridContract.DataSource = contractFields.FillCollection<Contract>(contractsQuery);

        }

        /// <summary>
        /// Loads only contracts that have error history, for reprocessing. An empty result throws;
        /// the caller shows the message and the grid keeps its previous rows.
        /// </summary>
        void FillDataGridContractError()
        {
            var contracts = _contractAdditiveMultipleAdjustmentHistoricDIService.GetAllContractsError();

            if (!contracts.Any())
                throw new Exception(LanguageExtension.i18n("Não a contratos com erro"));

            dataGridContract.DataSource = contracts;
            gridViewContract.BestFitColumns();
        }

        void FillEditedContractHeaderByContractAdditiveMultipleAdjustmentAndAdd()
        {
            // Reads the rows checked in the multi-select grid. With none checked it throws before
            // anything is written.
            var contracts = GetSelectedsHelper.GetSelectedList<Contract>(gridViewContract);
            if (!contracts.Any())
            {
                throw new Exception(LanguageExtension.i18n("Selecione pelo menos um contrato"));
            }

            foreach (var contract in contracts)
            {
                // This call is outside the try. If building the adjustment throws, the loop stops
                // and the exception reaches btnExecut_Click; contracts handled before it have
                // already been processed, and no history row is written for this one.
                var contractAdditiveMultipleAdjustment = FillContractAdditiveMultipleAdjustmentByFormsAndAdd(contract);

                try
                {
                    // Each contract gets its own transaction. Complete is called only after the
                    // service call returns without throwing; a throw skips it, goes to the catch
                    // for this contract alone, and the loop moves on.
                    using (TransManager trans = TransManager.GetTrans("default", true))
                    {
                        // An empty date-conclusion object is still passed when chkAsForDate is
                        // unticked; the new dates are copied only when it is ticked. For example,
                        // ticked with 10/03/2022 and 31/12/2022, NewDate and NewDateEnd take those
                        // two values.
                        ContractAdditiveDateConclusion contractAdditiveDateConclusion = new ContractAdditiveDateConclusion();
                        if (chkAsForDate.Checked)
                        {
                            contractAdditiveDateConclusion.NewDate = newDateEditDateTime.DateTime;
                            contractAdditiveDateConclusion.NewDateEnd = newDateTimeDateEnd.DateTime;
                        }
                        _contractAdditiveMultipleAdjustmentService.AddContractAdditiveMultipleAdjustment(contract.Id, contractAdditiveMultipleAdjustment, contractAdditiveDateConclusion);
                        trans.Complete();
                    }
                    
                }
                catch (Exception ex)
                {
                    // The error is saved through the history service and also appended to the
                    // adjustment service's in-memory list, which is what the log tab binds to
                    // after the run. DateInclusao gets today's date with no time part.
                    var contractAdditiveMultipleAdjustmentHistoric = new ContractOne.Domain.Additivies.ContractAdditiveMultipleAdjustmentHistoric();
                    contractAdditiveMultipleAdjustmentHistoric.ContractId = contract.Id;
                    contractAdditiveMultipleAdjustmentHistoric.DateInclusao = DateTime.Today;
                    contractAdditiveMultipleAdjustmentHistoric.ErrorMessage = ex.Message;
                    _contractAdditiveMultipleAdjustmentHistoricService.AddContractAdditiveMultipleAdjustmentHistoric(contractAdditiveMultipleAdjustmentHistoric);
                    _contractAdditiveMultipleAdjustmentService.ContractAdditiveMultipleAdjustmentHistoricList.Add(contractAdditiveMultipleAdjustmentHistoric);
                }
            }

            // Empties the local list returned by GetSelectedList.
            contracts.Clear();
        }

        /// <summary>
        /// Builds one contract's adjustment from the form state. All five checkbox flags are always
        /// copied, but values are set only for ticked boxes. For company and payment method, the
        /// contract's current value is kept as the old one; payment terms and warehouse store only
        /// the new value. Example: chkCompanyId ticked with "7" on a contract whose CompanyId is 2
        /// gives OldCompanyId 2 and NewCompanyId 7.
        /// </summary>
        ContractOne.Domain.Additivies.ContractAdditiveMultipleAdjustment FillContractAdditiveMultipleAdjustmentByFormsAndAdd(Contract contract)
        {

            var contractAdditiveMultipleAdjustment = new ContractOne.Domain.Additivies.ContractAdditiveMultipleAdjustment();

            contractAdditiveMultipleAdjustment.ChkPayMethod = chkPayMethod.Checked;
            contractAdditiveMultipleAdjustment.ChkPaymentTerms = chkPaymentTerms.Checked;
            contractAdditiveMultipleAdjustment.ChkWhsCode = chkWhsCode.Checked;
            contractAdditiveMultipleAdjustment.ChkCompanyId = chkCompanyId.Checked;
            contractAdditiveMultipleAdjustment.ChkAsForDate = chkAsForDate.Checked;

            if (chkCompanyId.Checked)
            {
                contractAdditiveMultipleAdjustment.OldCompanyId = contract.CompanyId;
                // The company text is converted with To<int>; an empty or non-numeric entry is not
                // checked before this.
                contractAdditiveMultipleAdjustment.NewCompanyId = txtNewCompanyId.Text.To<int>();
            }

            if (chkPayMethod.Checked)
            {
                contractAdditiveMultipleAdjustment.OldPayMethod = contract.PaymentMethod;
                contractAdditiveMultipleAdjustment.NewPayMethod = editTextPaymentMethodCode.Text;
            }

            // The new payment terms typed are given to every selected contract, customer or supplier.
            if (chkPaymentTerms.Checked)
            {
                contractAdditiveMultipleAdjustment.NewPaymentTerms = txtNewPaymentTerms.Text.To<int>();
            }

            // Copied only while the participation box is ticked; otherwise the property keeps its
            // default.
            if (chkAsForParticipation.Checked)
                contractAdditiveMultipleAdjustment.ChkAccountsForParticipation = chkAccountsForParticipation.Checked;

            if (chkWhsCode.Checked)
                contractAdditiveMultipleAdjustment.NewWhsCode = txtNewWhsCode.Text;

            return contractAdditiveMultipleAdjustment;
        }

        /// <summary>
        /// Setting DataSource to null first makes both grids bind again to the service's lists,
        /// even when the same list instances were already bound.
        /// </summary>
        void FillDataGridMutipleAdjustments()
        {
            dataGridContractAdditiveMultipleAdjustment.DataSource = null;
            dataGridContractAdditiveMultipleAdjustmentHistoric.DataSource = null;
            dataGridContractAdditiveMultipleAdjustment.DataSource = _contractAdditiveMultipleAdjustmentService.ContractAdditiveMultipleAdjustmentsList;
            dataGridContractAdditiveMultipleAdjustmentHistoric.DataSource = _contractAdditiveMultipleAdjustmentService.ContractAdditiveMultipleAdjustmentHistoricList;
            gridViewContractAdditiveMultipleAdjustmentHistoric.BestFitColumns();
            gridViewContractAdditiveMultipleAdjustment.BestFitColumns();
        }

        /// <summary>
        /// Clears the service's shared lists in place, so grids still bound to them show no rows
        /// once refreshed.
        /// </summary>
        void ClearContractAdditiveMultipleAdjustmentsLists()
        {
            _contractAdditiveMultipleAdjustmentService.ContractAdditiveMultipleAdjustmentsList.Clear();
            _contractAdditiveMultipleAdjustmentService.ContractAdditiveMultipleAdjustmentHistoricList.Clear();
        }

        /// <summary>
        /// A full run switches to the log tab and disables the batch tab; only
        /// ReprocessContractsWithErrors_Click enables it again. Any exception, including an empty
        /// selection, is shown as an information message, and the tabs are left as they were.
        /// </summary>
        void btnExecut_Click(object sender, EventArgs e)
        {
            try
            {
                FillEditedContractHeaderByContractAdditiveMultipleAdjustmentAndAdd();
                pageBusPartnerChange.Show();
                multipleAdjustmentsPage.PageEnabled = false;
                FillDataGridMutipleAdjustments();
            }
            catch (Exception ex)
            {
                MessageBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Enables the batch tab again, clears both logs and loads the contracts with error history
        /// into the contract grid. The logs are cleared before FillDataGridContractError runs, so
        /// they are emptied even when it throws because no contract has errors.
        /// </summary>
        void ReprocessContractsWithErrors_Click(object sender, EventArgs e)
        {
            try
            {
                multipleAdjustmentsPage.PageEnabled = true;
                ClearContractAdditiveMultipleAdjustmentsLists();
                // The history grid is bound to the list just cleared, so this refresh shows it
                // empty.
                dataGridContractAdditiveMultipleAdjustmentHistoric.RefreshDataSource();
                multipleAdjustmentsPage.Show();
                FillDataGridContractError();
            }
            catch (Exception ex)
            {
                MessageBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// OK on the batch tab and OK on the log tab both just close the form.
        /// </summary>
        void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        void btnLogOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Deletes all stored error history through the service, then reloads active contracts
        /// using the current date range. This handler has no try/catch of its own.
        /// </summary>
        void btnRemoveAllContractsErros_Click(object sender, EventArgs e)
        {
            _contractAdditiveMultipleAdjustmentHistoricService.RemoveAllContractAdditiveMultipleAdjustmentHistoric();
            FillDataGridContract();
        }
        /// <summary>
        /// Reloads the contract grid with the dates currently in the two editors.
        /// </summary>
        void btnFilter_Click(object sender, EventArgs e)
        {
            FillDataGridContract();
        }

        /// <summary>
        /// Applies localized text to the form and to each control listed here. A control not in
        /// this list keeps its designer caption, so a new translatable control has to be added
        /// here.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            chkCompanyId.SetText();
            chkPaymentTerms.SetText();
            chkPayMethod.SetText();
            chkWhsCode.SetText();
            chkAsForDate.SetText();
            staticText4.SetText();
            staticTextGroupNum.SetText();
            staticText7.SetText();
            lbWhsCode.SetText();
            newDateEditStatic.SetText();
            btnExecut.SetText();
            btnRemoveAllContractsErros.SetText();
            btnOk.SetText();
            multipleAdjustmentsPage.SetText();
            pageDoc.SetText();
            pageBusPartnerChange.SetText();
            chkAsForParticipation.SetText();
            chkAccountsForParticipation.SetText();
            staticText16.SetText();
            ReprocessContractsWithErrors.SetText();
            btnFilter.SetText();
            staticText2.SetText();
        }
    }
}
