/*
 * Edits three per-company settings lists in one tabbed window: output tax models per usage, input
 * (purchase) tax models per usage, and sales-order number series per usage. The constructor checks
 * find permissions, resolves two services, builds the grids and their lookup lists, wires events
 * and loads data. Each list is kept in full in a field. The grids show only the rows of the
 * company in the company box that are not marked deleted. Edits, lookup picks, adds and removes
 * change row states and put the form in update mode, and the OK button then saves every row whose
 * state is not siNone and reloads everything.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.DocumentNumberSeries;
using ContractOne.DI.Settings.TaxModelUsers;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.Usages;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Extensions;
using Obberel.DI.B1;
using static Obberel.UI.Permissions.Permission;
using Obberel.UI.Permissions;
using ContractOne.DependencyInjection;
using UserPermissions = Obberel.DI.B1.UserPermissions;

namespace ContractOne.UI.Settings.MarketingDocumentNumeration
{

    /// <summary>
    /// The form mode drives the single OK button. _formMode moves from ffFind to ffUpdate on any
    /// edit and back to ffFind after a save. cmdOk closes the form in ffFind and saves in any other
    /// mode.
    /// </summary>
    public class MarketingDocumentNumerationForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Requests the Output page. If the user may not see it, CheckAndApplyPermissions falls
        /// back to the next permitted page.
        /// </summary>
        public MarketingDocumentNumerationForm() : this(MarketingDocNumerationTab.Output)
        {
        }

        /// <summary>
        /// Master lists for the three pages, holding rows of every company. The grids get filtered
        /// lists built in FillAll(int), so a row removed from a grid stays here as siDeleted until
        /// Save. An empty list is the signal for FillAll() to reload that list from the database.
        /// </summary>
        private List<TaxModelUser> _taxModelUserOutput = new List<TaxModelUser>();
        private List<PurchaseTaxModelUser> _taxModelUsersInput = new List<PurchaseTaxModelUser>();
        private List<OrderDocumentNumberSerie> _docNumberSeries = new List<OrderDocumentNumberSerie>();

        /// <summary>
        /// Resolved in the constructor before InitializeForm runs. FillAll() uses the purchase
        /// service to fill descriptions, and Save hands order series rows to the series service.
        /// </summary>
        private readonly ContractOne.DI.Settings.TaxModelUsers.IPurchaseTaxModelUserService _purchaseTaxModelUserService;
        private readonly ContractOne.DI.Settings.DocumentNumberSeries.IOrderDocumentNumberSerieService _orderDocumentNumberSerieService;

        /// <summary>
        /// Editable wrappers over the three grid views, created in FormatGrids. SetEvents
        /// subscribes to their events, so they must exist before SetEvents runs.
        /// </summary>
        private GridViewEditable<TaxModelUser> _gridEditOutput;
        private GridViewEditable<PurchaseTaxModelUser> _gridEditInput;
        private GridViewEditable<OrderDocumentNumberSerie> _gridEditSerie;
        /// <summary>
        /// Starts in ffFind, so the OK button only closes the form until an edit switches it to
        /// ffUpdate.
        /// </summary>
        private BoFormMode _formMode = BoFormMode.ffFind;

        public MarketingDocumentNumerationForm(MarketingDocNumerationTab initialTab)
        {
            // The designer controls must exist first, because the permission check enables tab
            // pages and selects one of them.
            InitializeComponent();

            _purchaseTaxModelUserService = AppContractOneKernel.Resolve<ContractOne.DI.Settings.TaxModelUsers.IPurchaseTaxModelUserService>(this);
            _orderDocumentNumberSerieService = AppContractOneKernel.Resolve<ContractOne.DI.Settings.DocumentNumberSeries.IOrderDocumentNumberSerieService>(this);

            // Throws when no page is permitted. The form is then never set up, and the exception
            // reaches whoever called the constructor.
            CheckAndApplyPermissions(initialTab);

            InitializeForm();
        }

        /// <summary>
        /// Each page needs ptFind permission on its own security key; a page without it stays in
        /// the tab control but is disabled. The requested tab wins only when it is permitted.
        /// Otherwise the first permitted page in the order Output, Input, OrderSerie is chosen.
        /// Example: initialTab Input, input denied, output allowed ends on the Output page. Output
        /// has no case of its own because the fallback tries it first.
        /// </summary>
        private void CheckAndApplyPermissions(MarketingDocNumerationTab initialTab)
        {
            bool hasOutputPermission = HasPermission(Security.ModelUserOutput, UserPermissions.PermissionType.ptFind, false);
            bool hasInputPermission = HasPermission(Security.ModelUserInput, UserPermissions.PermissionType.ptFind, false);
            bool hasDocNumberSeriePermission = HasPermission(Security.OrderDocNumberSerie, UserPermissions.PermissionType.ptFind, false);

            // Check if user has any permission
            if (!hasOutputPermission && !hasInputPermission && !hasDocNumberSeriePermission)
                throw new Exception(LanguageExtension.i18n("Usuário não tem permissão para acessar esse recurso!"));

            this.pageModelUserOutput.PageEnabled = hasOutputPermission;
            this.pageModelUserInput.PageEnabled = hasInputPermission;
            this.pageOrderDocNumberSerie.PageEnabled = hasDocNumberSeriePermission;

            // Handle initial tab selection
            switch (initialTab)
            {
                case MarketingDocNumerationTab.Input:
                    if (hasInputPermission)
                    {
                        tabMarketingDocNumeration.SelectedTabPage = pageModelUserInput;
                        return;
                    }
                    break;
                case MarketingDocNumerationTab.OrderSerie:
                    if (hasDocNumberSeriePermission)
                    {
                        tabMarketingDocNumeration.SelectedTabPage = pageOrderDocNumberSerie;
                        return;
                    }
                    break;
            }

            if (hasOutputPermission)
                tabMarketingDocNumeration.SelectedTabPage = pageModelUserOutput;
            else if (hasInputPermission)
                tabMarketingDocNumeration.SelectedTabPage = pageModelUserInput;
            else if (hasDocNumberSeriePermission)
                tabMarketingDocNumeration.SelectedTabPage = pageOrderDocNumberSerie;
        }

        /// <summary>
        /// The setup order matters. Grids come before controls because the lookup helpers bind to
        /// grid columns, including the two columns that FormatGridTaxModelUserOutput adds. Grids
        /// come before SetEvents because that method subscribes to the wrappers. FillAll runs last
        /// so the data lands in fully configured grids.
        /// </summary>
        private void InitializeForm()
        {
            DBContractOne db = new DBContractOne();
            string companyDb = Program.GetCompanyDb();

            // The input and series lists are preloaded here, so FillAll() finds them non-empty and
            // does not reload them. Only the output list is first loaded inside FillAll(),
            // together with its descriptions.
            _taxModelUsersInput = DBContractOne.GetAll<PurchaseTaxModelUser>();
            _docNumberSeries = DBContractOne.GetAll<OrderDocumentNumberSerie>();

            FormatGrids(db, companyDb);
            FormatControls(db, companyDb);

            SetEvents();
            SetAllText();

            // The form mode and the button caption are always updated as a pair: here, in
            // SetEditFormMode and at the end of Save.
            base.UpdateFormMode(cmdOk, _formMode);
            SetTextButtonTranslation(cmdOk, _formMode);

            FillAll();
        }

        /// <summary>
        /// Each call below builds a ChooseFromListHelper that opens a lookup list. On a pick, its
        /// handler writes the chosen id and description into the selected grid row.
        /// </summary>
        private void FormatControls(DBContractOne db, string companyDb)
        {
            FormatCompany();

            FormatUsageOutput(companyDb);
            FormatNotaFiscalSequenceOutput(companyDb);
            FormatUsageInput(companyDb);
            FormatNotaFiscalSequenceInput(companyDb);
            FormatUsageSerie(companyDb);
            FormatDocumentNumberSerie(companyDb);
        }


        /// <summary>
        /// The company lookup fills txtCompanyId and txtCompanyName. Picking a company refilters
        /// all three grids for it, and GetSelectedCompanyID later reads its id from txtCompanyId.
        /// </summary>
        private void FormatCompany()
        {
            CompanySource table = DBContractOne.CreateObject<CompanySource>();
            TableQuery qry = new TableQuery(table);

            var chooseFromList = new ChooseFromListHelper(
                txtCompanyId,
                txtCompanyName,
                qry,
                CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName,
                LanguageExtension.i18n("Empresas"));

            chooseFromList.VisbleColumns.Add(CompanySource.FieldsName.Id);
            chooseFromList.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);

            chooseFromList.AfterTryGetRecord += ChooseCompany_AfterTryGetRecord;
        }

        /// <summary>
        /// Only refilters the grids from the in-memory lists, so unsaved edits made for another
        /// company survive a company switch. A failed id conversion or refill cancels the pick and
        /// shows the error.
        /// </summary>
        private void ChooseCompany_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                int companyId = e.Record[CompanySource.FieldsName.Id].To<int>();

                FillAll(companyId);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// With valid true, an empty box or a value that converts to 0 throws. The handlers turn
        /// that into a cancelled action plus an error message. With valid false the result is 0
        /// when the box holds nothing, so FillAll() then shows only rows whose CompanyId is 0.
        /// </summary>
        private int GetSelectedCompanyID(bool valid = true)
        {
            if (valid && (string.IsNullOrEmpty(this.txtCompanyId.Text) || this.txtCompanyId.EditValue?.To<int>() == 0))
                throw new Exception(LanguageExtension.i18n("Nenhuma empresa selecionada"));

            int companyId = this.txtCompanyId.EditValue?.To<int>() ?? 0;
            return companyId;
        }

        private void FormatGrids(DBContractOne db, string companyDb)
        {
            FormatGridTaxModelUserOutput(db);
            FormatGridPurchaseTaxModelUserInput(db);
            FormatGridOrderDocNumberSerie(db);
        }
        
        /// <summary>
        /// The two description columns are added to the view here. FormatUsageOutput and
        /// FormatNotaFiscalSequenceOutput later fetch them by field name, so this must run before
        /// them. The wrapper starts with an empty list, and FillAll(int) later replaces its Lines.
        /// </summary>
        private void FormatGridTaxModelUserOutput(DBContractOne db)
        {
            _gridEditOutput = new GridViewEditable<TaxModelUser>(this.viewModelInvoiceOutput, new List<TaxModelUser>());

            var fieldsOutput = new List<string>
            {
                TaxModelUser.FieldsName.SapUseId,
                TaxModelUser.FieldsName.SapUseDesc,
                TaxModelUser.FieldsName.SeqCode,
                TaxModelUser.FieldsName.SeqDesc
            };

            AddColumnSapUseDesc(viewModelInvoiceOutput);
            AddColumnSeqDesc(viewModelInvoiceOutput);


            this.viewModelInvoiceOutput.SetVisbleOnly(fieldsOutput);
            this.viewModelInvoiceOutput.SetEditableOnly(fieldsOutput);
        }

        /// <summary>
        /// Adds an editable column bound by field name. It is public and static and accepts any
        /// GridView, but the field name and caption always come from TaxModelUser.
        /// </summary>
        public static void AddColumnSapUseDesc(GridView view)
        {
            var columnSapUseId = new GridColumn()
            {
                FieldName = TaxModelUser.FieldsName.SapUseDesc,
                Caption = TaxModelUser.FieldsDescription.SapUseDesc,
                OptionsColumn = { AllowEdit = true },
                Visible = true
            };

            view.Columns.Add(columnSapUseId);
        }

        /// <summary>
        /// Same pattern as AddColumnSapUseDesc, for the sequence description field.
        /// </summary>
        public static void AddColumnSeqDesc(GridView view)
        {
            var columnSeqCode = new GridColumn()
            {
                FieldName = TaxModelUser.FieldsName.SeqDesc,
                Caption = TaxModelUser.FieldsDescription.SeqDesc,
                OptionsColumn = { AllowEdit = true },
                Visible = true
            };

            view.Columns.Add(columnSeqCode);
        }

        /// <summary>
        /// Unlike the output grid, no columns are added here. The four input field names are passed
        /// to the view helpers as they stand.
        /// </summary>
        private void FormatGridPurchaseTaxModelUserInput(DBContractOne db)
        {
            _gridEditInput = new GridViewEditable<PurchaseTaxModelUser>(this.viewModelInvoiceInput, new List<PurchaseTaxModelUser>());

            var fieldsInput = new List<string>
            {
                PurchaseTaxModelUser.FieldsName.SapUseId,
                PurchaseTaxModelUser.FieldsName.SapUseName,
                PurchaseTaxModelUser.FieldsName.SeqCode,
                PurchaseTaxModelUser.FieldsName.SeqName
            };

            this.viewModelInvoiceInput.SetVisbleOnly(fieldsInput);
            this.viewModelInvoiceInput.SetEditableOnly(fieldsInput);
        }

        private void FormatGridOrderDocNumberSerie(DBContractOne db)
        {
            _gridEditSerie = new GridViewEditable<OrderDocumentNumberSerie>(this.viewDocNumberSerie, new List<OrderDocumentNumberSerie>());

            var fields = new List<string>
            {
                OrderDocumentNumberSerie.FieldsName.UsageId,
                OrderDocumentNumberSerie.FieldsName.UsageName,
                OrderDocumentNumberSerie.FieldsName.Series,
                OrderDocumentNumberSerie.FieldsName.SeriesName
            };

            this.viewDocNumberSerie.SetVisbleOnly(fields);
            this.viewDocNumberSerie.SetEditableOnly(fields);
        }

        /// <summary>
        /// The usage lookup is bound to the SapUseId and SapUseDesc columns of the output view. It
        /// lists usage ID and name, and ChooseUsageOutput_AfterTryGetRecord applies the pick.
        /// </summary>
        private void FormatUsageOutput(string companyDb)
        {
            var query = new TableQuery(new Usage(companyDb));

            var chooseFromList = new ChooseFromListHelper(
                viewModelInvoiceOutput.Columns[TaxModelUser.FieldsName.SapUseId],
                viewModelInvoiceOutput.Columns[TaxModelUser.FieldsName.SapUseDesc],
                query,
                Usage.FieldsName.ID,
                Usage.FieldsName.Usage,
                LanguageExtension.i18n("Utilizações"));

            chooseFromList.VisbleColumns.Add(Usage.FieldsName.ID);
            chooseFromList.VisbleColumns.Add(Usage.FieldsName.Usage);

            chooseFromList.AfterTryGetRecord += ChooseUsageOutput_AfterTryGetRecord;
        }

        /// <summary>
        /// Applies a usage pick to the selected output row. The company check runs before the
        /// null-row check, so with no company chosen the pick is cancelled with an error even when
        /// no row is selected. The row gets the usage id and name, the current company and a
        /// modified state, and the form then enters update mode.
        /// </summary>
        private void ChooseUsageOutput_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var mt = this.viewModelInvoiceOutput.GetSelected<TaxModelUser>();
                int companyId = GetSelectedCompanyID();

                if (mt is null)
                    return;

                mt.SapUseId = e.Record[Usage.FieldsName.ID].To<int>();
                mt.SapUseDesc = e.Record[Usage.FieldsName.Usage].To<string>();
                mt.CompanyId = companyId;
                mt.SetModifyState();

                // Both Contains checks keep the row from being listed twice when it already
                // entered through OnAddList or an earlier pick.
                if (!_taxModelUserOutput.Contains(mt))
                    _taxModelUserOutput.Add(mt);

                if (!_gridEditOutput.Lines.Contains(mt))
                    _gridEditOutput.Lines.Add(mt);

                SetEditFormMode();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Builds one table query that lives as long as the form. The before-open handler below
        /// rewrites its conditions each time, so the list matches the company chosen at the moment
        /// it opens.
        /// </summary>
        private void FormatNotaFiscalSequenceOutput(string companyDb)
        {
            var notaFiscalSeq = new NotaFiscalSequence(companyDb);
            // BPLId is added to the adapter's columns so the filter below can reach it through
            // Collumns by name.
            notaFiscalSeq.Collumns.Add(new TableAdapterField(NotaFiscalSequence.FieldsName.BPLId, null, DbType.Int32));

            var tbQry = new TableQuery(notaFiscalSeq);

            var chooseFromList = new ChooseFromListHelper(
                viewModelInvoiceOutput.Columns[TaxModelUser.FieldsName.SeqCode],
                viewModelInvoiceOutput.Columns[TaxModelUser.FieldsName.SeqDesc],
                tbQry,
                NotaFiscalSequence.FieldsName.SeqCode,
                NotaFiscalSequence.FieldsName.SeqName,
                LanguageExtension.i18n("Sequências"));

            chooseFromList.VisbleColumns.Add(NotaFiscalSequence.FieldsName.SeqCode);
            chooseFromList.VisbleColumns.Add(NotaFiscalSequence.FieldsName.SeqName);

            chooseFromList.BeforeTryGetRecord += (sender, e) =>
            {
                try
                {
                    int companyId = GetSelectedCompanyID();
                    // The company record is loaded to read its BusinessPlaceId, which becomes the
                    // branch value of the filter.
                    var company = DBContractOne.GetByKey<CompanySource>(companyId, "empresa");

                    // The shared query's conditions are replaced each time the list opens. The
                    // filter keeps rows matching the company's branch, OR'd with rows whose BPLId
                    // is 0 (no branch).
                    tbQry.Where.Clear();
                    tbQry.Where.Add(new QueryParam(notaFiscalSeq.Collumns[NotaFiscalSequence.FieldsName.BPLId], company.BusinessPlaceId));
                    tbQry.Where.Add(new QueryParam(notaFiscalSeq.Collumns[NotaFiscalSequence.FieldsName.BPLId], eCondition.Equal, 0) { Relationship = eRelationship.Or });
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    ShowMessageError(ex);
                }
            };

            chooseFromList.AfterTryGetRecord += ChooseSeqOutput_AfterTryGetRecord;
        }

        /// <summary>
        /// Mirrors ChooseUsageOutput_AfterTryGetRecord. It writes the sequence code, converted to
        /// short, and the sequence name into SeqCode and SeqDesc of the selected output row.
        /// </summary>
        private void ChooseSeqOutput_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var mt = this.viewModelInvoiceOutput.GetSelected<TaxModelUser>();
                int companyId = GetSelectedCompanyID();

                if (mt is null)
                    return;

                mt.SeqCode = e.Record[NotaFiscalSequence.FieldsName.SeqCode].To<short>();
                mt.SeqDesc = e.Record[NotaFiscalSequence.FieldsName.SeqName].To<string>();
                mt.CompanyId = companyId;
                mt.SetModifyState();

                if (!_taxModelUserOutput.Contains(mt))
                    _taxModelUserOutput.Add(mt);

                if (!_gridEditOutput.Lines.Contains(mt))
                    _gridEditOutput.Lines.Add(mt);

                SetEditFormMode();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Input-page counterpart of FormatUsageOutput, bound to SapUseId and SapUseName of the
        /// input view.
        /// </summary>
        private void FormatUsageInput(string companyDb)
        {

            var query = new TableQuery(new Usage(companyDb));

            var chooseFromList = new ChooseFromListHelper(
                viewModelInvoiceInput.Columns[PurchaseTaxModelUser.FieldsName.SapUseId],
                viewModelInvoiceInput.Columns[PurchaseTaxModelUser.FieldsName.SapUseName],
                query,
                Usage.FieldsName.ID,
                Usage.FieldsName.Usage,
                LanguageExtension.i18n("Utilizações"));

            chooseFromList.VisbleColumns.Add(Usage.FieldsName.ID);
            chooseFromList.VisbleColumns.Add(Usage.FieldsName.Usage);

            chooseFromList.AfterTryGetRecord += ChooseUsageInput_AfterTryGetRecord;
        }

        /// <summary>
        /// Same flow as the output usage handler. It writes into SapUseName and keeps the row in
        /// _taxModelUsersInput and the input grid lines.
        /// </summary>
        private void ChooseUsageInput_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var mt = this.viewModelInvoiceInput.GetSelected<PurchaseTaxModelUser>();
                int companyId = GetSelectedCompanyID();

                if (mt is null)
                    return;

                mt.SapUseId = e.Record[Usage.FieldsName.ID].To<int>();
                mt.SapUseName = e.Record[Usage.FieldsName.Usage].To<string>();
                mt.CompanyId = companyId;
                mt.SetModifyState();

                if (!_taxModelUsersInput.Contains(mt))
                    _taxModelUsersInput.Add(mt);

                if (!_gridEditInput.Lines.Contains(mt))
                    _gridEditInput.Lines.Add(mt);

                SetEditFormMode();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Input-page counterpart of FormatNotaFiscalSequenceOutput, bound to SeqCode and SeqName
        /// of the input view.
        /// </summary>
        private void FormatNotaFiscalSequenceInput(string companyDb)
        {
            var notaFiscalSeq = new NotaFiscalSequence(companyDb);
            notaFiscalSeq.Collumns.Add(new TableAdapterField(NotaFiscalSequence.FieldsName.BPLId, null, DbType.Int32));
            
            var tbQry = new TableQuery(notaFiscalSeq);

            var chooseFromList = new ChooseFromListHelper(
                viewModelInvoiceInput.Columns[PurchaseTaxModelUser.FieldsName.SeqCode],
                viewModelInvoiceInput.Columns[PurchaseTaxModelUser.FieldsName.SeqName],
                tbQry,
                NotaFiscalSequence.FieldsName.SeqCode,
                NotaFiscalSequence.FieldsName.SeqName,
                LanguageExtension.i18n("Sequências"));

            chooseFromList.VisbleColumns.Add(NotaFiscalSequence.FieldsName.SeqCode);
            chooseFromList.VisbleColumns.Add(NotaFiscalSequence.FieldsName.SeqName);

            chooseFromList.BeforeTryGetRecord += (sender, e) =>
            {
                try
                {
                    int companyId = GetSelectedCompanyID();
                    var company = DBContractOne.GetByKey<CompanySource>(companyId, LanguageExtension.i18n("Empresa"));
                    // Runs before the filter is rebuilt. If it throws, the catch cancels the
                    // opening and the query keeps the conditions from its previous opening.
                    Setting.ValidMultiBranch(company);

                    // Same filter as the output sequence list, set on the shared query on each
                    // open. This list also runs the multi-branch check on the company first.
                    tbQry.Where.Clear();
                    tbQry.Where.Add(new QueryParam(notaFiscalSeq.Collumns[NotaFiscalSequence.FieldsName.BPLId], company.BusinessPlaceId));
                    tbQry.Where.Add(new QueryParam(notaFiscalSeq.Collumns[NotaFiscalSequence.FieldsName.BPLId], eCondition.Equal, 0) { Relationship = eRelationship.Or });
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    ShowMessageError(ex);
                }
            };

            chooseFromList.AfterTryGetRecord += ChooseSeqInput_AfterTryGetRecord;
        }

        /// <summary>
        /// Writes the picked sequence code, as short, and its name into SeqCode and SeqName of the
        /// selected input row, then makes the same list and mode updates as the other handlers.
        /// </summary>
        private void ChooseSeqInput_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var mt = this.viewModelInvoiceInput.GetSelected<PurchaseTaxModelUser>();
                int companyId = GetSelectedCompanyID();

                if (mt is null)
                    return;

                mt.SeqCode = e.Record[NotaFiscalSequence.FieldsName.SeqCode].To<short>();
                mt.SeqName = e.Record[NotaFiscalSequence.FieldsName.SeqName].To<string>();
                mt.CompanyId = companyId;
                mt.SetModifyState();

                if (!_taxModelUsersInput.Contains(mt))
                    _taxModelUsersInput.Add(mt);

                if (!_gridEditInput.Lines.Contains(mt))
                    _gridEditInput.Lines.Add(mt);

                SetEditFormMode();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Usage lookup for the order series page. ChooseUsageSerie_AfterTryGetRecord applies the
        /// pick to UsageId and UsageName.
        /// </summary>
        private void FormatUsageSerie(string companyDb)
        {
            var query = new TableQuery(new Usage(companyDb));

            var chooseFromList = new ChooseFromListHelper(
                this.viewDocNumberSerie.Columns[OrderDocumentNumberSerie.FieldsName.UsageId],
                this.viewDocNumberSerie.Columns[OrderDocumentNumberSerie.FieldsName.UsageName],
                query,
                Usage.FieldsName.ID,
                Usage.FieldsName.Usage,
                LanguageExtension.i18n("Utilizações"));

            chooseFromList.VisbleColumns.Add(Usage.FieldsName.ID);
            chooseFromList.VisbleColumns.Add(Usage.FieldsName.Usage);

            chooseFromList.AfterTryGetRecord += ChooseUsageSerie_AfterTryGetRecord;
        }

        /// <summary>
        /// Writes the usage into UsageId and UsageName of the selected series row and keeps the row
        /// in _docNumberSeries and the series grid lines.
        /// </summary>
        private void ChooseUsageSerie_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var mt = this.viewDocNumberSerie.GetSelected<OrderDocumentNumberSerie>();
                int companyId = GetSelectedCompanyID();

                if (mt is null)
                    return;

                mt.UsageId = e.Record[Usage.FieldsName.ID].To<int>();
                mt.UsageName = e.Record[Usage.FieldsName.Usage].To<string>();
                mt.CompanyId = companyId;
                mt.SetModifyState();

                if (!_docNumberSeries.Contains(mt))
                    _docNumberSeries.Add(mt);

                if (!_gridEditSerie.Lines.Contains(mt))
                    _gridEditSerie.Lines.Add(mt);

                SetEditFormMode();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Reads DocumentNumberSerie without adding a BPLId column to the adapter. The before-open
        /// handler instead creates a standalone field named BPLId.
        /// </summary>
        private void FormatDocumentNumberSerie(string companyDb)
        {
            var notaFiscalSeq = new DocumentNumberSerie(companyDb);
            var tbQry = new TableQuery(notaFiscalSeq);

            var chooseFromList = new ChooseFromListHelper(
                this.viewDocNumberSerie.Columns[OrderDocumentNumberSerie.FieldsName.Series],
                this.viewDocNumberSerie.Columns[OrderDocumentNumberSerie.FieldsName.SeriesName],
                tbQry,
                DocumentNumberSerie.FieldsName.Series,
                DocumentNumberSerie.FieldsName.SeriesName,
                LanguageExtension.i18n("Sequências"));

            chooseFromList.VisbleColumns.Add(DocumentNumberSerie.FieldsName.Series);
            chooseFromList.VisbleColumns.Add(DocumentNumberSerie.FieldsName.SeriesName);

            chooseFromList.BeforeTryGetRecord += (sender, e) =>
            {
                try
                {
                    int companyId = GetSelectedCompanyID();
                    var company = DBContractOne.GetByKey<CompanySource>(companyId, LanguageExtension.i18n("Empresa"));
                    Setting.ValidMultiBranch(company);

                    // Builds a new query on every opening and assigns it to the helper, instead of
                    // clearing a shared one. It accepts three cases: BPLId equal to the company's
                    // BusinessPlaceId, equal to 0, or null. Example: with BusinessPlaceId 3,
                    // series with BPLId 3, 0 or no value are listed and one with 5 is not.
                    var tbQryLoc = new TableQuery(notaFiscalSeq);
                    var tbFld = new TableAdapterField("BPLId", null, DbType.Int32);
                    tbQryLoc.Where.Add(new QueryParam(tbFld, company.BusinessPlaceId));
                    tbQryLoc.Where.Add(new QueryParam(tbFld, eCondition.Equal, 0) { Relationship = eRelationship.Or });
                    tbQryLoc.Where.Add(new QueryParam(tbFld, eCondition.IsNull) { Relationship = eRelationship.Or });
                    (sender as ChooseFromListHelper).Query = tbQryLoc;
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    ShowMessageError(ex);
                }
            };

            chooseFromList.AfterTryGetRecord += ChooseSeqSerie_AfterTryGetRecord;
        }

        /// <summary>
        /// Writes the picked series number, as short, and its name into Series and SeriesName of
        /// the selected order series row. It then makes the same list and mode updates as the other
        /// pick handlers.
        /// </summary>
        private void ChooseSeqSerie_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var mt = this.viewDocNumberSerie.GetSelected<OrderDocumentNumberSerie>();
                int companyId = GetSelectedCompanyID();

                if (mt is null)
                    return;

                mt.Series = e.Record[DocumentNumberSerie.FieldsName.Series].To<short>();
                mt.SeriesName = e.Record[DocumentNumberSerie.FieldsName.SeriesName].To<string>();
                mt.CompanyId = companyId;
                mt.SetModifyState();

                if (!_docNumberSeries.Contains(mt))
                    _docNumberSeries.Add(mt);

                if (!_gridEditSerie.Lines.Contains(mt))
                    _gridEditSerie.Lines.Add(mt);

                SetEditFormMode();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// For each grid: a cell edit marks the row modified, and any list change switches to
        /// update mode. An added row is stamped with the company and joins the master list; a
        /// removed row is either dropped or marked deleted. This must run after FormatGrids, which
        /// creates the _gridEdit* wrappers.
        /// </summary>
        private void SetEvents()
        {
            this.viewModelInvoiceOutput.CellValueChanged += ViewModelInvoiceOutput_CellValueChanged;
            this._gridEditOutput.OnChangeList += (s, e) => SetEditFormMode();
            this._gridEditOutput.OnAddList += _gridEditOutput_OnAddList;
            this._gridEditOutput.OnRemoveList += _gridEditOutput_OnRemoveList;

            this.viewModelInvoiceInput.CellValueChanged += ViewModelInvoiceInput_CellValueChanged;
            this._gridEditInput.OnChangeList += (s, e) => SetEditFormMode();
            this._gridEditInput.OnAddList += _gridEditInput_OnAddList;
            this._gridEditInput.OnRemoveList += _gridEditInput_OnRemoveList;

            this.viewDocNumberSerie.CellValueChanged += ViewDocNumberSerie_CellValueChanged;
            this._gridEditSerie.OnChangeList += (s, e) => SetEditFormMode();
            this._gridEditSerie.OnAddList += _gridEditSerie_OnAddList;
            this._gridEditSerie.OnRemoveList += _gridEditSerie_OnRemoveList;
        }
        
        /// <summary>
        /// Marks the view's selected row as modified and enters update mode. With no selection
        /// nothing changes. Errors are only shown, since these event arguments have no cancel flag.
        /// </summary>
        private void ViewModelInvoiceOutput_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var row = this.viewModelInvoiceOutput.GetSelected<TaxModelUser>();

                if (row is null)
                    return;

                row.SetModifyState();
                SetEditFormMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Requires a chosen company: without one, GetSelectedCompanyID throws and the add is
        /// cancelled. A new row gets the company id so FillAll(int) keeps showing it, and it joins
        /// the master list once. An item that is not a TaxModelUser cancels the add.
        /// </summary>
        private void _gridEditOutput_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var companyId = GetSelectedCompanyID();

                if (e.item is not TaxModelUser mt)
                {
                    e.Cancel = true;
                    return;
                }

                mt.CompanyId = companyId;

                if (!_taxModelUserOutput.Contains(mt))
                    _taxModelUserOutput.Add(mt);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A row still in siInserted was never saved, so it is simply dropped from the master list.
        /// Any other row stays and is marked siDeleted. FillAll(int) then hides it, and Save passes
        /// it on with that state because siDeleted is not siNone.
        /// </summary>
        private void _gridEditOutput_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                if (e.item is not TaxModelUser mt)
                {
                    e.Cancel = true;
                    return;
                }

                if (eState.siInserted.Equals(mt.StateRecord))
                    _taxModelUserOutput.Remove(mt);
                else
                    mt.StateRecord = eState.siDeleted;
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }
        
        /// <summary>
        /// Same as the output cell handler, acting on the input view's selected row.
        /// </summary>
        private void ViewModelInvoiceInput_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var row = this.viewModelInvoiceInput.GetSelected<PurchaseTaxModelUser>();

                if (row is null)
                    return;

                row.SetModifyState();
                SetEditFormMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Same rules as _gridEditOutput_OnAddList for PurchaseTaxModelUser rows and
        /// _taxModelUsersInput.
        /// </summary>
        private void _gridEditInput_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var companyId = GetSelectedCompanyID();

                if (e.item is not PurchaseTaxModelUser mt)
                {
                    e.Cancel = true;
                    return;
                }

                mt.CompanyId = companyId;

                if (!_taxModelUsersInput.Contains(mt))
                    _taxModelUsersInput.Add(mt);

            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Same drop-or-mark rule as the output remove handler, applied to _taxModelUsersInput.
        /// </summary>
        private void _gridEditInput_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                if (e.item is not PurchaseTaxModelUser mt)
                {
                    e.Cancel = true;
                    return;
                }

                if (eState.siInserted.Equals(mt.StateRecord))
                    _taxModelUsersInput.Remove(mt);
                else
                    mt.StateRecord = eState.siDeleted;
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }


        
        /// <summary>
        /// Same as the output cell handler, acting on the selected order series row.
        /// </summary>
        private void ViewDocNumberSerie_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var row = this.viewDocNumberSerie.GetSelected<OrderDocumentNumberSerie>();

                if (row is null)
                    return;

                row.SetModifyState();
                SetEditFormMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Same rules as the other add handlers for OrderDocumentNumberSerie rows and
        /// _docNumberSeries.
        /// </summary>
        private void _gridEditSerie_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var companyId = GetSelectedCompanyID();

                if (e.item is not OrderDocumentNumberSerie mt)
                {
                    e.Cancel = true;
                    return;
                }

                mt.CompanyId = companyId;

                if (!_docNumberSeries.Contains(mt))
                    _docNumberSeries.Add(mt);

            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Same drop-or-mark rule, applied to _docNumberSeries.
        /// </summary>
        private void _gridEditSerie_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                if (e.item is not OrderDocumentNumberSerie mt)
                {
                    e.Cancel = true;
                    return;
                }

                if (eState.siInserted.Equals(mt.StateRecord))
                    _docNumberSeries.Remove(mt);
                else
                    mt.StateRecord = eState.siDeleted;
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the copy form for the selected output row without blocking this form. It refuses
        /// while FormHelper reports add or update mode, so pending edits must be saved first. When
        /// the copy form closes with OK, the output master list is cleared so FillAll() reloads it
        /// from the database with descriptions.
        /// </summary>
        private void btnCopyToOutput_Click(object sender, EventArgs e)
        {
            try
            {
                var mt = this.viewModelInvoiceOutput.GetSelected<TaxModelUser>();

                if (mt is null)
                    return;

                if (FormHelper.IsFormAddOrUpdate(this))
                    throw new Exception(LanguageExtension.i18n("Por favor, atualize a tela antes de continuar com o processo"));

                var frComapyCopy = new SettingModelUserCopyForm(mt);
                frComapyCopy.Show();

                frComapyCopy.FormClosed += (s, args) =>
                {
                    try
                    {
                        var frm = (SettingModelUserCopyForm)s;

                        // The IsDisposed check covers this form being closed before the copy form
                        // closes.
                        if (!DialogResult.OK.Equals(frm.DialogResult) || IsDisposed)
                            return;

                        _taxModelUserOutput.Clear();
                        FillAll();

                    }
                    catch (Exception ex)
                    {
                        ShowMessageError(ex);
                    }
                };
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Input counterpart of btnCopyToOutput_Click. After an OK close it clears
        /// _taxModelUsersInput so FillAll() reloads the input rows from the database.
        /// </summary>
        private void btnCopyToInput_Click(object sender, EventArgs e)
        {
            try
            {
                var mt = this.viewModelInvoiceInput.GetSelected<PurchaseTaxModelUser>();

                if (mt is null)
                    return;

                if (FormHelper.IsFormAddOrUpdate(this))
                    throw new Exception(LanguageExtension.i18n("Por favor, atualize a tela antes de continuar com o processo"));

                var frComapyCopy = new PurchaseTaxModelUserCopyForm(mt);
                frComapyCopy.Show();

                frComapyCopy.FormClosed += (s, args) =>
                {
                    try
                    {
                        var frm = (PurchaseTaxModelUserCopyForm)s;

                        if (!DialogResult.OK.Equals(frm.DialogResult) || IsDisposed)
                            return;

                        _taxModelUsersInput.Clear();
                        FillAll();

                    }
                    catch (Exception ex)
                    {
                        ShowMessageError(ex);
                    }
                };
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Reloads only the master lists that are empty, so a caller forces a reload by clearing a
        /// list first, as Save and the copy handlers do. Each output row fills its own
        /// descriptions. For each input row the purchase service's FillDescriptions is called with
        /// the company database. Series rows get no description step. Errors are shown, not thrown.
        /// </summary>
        private void FillAll()
        {
            try
            {
                string companyDb = Program.GetCompanyDb();

                if (_taxModelUserOutput.IsEmpty())
                {
                    _taxModelUserOutput = DBContractOne.GetAll<TaxModelUser>();
                    _taxModelUserOutput.ForEach(c => c.FillDescriptions(companyDb));
                }

                if (_taxModelUsersInput.IsEmpty())
                {
                    _taxModelUsersInput = DBContractOne.GetAll<PurchaseTaxModelUser>();
                    _taxModelUsersInput.ForEach(c => _purchaseTaxModelUserService.FillDescriptions(companyDb));
                }

                if (_docNumberSeries.IsEmpty())
                {
                    _docNumberSeries = DBContractOne.GetAll<OrderDocumentNumberSerie>();
                }

                // Shows the rows of the company in the box, or of company 0 when none is chosen.
                FillAll(GetSelectedCompanyID(false));
            }
            catch (Exception e)
            {
                ShowMessageError(e);
            }
        }

        /// <summary>
        /// Gives each grid a new list filtered to the company and without siDeleted rows. The
        /// entries are the master-list rows themselves, so edits in a grid change those rows
        /// directly. Example: with companyId 2 and master rows for companies 1 and 2, a grid shows
        /// only the company 2 rows not marked deleted.
        /// </summary>
        private void FillAll(int companyId)
        {
            this._gridEditOutput.Lines.Clear();
            this._gridEditOutput.Lines = _taxModelUserOutput.Where(c => c.CompanyId == companyId && c.StateRecord != eState.siDeleted).ToList();
            this._gridEditOutput.FillAll();
            this.viewModelInvoiceOutput.BestFitColumns();

            this._gridEditInput.Lines.Clear();
            this._gridEditInput.Lines = _taxModelUsersInput.Where(c => c.CompanyId == companyId && c.StateRecord != eState.siDeleted).ToList();
            this._gridEditInput.FillAll();
            this.viewModelInvoiceInput.BestFitColumns();

            this._gridEditSerie.Lines.Clear();
            this._gridEditSerie.Lines = _docNumberSeries.Where(c => c.CompanyId == companyId && c.StateRecord != eState.siDeleted).ToList();
            this._gridEditSerie.FillAll();
            this.viewDocNumberSerie.BestFitColumns();
        }

        /// <summary>
        /// In ffFind nothing is pending, so OK closes with DialogResult.OK. Otherwise, after a Yes
        /// answer, each master list sends every row whose state is not siNone, for all companies
        /// and not only the one shown. Output and input rows go to SaveLines; series rows go to the
        /// series service.
        /// </summary>
        private void Save()
        {
            if (this._formMode == BoFormMode.ffFind)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            var msg = this.MessageBox(LanguageExtension.i18n("Deseja salvar as alterações?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (msg != DialogResult.Yes)
                return;


            var data1 = _taxModelUserOutput.Where(c => !eState.siNone.Equals(c.StateRecord)).ToList();

            if (data1.Any())
            {
                DBContractOne.SaveLines(data1);
            }

            var data2 = _taxModelUsersInput.Where(c => !eState.siNone.Equals(c.StateRecord)).ToList();

            if (data2.Any())
            {
                DBContractOne.SaveLines(data2);
            }

            var data3 = _docNumberSeries.Where(c => !eState.siNone.Equals(c.StateRecord)).ToList();

            if (data3.Any())
            {
                _orderDocumentNumberSerieService.Save(data3);
            }

            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));

            // After a successful save, all three lists are cleared so FillAll() reloads them from
            // the database, and the form returns to ffFind. If a save throws, cmdOk_Click shows
            // the error and the lists and mode stay as they were.
            this._taxModelUserOutput.Clear();
            this._taxModelUsersInput.Clear();
            this._docNumberSeries.Clear();
            FillAll();

            _formMode = BoFormMode.ffFind;
            base.UpdateFormMode(cmdOk, _formMode);
            SetTextButtonTranslation(cmdOk, _formMode);
        }

        /// <summary>
        /// Any exception from Save, including the database calls, ends here and is shown to the
        /// user.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Every edit path calls this. It only ever sets ffUpdate; only Save returns the form to
        /// ffFind.
        /// </summary>
        private void SetEditFormMode()
        {
            _formMode = BoFormMode.ffUpdate;
            base.UpdateFormMode(cmdOk, _formMode);
            SetTextButtonTranslation(cmdOk, _formMode);
        }

        /// <summary>
        /// Localizes the form, the label, the buttons, the grid group panels and the grid popup
        /// menus. The tab page captions are translated here directly through i18n, replacing the
        /// designer text.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();

            this.lblCompanySource.SetText();
            this.cmdOk.SetText();

            this.pageModelUserOutput.Text = LanguageExtension.i18n("Modelo por Utilização Saída");
            this.pageModelUserInput.Text = LanguageExtension.i18n("Modelo por Utilização Entrada");
            this.pageOrderDocNumberSerie.Text = LanguageExtension.i18n("Número de Série para Pedido de Venda");

            this.btnCopyToOutput.SetText();
            this.btnCopyToInput.SetText();

            this.viewModelInvoiceOutput.SetGroupPanelText();
            this.viewModelInvoiceInput.SetGroupPanelText();
            this.viewDocNumberSerie.SetGroupPanelText();

            this.viewModelInvoiceOutput.LocalizePopUpMenu();
            this.viewModelInvoiceInput.LocalizePopUpMenu();
            this.viewDocNumberSerie.LocalizePopUpMenu();
        }

        /// <summary>
        /// ffFind shows the OK caption, and ffUpdate and ffAdd share the update caption. Any other
        /// mode leaves the button text unchanged.
        /// </summary>
        public void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoAutoFormMode)
        {

            switch (pBoAutoFormMode)
            {
                case BoFormMode.ffFind:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.ffUpdate:
                case BoFormMode.ffAdd:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Disposes the designer components only when called from Dispose rather than a finalizer,
        /// then lets the base form release the rest.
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
        /// Designer layout: a company panel at the top, then three tab pages, each with a grid. The
        /// two model pages also have a bottom panel with a copy button. A bottom panel holds cmdOk.
        /// Only the copy buttons and cmdOk get click handlers here; grid and lookup events are
        /// attached in code.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCompany = new System.Windows.Forms.Panel();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.lblCompanySource = new Obberel.UI.StaticText();
            this.tabMarketingDocNumeration = new Obberel.UI.TabControl();
            this.pageModelUserOutput = new DevExpress.XtraTab.XtraTabPage();
            this.grdModelInvoiceOutput = new Obberel.UI.DataGrid();
            this.viewModelInvoiceOutput = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlActionsOutput = new System.Windows.Forms.Panel();
            this.btnCopyToOutput = new Obberel.UI.Button();
            this.pageModelUserInput = new DevExpress.XtraTab.XtraTabPage();
            this.grdModelInvoiceInput = new Obberel.UI.DataGrid();
            this.viewModelInvoiceInput = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlActionsInput = new System.Windows.Forms.Panel();
            this.btnCopyToInput = new Obberel.UI.Button();
            this.pageOrderDocNumberSerie = new DevExpress.XtraTab.XtraTabPage();
            this.grdDocNumberSerie = new Obberel.UI.DataGrid();
            this.viewDocNumberSerie = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.cmdOk = new Obberel.UI.Button();
            this.panelCompany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMarketingDocNumeration)).BeginInit();
            this.tabMarketingDocNumeration.SuspendLayout();
            this.pageModelUserOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdModelInvoiceOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelInvoiceOutput)).BeginInit();
            this.pnlActionsOutput.SuspendLayout();
            this.pageModelUserInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdModelInvoiceInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelInvoiceInput)).BeginInit();
            this.pnlActionsInput.SuspendLayout();
            this.pageOrderDocNumberSerie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDocNumberSerie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDocNumberSerie)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCompany
            // 
            this.panelCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCompany.Controls.Add(this.txtCompanyName);
            this.panelCompany.Controls.Add(this.txtCompanyId);
            this.panelCompany.Controls.Add(this.lblCompanySource);
            this.panelCompany.Location = new System.Drawing.Point(4, 4);
            this.panelCompany.Margin = new System.Windows.Forms.Padding(4);
            this.panelCompany.Name = "panelCompany";
            this.panelCompany.Size = new System.Drawing.Size(650, 42);
            this.panelCompany.TabIndex = 0;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Location = new System.Drawing.Point(165, 11);
            this.txtCompanyName.Margin = new System.Windows.Forms.Padding(4);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AutoHeight = false;
            this.txtCompanyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Size = new System.Drawing.Size(320, 17);
            this.txtCompanyName.TabIndex = 2;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Location = new System.Drawing.Point(70, 11);
            this.txtCompanyId.Margin = new System.Windows.Forms.Padding(4);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(91, 17);
            this.txtCompanyId.TabIndex = 1;
            // 
            // lblCompanySource
            // 
            this.lblCompanySource.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanySource.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCompanySource.LinkedTo = this.txtCompanyId;
            this.lblCompanySource.Location = new System.Drawing.Point(5, 11);
            this.lblCompanySource.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCompanySource.Name = "lblCompanySource";
            this.lblCompanySource.Size = new System.Drawing.Size(65, 17);
            this.lblCompanySource.TabIndex = 0;
            this.lblCompanySource.Text = "Empresa";
            // 
            // tabMarketingDocNumeration
            // 
            this.tabMarketingDocNumeration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMarketingDocNumeration.Location = new System.Drawing.Point(4, 50);
            this.tabMarketingDocNumeration.Name = "tabMarketingDocNumeration";
            this.tabMarketingDocNumeration.SelectedTabPage = this.pageModelUserOutput;
            this.tabMarketingDocNumeration.Size = new System.Drawing.Size(650, 360);
            this.tabMarketingDocNumeration.TabIndex = 1;
            this.tabMarketingDocNumeration.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageModelUserOutput,
            this.pageModelUserInput,
            this.pageOrderDocNumberSerie});
            // 
            // pageModelUserOutput
            // 
            this.pageModelUserOutput.Controls.Add(this.grdModelInvoiceOutput);
            this.pageModelUserOutput.Controls.Add(this.pnlActionsOutput);
            this.pageModelUserOutput.Name = "pageModelUserOutput";
            this.pageModelUserOutput.Size = new System.Drawing.Size(648, 335);
            this.pageModelUserOutput.Text = "Modelo por Utilização Saída";
            // 
            // grdModelInvoiceOutput
            // 
            this.grdModelInvoiceOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdModelInvoiceOutput.DontSavePosition = false;
            this.grdModelInvoiceOutput.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdModelInvoiceOutput.Location = new System.Drawing.Point(0, 0);
            this.grdModelInvoiceOutput.MainView = this.viewModelInvoiceOutput;
            this.grdModelInvoiceOutput.Name = "grdModelInvoiceOutput";
            this.grdModelInvoiceOutput.Size = new System.Drawing.Size(648, 297);
            this.grdModelInvoiceOutput.TabIndex = 0;
            this.grdModelInvoiceOutput.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewModelInvoiceOutput});
            // 
            // viewModelInvoiceOutput
            // 
            this.viewModelInvoiceOutput.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewModelInvoiceOutput.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoiceOutput.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewModelInvoiceOutput.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoiceOutput.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewModelInvoiceOutput.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoiceOutput.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewModelInvoiceOutput.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoiceOutput.GridControl = this.grdModelInvoiceOutput;
            this.viewModelInvoiceOutput.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewModelInvoiceOutput.Name = "viewModelInvoiceOutput";
            this.viewModelInvoiceOutput.OptionsCustomization.AllowGroup = false;
            this.viewModelInvoiceOutput.OptionsDetail.EnableMasterViewMode = false;
            this.viewModelInvoiceOutput.OptionsSelection.MultiSelect = true;
            this.viewModelInvoiceOutput.OptionsView.ColumnAutoWidth = false;
            this.viewModelInvoiceOutput.OptionsView.ShowGroupPanel = false;
            // 
            // pnlActionsOutput
            // 
            this.pnlActionsOutput.Controls.Add(this.btnCopyToOutput);
            this.pnlActionsOutput.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionsOutput.Location = new System.Drawing.Point(0, 297);
            this.pnlActionsOutput.Name = "pnlActionsOutput";
            this.pnlActionsOutput.Size = new System.Drawing.Size(648, 38);
            this.pnlActionsOutput.TabIndex = 1;
            // 
            // btnCopyToOutput
            // 
            this.btnCopyToOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyToOutput.Location = new System.Drawing.Point(552, 5);
            this.btnCopyToOutput.Name = "btnCopyToOutput";
            this.btnCopyToOutput.Size = new System.Drawing.Size(88, 28);
            this.btnCopyToOutput.TabIndex = 0;
            this.btnCopyToOutput.Text = "Copiar Para";
            this.btnCopyToOutput.Click += new System.EventHandler(this.btnCopyToOutput_Click);
            // 
            // pageModelUserInput
            // 
            this.pageModelUserInput.Controls.Add(this.grdModelInvoiceInput);
            this.pageModelUserInput.Controls.Add(this.pnlActionsInput);
            this.pageModelUserInput.Name = "pageModelUserInput";
            this.pageModelUserInput.Size = new System.Drawing.Size(648, 335);
            this.pageModelUserInput.Text = "Modelo por Utilização Entrada";
            // 
            // grdModelInvoiceInput
            // 
            this.grdModelInvoiceInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdModelInvoiceInput.DontSavePosition = false;
            this.grdModelInvoiceInput.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdModelInvoiceInput.Location = new System.Drawing.Point(0, 0);
            this.grdModelInvoiceInput.MainView = this.viewModelInvoiceInput;
            this.grdModelInvoiceInput.Name = "grdModelInvoiceInput";
            this.grdModelInvoiceInput.Size = new System.Drawing.Size(648, 297);
            this.grdModelInvoiceInput.TabIndex = 0;
            this.grdModelInvoiceInput.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewModelInvoiceInput});
            // 
            // viewModelInvoiceInput
            // 
            this.viewModelInvoiceInput.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewModelInvoiceInput.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoiceInput.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewModelInvoiceInput.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoiceInput.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewModelInvoiceInput.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoiceInput.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewModelInvoiceInput.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewModelInvoiceInput.GridControl = this.grdModelInvoiceInput;
            this.viewModelInvoiceInput.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewModelInvoiceInput.Name = "viewModelInvoiceInput";
            this.viewModelInvoiceInput.OptionsCustomization.AllowGroup = false;
            this.viewModelInvoiceInput.OptionsDetail.EnableMasterViewMode = false;
            this.viewModelInvoiceInput.OptionsSelection.MultiSelect = true;
            this.viewModelInvoiceInput.OptionsView.ColumnAutoWidth = false;
            this.viewModelInvoiceInput.OptionsView.ShowGroupPanel = false;
            // 
            // pnlActionsInput
            // 
            this.pnlActionsInput.Controls.Add(this.btnCopyToInput);
            this.pnlActionsInput.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionsInput.Location = new System.Drawing.Point(0, 297);
            this.pnlActionsInput.Name = "pnlActionsInput";
            this.pnlActionsInput.Size = new System.Drawing.Size(648, 38);
            this.pnlActionsInput.TabIndex = 1;
            // 
            // btnCopyToInput
            // 
            this.btnCopyToInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyToInput.Location = new System.Drawing.Point(552, 5);
            this.btnCopyToInput.Name = "btnCopyToInput";
            this.btnCopyToInput.Size = new System.Drawing.Size(88, 28);
            this.btnCopyToInput.TabIndex = 0;
            this.btnCopyToInput.Text = "Copiar Para";
            this.btnCopyToInput.Click += new System.EventHandler(this.btnCopyToInput_Click);
            // 
            // pageOrderDocNumberSerie
            // 
            this.pageOrderDocNumberSerie.Controls.Add(this.grdDocNumberSerie);
            this.pageOrderDocNumberSerie.Name = "pageOrderDocNumberSerie";
            this.pageOrderDocNumberSerie.Size = new System.Drawing.Size(648, 335);
            this.pageOrderDocNumberSerie.Text = "Número de Série para Pedido de Venda";
            // 
            // grdDocNumberSerie
            // 
            this.grdDocNumberSerie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDocNumberSerie.DontSavePosition = false;
            this.grdDocNumberSerie.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdDocNumberSerie.Location = new System.Drawing.Point(0, 0);
            this.grdDocNumberSerie.MainView = this.viewDocNumberSerie;
            this.grdDocNumberSerie.Name = "grdDocNumberSerie";
            this.grdDocNumberSerie.Size = new System.Drawing.Size(648, 335);
            this.grdDocNumberSerie.TabIndex = 0;
            this.grdDocNumberSerie.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDocNumberSerie});
            // 
            // viewDocNumberSerie
            // 
            this.viewDocNumberSerie.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDocNumberSerie.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewDocNumberSerie.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDocNumberSerie.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDocNumberSerie.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDocNumberSerie.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewDocNumberSerie.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDocNumberSerie.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDocNumberSerie.GridControl = this.grdDocNumberSerie;
            this.viewDocNumberSerie.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewDocNumberSerie.Name = "viewDocNumberSerie";
            this.viewDocNumberSerie.OptionsCustomization.AllowGroup = false;
            this.viewDocNumberSerie.OptionsDetail.EnableMasterViewMode = false;
            this.viewDocNumberSerie.OptionsSelection.MultiSelect = true;
            this.viewDocNumberSerie.OptionsView.ColumnAutoWidth = false;
            this.viewDocNumberSerie.OptionsView.ShowGroupPanel = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottom.Controls.Add(this.cmdOk);
            this.panelBottom.Location = new System.Drawing.Point(4, 414);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(650, 42);
            this.panelBottom.TabIndex = 2;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 6);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(88, 30);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // MarketingDocumentNumerationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 460);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.tabMarketingDocNumeration);
            this.Controls.Add(this.panelCompany);
            this.MinimumSize = new System.Drawing.Size(550, 400);
            this.Name = "MarketingDocumentNumerationForm";
            this.Text = "Numeração Doc. Marketing";
            this.panelCompany.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMarketingDocNumeration)).EndInit();
            this.tabMarketingDocNumeration.ResumeLayout(false);
            this.pageModelUserOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdModelInvoiceOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelInvoiceOutput)).EndInit();
            this.pnlActionsOutput.ResumeLayout(false);
            this.pageModelUserInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdModelInvoiceInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModelInvoiceInput)).EndInit();
            this.pnlActionsInput.ResumeLayout(false);
            this.pageOrderDocNumberSerie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDocNumberSerie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDocNumberSerie)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and the check in Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelCompany;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.StaticText lblCompanySource;
        private Obberel.UI.TabControl tabMarketingDocNumeration;
        private DevExpress.XtraTab.XtraTabPage pageModelUserOutput;
        private DevExpress.XtraTab.XtraTabPage pageModelUserInput;
        private DevExpress.XtraTab.XtraTabPage pageOrderDocNumberSerie;
        private Obberel.UI.DataGrid grdModelInvoiceOutput;
        private DevExpress.XtraGrid.Views.Grid.GridView viewModelInvoiceOutput;
        private System.Windows.Forms.Panel pnlActionsOutput;
        private Obberel.UI.Button btnCopyToOutput;
        private Obberel.UI.DataGrid grdModelInvoiceInput;
        private DevExpress.XtraGrid.Views.Grid.GridView viewModelInvoiceInput;
        private System.Windows.Forms.Panel pnlActionsInput;
        private Obberel.UI.Button btnCopyToInput;
        private Obberel.UI.DataGrid grdDocNumberSerie;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDocNumberSerie;
        private System.Windows.Forms.Panel panelBottom;
        private Obberel.UI.Button cmdOk;

    }
}
