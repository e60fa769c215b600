/*
 * Edits, for a supplier contract, the list of companies available for measurement or advance, each
 * with a payment method and a warehouse. The constructor builds the grid wrapper first, then loads
 * rows from the contract service, and only then wires events, so `_gridEdit` exists before
 * `FillGrid` and `SetEvents` use it. Three choose-from-list lookups fill the company, warehouse
 * and payment-method column pairs of the selected row. Every cell edit, lookup pick or removal
 * flags the row as modified and moves the form into update mode. Pressing OK in that mode, when
 * editing is allowed, saves all grid lines back through the service.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Cursors = System.Windows.Forms.Cursors;
using DialogResult = System.Windows.Forms.DialogResult;

namespace ContractOne.UI.Contracts.ContractCompanySources
{
    public partial class ContractCompanySourceForm : Form, IFormLanguage
    {
        /// <summary>
        /// Builds the rows from the contract and saves them back into it.
        /// </summary>
        private IContractCompanySourceService _cntCompSourceService;
        private IPaymentMethodRepository _paymentMethodRepository;
        /// <summary>
        /// Supplies the warehouse query for the warehouse lookup, filtered by the row's company.
        /// </summary>
        private IWarehouseRepository _warehouseRepository;
        /// <summary>
        /// Wraps the grid view and owns the row list that the lookups, removal and save all share;
        /// it is null until `SetGrid` runs inside `FormatGrid`.
        /// </summary>
        private GridViewEditable<ContractCompanySource> _gridEdit;
        /// <summary>
        /// Supplies the partner code for the payment-method query, and is the contract whose
        /// company-source collection loses new rows on removal.
        /// </summary>
        private Contract _contract;
        /// <summary>
        /// When false, the columns and the grid wrapper are read-only, and OK only closes the
        /// dialog.
        /// </summary>
        private bool _edit;

        public ContractCompanySourceForm(Contract contract, bool edit)
        {
            InitializeComponent();

            // The check runs after the controls are created but before any service is resolved, so
            // a non-supplier contract fails fast with a localized message and no dialog is shown.
            if (!contract.IsProviderContract())
                throw new Exception("Funcionalidade disponível apenas para contratos de fornecedor".i18n());

            var schema = Program.GetCompanyDb();
            var ext = new GridViewExtensionsHelper(schema);

            _cntCompSourceService = DependencyInjection.AppContractOneKernel.Resolve<IContractCompanySourceService>(this);
            _paymentMethodRepository = DependencyInjection.AppContractOneKernel.Resolve<IPaymentMethodRepository>(this);
            _warehouseRepository = DependencyInjection.AppContractOneKernel.Resolve<IWarehouseRepository>(this);

            _edit = edit;
            _contract = contract;

            // The order matters: `FormatGrid` creates `_gridEdit`, which `FillGrid` assigns lines
            // to and `SetEvents` subscribes to; swapping these calls would dereference null.
            FormatGrid(ext, edit);
            FillGrid(contract);
            SetEvents();
            SetAllText();

            // Opening in OK mode means that pressing OK without any change closes the dialog
            // without calling `Save`.
            UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
            SetTextButtonTranslation(cmdOk, BoFormMode.fm_OK_MODE);
        }

        #region Eventos

        private void SetEvents()
        {
            _gridEdit.OnRemoveList += _gridEdit_OnRemoveList;
            viewContractCompSource.CellValueChanged += ViewContractCompSource_CellValueChanged;
        }

        /// <summary>
        /// Handles a removal request from the grid wrapper; any failure is shown as an error and
        /// the form stays open.
        /// </summary>
        private void _gridEdit_OnRemoveList(object sender, Obberel.UI.Helpers.GridViewEditableEventArgs e)
        {
            try
            {
                RemoveCntCompSource();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Any direct cell edit marks the selected row modified, so the service sees it as changed,
        /// and puts the form in update mode so that OK will save.
        /// </summary>
        private void ViewContractCompSource_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var selected = viewContractCompSource.GetSelected<ContractCompanySource>();
                if (selected == null) return;

                selected.SetModifyState();
                SetFormMode(BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// `UpdateFormMode` is called only when the mode actually changes, but the button caption
        /// is refreshed every time, so repeated edits in update mode keep the "Atualizar" label
        /// without switching the mode again.
        /// </summary>
        private void SetFormMode(BoFormMode boFormMode)
        {
            if (!FormMode.Equals(boFormMode))
                UpdateFormMode(cmdOk, boFormMode);

            SetTextButtonTranslation(cmdOk, boFormMode);
        }

        #endregion Eventos

        #region Formata Grid

        /// <summary>
        /// Builds the wrapper over an empty list, attaches the three lookups to their column pairs,
        /// then limits which columns are visible and editable; `edit` controls both the column
        /// editability and whether the wrapper allows row changes.
        /// </summary>
        private void FormatGrid(GridViewExtensionsHelper ext, bool edit)
        {
            SetGrid(ext);
            FormatGridCompanySource();
            FormatWhsCode();
            FormatPaymentMethod();

            viewContractCompSource.SetVisbleOnly(GetVisibleColumns());
            viewContractCompSource.SetEditable(GetEditableColumns(), edit);

            _gridEdit.ReadOnly = !edit;
        }

        private void SetGrid(GridViewExtensionsHelper ext)
        {
            _gridEdit = new GridViewEditable<ContractCompanySource>(viewContractCompSource, new List<ContractCompanySource>());
        }

        /// <summary>
        /// Visible and editable lists are identical, so in edit mode every shown column can be
        /// changed and no hidden column can.
        /// </summary>
        private List<string> GetVisibleColumns()
        {
            return new List<string>
            {
                ContractCompanySource.FieldsName.CompanySourceId,
                ContractCompanySource.FieldsName.CompanySourceName,
                ContractCompanySource.FieldsName.PayMethCod,
                ContractCompanySource.FieldsName.PayMethDesc,
                ContractCompanySource.FieldsName.WhsCode,
                ContractCompanySource.FieldsName.WhsName,
            };
        }

        private List<string> GetEditableColumns()
        {
            return new List<string>
            {
                ContractCompanySource.FieldsName.CompanySourceId,
                ContractCompanySource.FieldsName.CompanySourceName,
                ContractCompanySource.FieldsName.PayMethCod,
                ContractCompanySource.FieldsName.PayMethDesc,
                ContractCompanySource.FieldsName.WhsCode,
                ContractCompanySource.FieldsName.WhsName,
            };
        }

        /// <summary>
        /// Binds the company id and name columns to a lookup over the company-source table; the
        /// starting query is replaced before each search by `ChooseCompSource_BeforeTryGetRecord`.
        /// </summary>
        private void FormatGridCompanySource()
        {
            var ext = new ChooseFromListHelper(
                viewContractCompSource.Columns[ContractCompanySource.FieldsName.CompanySourceId],
                viewContractCompSource.Columns[ContractCompanySource.FieldsName.CompanySourceName],
                new TableQuery(DBContractOne.CreateObject<ContractOne.DI.Settings.CompanySource>()),
                ContractOne.DI.Settings.CompanySource.FieldsName.Id,
                ContractOne.DI.Settings.CompanySource.FieldsName.CompanyName,
                "Empresas".i18n()
            );

            ext.VisbleColumns.Add(ContractOne.DI.Settings.CompanySource.FieldsName.Id);
            ext.VisbleColumns.Add(ContractOne.DI.Settings.CompanySource.FieldsName.CompanyName);
            ext.VisbleColumns.Add(ContractOne.DI.Settings.CompanySource.FieldsName.BusinessPlaceId);
            ext.VisbleColumns.Add(ContractOne.DI.Settings.CompanySource.FieldsName.BusinessPlaceName);

            ext.BeforeTryGetRecord += ChooseCompSource_BeforeTryGetRecord!;
            ext.AfterTryGetRecord += ChooseCompSource_AfterTryGetRecord!;
        }

        /// <summary>
        /// Narrows the company lookup to records whose company database matches the current one; if
        /// building the query fails, the lookup is cancelled and the error shown.
        /// </summary>
        private void ChooseCompSource_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var cmpDb = Program.GetCompanyDb();
                var migration = DBContractOne.CreateObject<ContractOne.DI.Settings.CompanySource>();
                var tableQry = new TableQuery(migration);
                tableQry.Where.Add(new QueryParam(migration.Collumns[ContractOne.DI.Settings.CompanySource.FieldsName.CompanyDb], cmpDb));

                (sender as ChooseFromListHelper).Query = tableQry;
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Copies the id, name and business place of the chosen company into the selected row; a
        /// row that is not yet in the wrapper's list is added, so a newly typed line is included in
        /// the save.
        /// </summary>
        private void ChooseCompSource_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var selected = viewContractCompSource.GetSelected<ContractCompanySource>();
                if (selected == null) return;

                selected.CompanySourceId = e.Record[ContractOne.DI.Settings.CompanySource.FieldsName.Id].To<int>();
                selected.CompanySourceName = e.Record[ContractOne.DI.Settings.CompanySource.FieldsName.CompanyName].To<string>();
                selected.BusinessPlaceId = e.Record[ContractOne.DI.Settings.CompanySource.FieldsName.BusinessPlaceId].To<int>();
                selected.BusinessPlaceName = e.Record[ContractOne.DI.Settings.CompanySource.FieldsName.BusinessPlaceName].To<string>();
                if (!_gridEdit.Lines.Contains(selected))
                    _gridEdit.Lines.Add(selected);

                selected.SetModifyState();
                SetFormMode(BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Binds the warehouse code and name columns to a lookup; before each search the query is
        /// swapped for one restricted to the row's company.
        /// </summary>
        private void FormatWhsCode()
        {
            var cmpDb = Program.GetCompanyDb();
            var ext = new ChooseFromListHelper(
                viewContractCompSource.Columns[ContractCompanySource.FieldsName.WhsCode],
                viewContractCompSource.Columns[ContractCompanySource.FieldsName.WhsName],
                new TableQuery(new Warehouse(cmpDb)),
                Warehouse.FieldsName.WhsCode,
                Warehouse.FieldsName.WhsName,
                "Depósitos".i18n()
            );

            ext.VisbleColumns.Add(Warehouse.FieldsName.WhsCode);
            ext.VisbleColumns.Add(Warehouse.FieldsName.WhsName);

            ext.BeforeTryGetRecord += ChooseWhsCode_BeforeTryGetRecord!;
            ext.AfterTryGetRecord += ChooseWhsCode_AfterTryGetRecord!;
        }

        /// <summary>
        /// Runs before the warehouse search opens; with no selected row it returns without changing
        /// the default query.
        /// </summary>
        private void ChooseWhsCode_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var companyDb = Program.GetCompanyDb();
                var selected = viewContractCompSource.GetSelected<ContractCompanySource>();
                if (selected == null) return;

                if (decimal.Zero.Equals(selected.CompanySourceId))
                {
                    SetTextOnStatusBar("Necessário informar a empresa".i18n());
                    e.Cancel = true;
                    return;
                }

                (sender as ChooseFromListHelper).Query = _warehouseRepository.GetQueryByCompany(companyDb, selected.CompanySourceId);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Writes the chosen warehouse code and name into the row, adds the row to the list if
        /// missing, and flags it modified.
        /// </summary>
        private void ChooseWhsCode_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var selected = viewContractCompSource.GetSelected<ContractCompanySource>();
                if (selected == null) return;

                selected.WhsCode = e.Record[Warehouse.FieldsName.WhsCode].To<string>();
                selected.WhsName = e.Record[Warehouse.FieldsName.WhsName].To<string>();
                if (!_gridEdit.Lines.Contains(selected))
                    _gridEdit.Lines.Add(selected);

                selected.SetModifyState();
                SetFormMode(BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Binds the payment-method code and description columns to a lookup whose query is
        /// replaced, before each search, with one restricted to the contract's business partner.
        /// </summary>
        private void FormatPaymentMethod()
        {
            var ext = new ChooseFromListHelper(
                viewContractCompSource.Columns[ContractCompanySource.FieldsName.PayMethCod],
                viewContractCompSource.Columns[ContractCompanySource.FieldsName.PayMethDesc],
                new TableQuery(new Obberel.DI.B1.PaymentMethods.PaymentMethod(Program.GetCompanyDb())),
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript,
                "Formas de pagamento".i18n()
            );

            ext.VisbleColumns.Add(Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod);
            ext.VisbleColumns.Add(Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript);

            ext.BeforeTryGetRecord += ChoosePaymentMethod_BeforeTryGetRecord!;
            ext.AfterTryGetRecord += ChoosePaymentMethod_AfterTryGetRecord!;
        }

        /// <summary>
        /// Restricts payment methods to those returned for the contract's partner code in the
        /// current company database; on failure the lookup is cancelled.
        /// </summary>
        private void ChoosePaymentMethod_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var schema = Program.GetCompanyDb();
                (sender as ChooseFromListHelper).Query = _paymentMethodRepository.GetPaymentMethodQueryByPartner(schema, _contract.CardCode);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Fills the payment-method code and description of the selected row, appending it to the
        /// list when absent, then marks it modified.
        /// </summary>
        private void ChoosePaymentMethod_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var selected = viewContractCompSource.GetSelected<ContractCompanySource>();
                if (selected == null) return;

                selected.PayMethCod = e.Record[Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod].To<string>();
                selected.PayMethDesc = e.Record[Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript].To<string>();

                if (!_gridEdit.Lines.Contains(selected))
                    _gridEdit.Lines.Add(selected);

                selected.SetModifyState();
                SetFormMode(BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }

        #endregion Formata Grid

        #region Métodos

        /// <summary>
        /// Replaces the empty starting list with the rows the service builds from the contract,
        /// pushes them into the view and sizes the columns to their contents.
        /// </summary>
        private void FillGrid(Contract contract)
        {
            _gridEdit.Lines = _cntCompSourceService.CreateCntCompSourcesBy(contract);

            _gridEdit.FillAll();
            viewContractCompSource.BestFitColumns();
        }

        /// <summary>
        /// A row that was never saved is dropped from both the grid list and the contract's
        /// collection; a saved row stays in the list with a removed state, so it still reaches
        /// `SaveInContract` in the save that follows. With no selected row nothing happens and the
        /// mode is unchanged.
        /// </summary>
        private void RemoveCntCompSource()
        {
            var selected = viewContractCompSource.GetSelected<ContractCompanySource>();
            if (selected == null) return;

            if (eState.State_New.Equals(selected.StateRecord))
            {
                _gridEdit.Lines.Remove(selected);
                _contract.ContractCompanySources.Remove(selected.ObjRef);
            }
            else
                selected.StateRecord = eState.State_Removed;

            SetFormMode(BoFormMode.fm_UPDATE_MODE);
        }

        /// <summary>
        /// Declining the confirmation returns without saving; the caller still closes the dialog
        /// with OK in that case.
        /// </summary>
        private void Save()
        {
            if (!FormHelper.UserConfirm(this, "Deseja salvar as alterações?".i18n()))
                return;

            // The wait cursor is shown while the service saves and is reset afterwards, whether
            // or not the save succeeds.
            Cursor = Cursors.WaitCursor;
            // The snapshot includes rows marked removed as well as new and modified ones; the
            // service receives the whole list, not only the changes.
            var cntCompanySource = _gridEdit.Lines.ToList();
            try
            {
                _cntCompSourceService.SaveInContract(_contract, cntCompanySource);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // Reached only when the service call did not throw; an exception skips the return to
            // OK mode and propagates to `cmdOk_Click`, which shows it and keeps the dialog open.
            UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
            SetTextButtonTranslation(cmdOk, BoFormMode.fm_OK_MODE);
            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        }

        #endregion Métodos

        #region Form events

        /// <summary>
        /// Saves only when the form is in add or update mode and editing is allowed; otherwise OK
        /// just closes with an OK result.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormHelper.IsFormAddOrUpdate(this) && _edit) Save();

                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        #endregion Form events

        /// <summary>
        /// Applies localized captions to the form, both buttons and the group box.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            btnCancel.SetText();
            groupBox1.SetText();
            cmdOk.SetText();
        }

        /// <summary>
        /// Only OK and update modes set a caption; any other mode leaves the button text as it was.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = "&OK".i18n();
                    break;

                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = "&Atualizar".i18n();
                    break;
            }
        }
    }
}
