/*
 * Runs the dialog that creates, edits or shows a disagreement (distrato) for a contract. The
 * constructor checks permission, resolves services, builds or takes a DisagreementContract, picks
 * the form mode and calls InitializeForm, which sets up the grids, lookups and combos before
 * loading data. Header fields move between controls and the entity through the _bind dictionary:
 * FillControls copies them in on load and FillClass copies them back before saving. The line grid,
 * the document grid and the attachment grid are bound straight to the entity's Lines, Documents
 * and the focused document's Attachments lists. Edits mark rows as modified or deleted and switch
 * the OK button to Update, and comdOk_Click saves through the service inside a transaction.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Contracts.Disagreement.Events;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.FileHelpers;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.DependencyInjection;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.Framework;
using ContractOne.Common.Extentions;
using Obberel.UI;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public partial class DisagreementContractForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Resolved once in the constructor; comdOk_Click saves through AddDisagreementContract or
        /// UpdateDisagreementContract, and the constructor calls ValidClassificationUser before
        /// building anything.
        /// </summary>
        private readonly IDisagreementContractService _disagreementContractService;
        private readonly IDefaultReasonService _defaultReasonService;
        private readonly IFileHelper _fileHelper;
        private readonly ContractOne.UI.Helpers.LinkedButtonHelper _lnkButtonHelper;
        /// <summary>
        /// Maps entity field names to the header controls. SetBinds fills it, FillControls reads
        /// the entity into the controls and FillClass writes the controls back to the entity.
        /// </summary>
        private readonly Dictionary<string, Control> _bind = new Dictionary<string, Control>();
        /// <summary>
        /// Not readonly because chooseContract_AfterTryGetRecord replaces it with the contract
        /// loaded from a lookup record.
        /// </summary>
        private Contract _contract;
        private readonly DisagreementContract _disagreementContract;
        /// <summary>
        /// Set only by SetFormMode and passed into InitializeForm; comdOk_Click decides what to do
        /// from the base FormMode, which the UpdateFormMode calls change.
        /// </summary>
        private BoFormMode _formMode;
        /// <summary>
        /// Null until the first OnStartFillLines event creates it; OnEndFillLines closes it.
        /// </summary>
        private DisagreementContractProgressForm progressBar;

        /// <summary>
        /// Any disagreement passed in is used as is; without one, a new entity is created and
        /// filled from the contract.
        /// </summary>
        public DisagreementContractForm(Contract contract, BoFormMode pMode, DisagreementContract disagreement = null)
        {
            Permission.HasPermission(Security.Disagreement, PermissionType.Update, true);

            // Must run before any statement below that touches a control.
            InitializeComponent();

            // A disagreement created by a contract modification always opens read-only.
            // SetFormMode cannot raise View back to an edit mode, because every path through it
            // keeps View or lowers the mode to View.
            if (disagreement != null
                && disagreement.CreatedByContractModification)
                pMode = BoFormMode.View;

            _disagreementContractService = AppContractOneKernel.Resolve<IDisagreementContractService>(this);
            _defaultReasonService = AppContractOneKernel.Resolve<IDefaultReasonService>(this);
            _fileHelper = AppContractOneKernel.Resolve<IFileHelper>(this);
            _lnkButtonHelper = new ContractOne.UI.Helpers.LinkedButtonHelper();
            _contract = contract;

            // Runs before the entity is created or filled, so an exception thrown here stops
            // construction before any progress window opens.
            _disagreementContractService.ValidClassificationUser(_contract.Id);

            // The progress handlers are attached before FillByContract, so any fill-lines events
            // it raises reach the progress window. An existing disagreement never gets these
            // handlers.
            if (disagreement == null)
            {
                disagreement = DBContractOne.CreateObject<DisagreementContract>();
                _disagreementContract = disagreement;

                SignEventsToDisagreementProgressBar(disagreement);
                disagreement.FillByContract(_contract);
            }

            // Both paths end here. A new entity is assigned at this point too, since a readonly
            // field may be set more than once inside a constructor.
            _disagreementContract = disagreement;
            // Order matters: SetFormMode sets _formMode, which InitializeForm receives, and
            // SetBinds must fill _bind before InitializeForm calls FillControls.
            SetFormMode(pMode);
            SetBinds();
            InitializeForm(_formMode);
        }

        /// <summary>
        /// Add mode keeps Add after ValidContractStatus checks the contract. Any other mode becomes
        /// View when the contract is neither approved nor activated. For example, Update on a
        /// contract that is not approved opens as View.
        /// </summary>
        private void SetFormMode(BoFormMode pMode)
        {
            if (pMode == BoFormMode.Add)
            {
                _disagreementContract.ValidContractStatus(_contract);
                _formMode = pMode;
                return;
            }

            if (!_disagreementContract.IsContractApprovedOrActived(_contract))
            {
                _formMode = BoFormMode.View;
                return;
            }

            _formMode = pMode;
        }

        private void SignEventsToDisagreementProgressBar(DisagreementContract disagreement)
        {
            disagreement.OnFillLines += Disagreement_OnFillLines;
            disagreement.OnStartFillLines += Disagreement_OnStartFillLines;
            disagreement.OnEndFillLines += Disagreement_OnEndFillLines;
        }

        /// <summary>
        /// The null check covers an end event that arrives without a start event, because
        /// progressBar is only created in OnStartFillLines.
        /// </summary>
        private void Disagreement_OnEndFillLines(object sender, FillLinesArgs args)
        {
            try
            {
                if (progressBar == null) return;
                progressBar.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Each fill opens a new modeless progress window owned by this form, so it stays above the
        /// dialog without blocking the thread that raises the events.
        /// </summary>
        private void Disagreement_OnStartFillLines(object sender, FillLinesArgs args)
        {
            try
            {
                progressBar = new DisagreementContractProgressForm();
                progressBar.Show(this);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// This handler expects OnStartFillLines to have set progressBar already. Any exception is
        /// shown as an error message and does not stop the fill.
        /// </summary>
        private void Disagreement_OnFillLines(object sender, FillLinesArgs args)
        {
            try
            {
                progressBar.Message = "Realizando leitura do item [{0}] - [{1}]".i18n(args.Line.ItemCode, args.Line.ItemName);
                // The percent is shown twice: as text (40 becomes "40%") and as the bar position.
                progressBar.Percent = args.Percent.To<string>() + "%";
                progressBar.ProgressBar = args.Percent;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Grids and lookups are set up before FillControls binds data, so the columns exist when
        /// rows arrive. SetFormViewMode runs after FormatLine because it overrides the editability
        /// that FormatLine set.
        /// </summary>
        private void InitializeForm(BoFormMode pMode)
        {
            // This single instance is handed to both FormatDocs and FormatAttach.
            var db = new DBContractOne();
            // Runs first; besides captions it replaces the date editor's mask with the format of
            // the current culture.
            SetAllText();
            UpdateFormMode(comdOk, BoFormMode.Ok);
            SetTextButtonTranslation(comdOk, BoFormMode.Ok);
            FillComboControls();
            FormatLine();
            FormatPartner();
            FormatCompany();
            FormatContract();
            FormatDefaultReason();
            FormatCurrencyLabels();
            FormatDocs(db);
            FormatAttach(db);
            SetFormViewMode();
            // Loads the header, the lines and the documents; binding the documents also loads the
            // attachment grid through DataSourceChanged.
            FillControls();
            SetEditControles(pMode);
            // Subscribed only after FillControls, so that putting the saved type into cboType does
            // not run SetStatusCombo and reset every line's balance and selection.
            cboType.SelectedValueChanged += cboType_SelectedValueChanged;
            _lnkButtonHelper.SetContract(lnkContract, txtContractId);
            _lnkButtonHelper.SetDefaultReason(lnkDefaultReasonId, txtDefaultReasonId);

            // Sets the OK button back to Ok after the loading above, so a freshly opened form
            // closes with OK unless the user edits something.
            UpdateFormMode(comdOk, BoFormMode.Ok);
        }


        /// <summary>
        /// View mode disables the four document and attachment buttons and makes the document
        /// Description and Comments read-only. Any other mode enables them again.
        /// </summary>
        private void SetEditControles(BoFormMode pMode)
        {
            var canEdit = pMode != BoFormMode.View;

            buttonRemoveDoc.Enabled =
                buttonNewDoc.Enabled =
                    buttonNewAttachFile.Enabled =
                        buttonRemoveAttachFile.Enabled = canEdit;


            gridViewDoc.SetEditable(new List<string>
            {
                DisagreementContractDocument.FieldsName.Description,
                DisagreementContractDocument.FieldsName.Comments,
            }, canEdit);
        }

        /// <summary>
        /// Only file name and extension are shown, and both are read-only, so attachment content
        /// changes only through the New and Remove buttons. The db parameter is not read here.
        /// </summary>
        private void FormatAttach(DBContractOne db)
        {
            gridViewAtach.Columns.AddVisible(DisagreementContractDocumentAttach.FieldsName.FileName,
                DisagreementContractDocumentAttach.FieldsDescription.FileName);

            gridViewAtach.Columns.AddVisible(DisagreementContractDocumentAttach.FieldsName.ExtensionFile,
                DisagreementContractDocumentAttach.FieldsDescription.ExtensionFile);

            gridViewAtach.SetEditable(new List<string>
            {
                DisagreementContractDocumentAttach.FieldsName.FileName,
                DisagreementContractDocumentAttach.FieldsName.ExtensionFile
            }, false);

            // The row filter hides attachments marked Deleted; the cell handler marks an
            // attachment modified.
            gridViewAtach.CellValueChanged += GridViewAtach_CellValueChanged;
            gridViewAtach.CustomRowFilter += GridViewAtach_CustomRowFilter;
        }

        /// <summary>
        /// e.ListSourceRow indexes the bound list itself, so the filter reads the entity's state
        /// from the list and hides a row only when it is marked Deleted.
        /// </summary>
        private void GridViewAtach_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            var grid = gridAttach.DataSource as List<DisagreementContractDocumentAttach>;

            if (grid[e.ListSourceRow].StateRecord == eState.Deleted)
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Any cell edit marks the focused attachment as modified; an exception is shown on the
        /// status bar instead of a dialog.
        /// </summary>
        private void GridViewAtach_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var line = gridViewAtach.GetFocusedRow() as DisagreementContractDocumentAttach;
                if (line == null) return;

                line.SetModifyState();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Error, BoStatusBarMessageType.mt_Error);
            }
        }

        /// <summary>
        /// FormatGrid builds the columns from the DisagreementContractDocument definition. Keys,
        /// the archive id and the add date are hidden, and Description and Comments are the only
        /// editable columns.
        /// </summary>
        private void FormatDocs(DBContractOne db)
        {
            gridViewDoc.FormatGrid<DisagreementContractDocument>(db);

            gridViewDoc.SetVisible(new List<string>()
            {
                DisagreementContractDocument.FieldsName.Id,
                DisagreementContractDocument.FieldsName.DisagreementContractId,
                DisagreementContractDocument.FieldsName.ArchiveId,
                DisagreementContractDocument.FieldsName.DateAdd
            }, false);

            gridViewDoc.SetEditable(new List<string>()
            {
                DisagreementContractDocument.FieldsName.Description,
                DisagreementContractDocument.FieldsName.Comments
            }, true);

            // Both DataSourceChanged and FocusedRowChanged reload the attachment grid, so it
            // always shows the attachments of the focused document.
            gridViewDoc.CustomRowFilter += GridViewDoc_CustomRowFilter;
            gridViewDoc.CellValueChanged += GridViewDoc_CellValueChanged;
            gridViewDoc.FocusedRowChanged += GridViewDoc_FocusedRowChanged;
            gridViewDoc.DataSourceChanged += GridViewDoc_DataSourceChanged;
        }

        private void GridViewDoc_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                FillAttachments();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Error, BoStatusBarMessageType.mt_Error);
            }
        }

        private void GridViewDoc_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillAttachments();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Error, BoStatusBarMessageType.mt_Error);
            }
        }

        /// <summary>
        /// With no focused document, for example when the document list is empty, the attachment
        /// grid is cleared. Otherwise it is bound to that document's Attachments list, and
        /// RefreshData applies the Deleted filter again.
        /// </summary>
        private void FillAttachments()
        {
            var doc = gridViewDoc.GetFocusedRow() as DisagreementContractDocument;

            if (doc == null)
            {
                gridAttach.DataSource = null;
                return;
            }
            gridAttach.DataSource = doc.Attachments;   
            gridViewAtach.RefreshData();
        }

        /// <summary>
        /// Marks the focused document modified. Unlike the attachment and line handlers, it does
        /// not change the OK button.
        /// </summary>
        private void GridViewDoc_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {

            try
            {
                var line = gridViewDoc.GetFocusedRow() as DisagreementContractDocument;
                if (line == null) return;

                line.SetModifyState();

            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Error, BoStatusBarMessageType.mt_Error);
            }
        }

        /// <summary>
        /// Same Deleted filter as the attachment grid, applied to the document list.
        /// </summary>
        private void GridViewDoc_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            var grid = gridDoc.DataSource as List<DisagreementContractDocument>;

            if (grid[e.ListSourceRow].StateRecord == eState.Deleted)
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// A disagreement pending correction that is already partial can only stay partial, so the
        /// type combo offers just Partial. Otherwise every type except None is offered, keyed by
        /// its integer value.
        /// </summary>
        private void FillComboControls()
        {
            var db = new DBContractOne();

            var type = new Dictionary<object, string>();

            if (_disagreementContract.IsPendingCorrection() && _disagreementContract.IsPartial())
                type = DBContractOne.GetAll<DisagreementContractType>()
                    .Where(c => c.ID == DisagreementContractTypeEnum.Partial)
                    .ToDictionary(d => (object)d.ID.To<int>(), c => c.Description);
            else
                type = DBContractOne.GetAll<DisagreementContractType>()
                    .Where(c => c.ID != DisagreementContractTypeEnum.None).ToDictionary(d => (object)d.ID.To<int>(),
                        c => c.Description);


            // Partial's integer value is passed as the default for the combo.
            cboType.FillValuesBy(type, DisagreementContractTypeEnum.Partial.To<int>());

            // Status options come from the ContractStatus domain table, as ID and description; the
            // designer leaves cboStatus disabled.
            cboStatus.FillValuesBy<ContractStatus>(db, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID,
                TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);
        }

        /// <summary>
        /// Builds the line grid: a Sel check column plus eleven line fields, with BillingType shown
        /// through its domain description. ItemCode and NInstallments are read-only but carry
        /// linked buttons, and the three disagreement balances use six decimals.
        /// </summary>
        private void FormatLine()
        {
            var db = new DBContractOne();
            var formatGridObjectBillingType = GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.Billings.BillingType>(db, ContractLineAbstract.FieldsName.BillingType, TableAdapterDomain<ContractOne.DI.Contracts.Billings.BillingTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractOne.DI.Contracts.Billings.BillingTypeEnum>.FieldsName.Description);
            viewNewItemDissCont.SetSelectColumn("Sel", "Sel");

            // This line instance is only used to reach its column definitions for the field
            // collection.
            var db1 = new DisagreementContractLine();
            var fields = new TableAdapterFieldCollection()
                            {
                                db1.Collumns[ContractLineAbstract.FieldsName.Id],
                                db1.Collumns[ContractLineAbstract.FieldsName.ItemCode],
                                db1.Collumns[ContractLineAbstract.FieldsName.ItemName],
                                db1.Collumns[ContractLineAbstract.FieldsName.BillingType],
                                db1.Collumns[ContractLineAbstract.FieldsName.PriceUnit],
                                db1.Collumns[ContractLineAbstract.FieldsName.QuantityBalance],
                                db1.Collumns[ContractLineAbstract.FieldsName.LineTotalBalance],
                                db1.Collumns[DisagreementContractLine.FieldsName.NInstallments],
                                db1.Collumns[DisagreementContractLine.FieldsName.BalanceDisContQuantity],
                                db1.Collumns[DisagreementContractLine.FieldsName.BalanceDisCont],
                                db1.Collumns[DisagreementContractLine.FieldsName.BalanceDisContTotal]
                                };

            viewNewItemDissCont.FormatGrid(fields, formatGridObjectBillingType);
            viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
            viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.NInstallments].OptionsColumn.ReadOnly = true;

            // The NInstallments button opens the installments form through
            // lnkNInstallments_OnClick; the ItemCode button links to the item record.
            viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.NInstallments].SetLinkedButton(lnkNInstallments_OnClick);
            viewNewItemDissCont.Columns[ContractLineAbstract.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.Item);

            viewNewItemDissCont.FormatNumericColumn("n6", DisagreementContractLine.FieldsName.BalanceDisContQuantity);
            viewNewItemDissCont.FormatNumericColumn("n6", DisagreementContractLine.FieldsName.BalanceDisCont);
            viewNewItemDissCont.FormatNumericColumn("n6", DisagreementContractLine.FieldsName.BalanceDisContTotal);

            viewNewItemDissCont.CellValueChanged += viewNewItemDissCont_CellValueChanged;
            viewNewItemDissCont.CellValueChanging += viewNewItemDissCont_CellValueChanging;
            viewNewItemDissCont.ShowingEditor += ViewNewItemDissCont_ShowingEditor;

            // The partial rule runs first and the disapproval lock second, so a disapproved
            // disagreement ends fully read-only whatever its type.
            SetEditableCollumns(_disagreementContract.IsPartial());
            SetNotEditableIfDisaproved();
            viewNewItemDissCont.SetColors();
        }

        /// <summary>
        /// Header first, then lines, then documents; FillDocuments also reloads the documents into
        /// the entity.
        /// </summary>
        private void FillControls()
        {
            _bind.FillControls(_disagreementContract);

            FillLines();
            FillDocuments();
        }

        private void FillDocuments()
        {
            _disagreementContract.FillDocuments();
            FillGridDocuments();
        }

        /// <summary>
        /// Clearing DataSource first makes the grid rebind even when the same Documents list is
        /// assigned again, as after AddDocument, and the rebind fires DataSourceChanged, which
        /// reloads the attachments.
        /// </summary>
        private void FillGridDocuments()
        {
            gridDoc.DataSource = null;
            gridDoc.DataSource = _disagreementContract.Documents;
            gridDoc.RefreshDataSource();
            gridViewDoc.BestFitColumns();
        }

        /// <summary>
        /// The lookup behind the partner fields lists only customers whose validFor flag is Yes,
        /// showing code and name.
        /// </summary>
        private void FormatPartner()
        {
            var businessPartner = new BusinessPartner(Program.GetCompanyDb());

            var queryBusPar = new TableQuery(businessPartner, true, "T0");
            queryBusPar.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardType], CardTypeClass.ToStringEnum(eCardType.C_Customer)));
            queryBusPar.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes)));

            var chooseBusPar = new ChooseFromListHelper(txtCardCode, txtCardName, queryBusPar, BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, "Procurar por Parceiros de Negócios".i18n());
            chooseBusPar.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            chooseBusPar.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
        }

        /// <summary>
        /// Company and partner fields are always disabled here. Contract number and alternate
        /// number stay as the designer left them only while the disagreement is new, and are
        /// disabled afterwards.
        /// </summary>
        private void FormatContract()
        {
            txtCompanyId.Enabled = false;
            txtCompanyName.Enabled = false;
            txtCardCode.Enabled = false;
            txtCardName.Enabled = false;

            if (_disagreementContract.StateRecord != eState.Added)
            {
                txtContractId.Enabled =
                    txtAlternateNumber.Enabled = false;
            }

            var businessPartner = DBContractOne.CreateObject<Contract>();

            // The contract lookup query is built for the current user name; its columns show id,
            // alternate number, partner and total.
            var queryBtnPar = Contract.GetQuery(businessPartner, Program.GetUserName(), true);

            var chooseBusPar = new ChooseFromListHelper(txtContractId, txtAlternateNumber, queryBtnPar, Contract.FieldsName.Id, Contract.FieldsName.AlternateNumber, "Procurar por Parceiros de Negócios".i18n());
            chooseBusPar.VisbleColumns.Add(Contract.FieldsName.Id);
            chooseBusPar.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            chooseBusPar.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooseBusPar.VisbleColumns.Add(Contract.FieldsName.CardName);
            chooseBusPar.VisbleColumns.Add(Contract.FieldsName.DocTotal);
        }

        /// <summary>
        /// The company lookup pairs txtCompanyId with txtCompanyName over CompanySource, by Id and
        /// CompanyName.
        /// </summary>
        private void FormatCompany()
        {
            var businessPartner = DBContractOne.CreateObject<CompanySource>();
            var queryBtnPar = new TableQuery(businessPartner, false);

            var chooseBusPar = new ChooseFromListHelper(txtCompanyId, txtCompanyName, queryBtnPar, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, "Empresas".i18n());

        }

        /// <summary>
        /// Only default reasons registered for the DisagreementCreate place are offered; the
        /// selected id is bound to DefaultReasonToCreate through _bind.
        /// </summary>
        private void FormatDefaultReason()
        {
            var query = _defaultReasonService
                .GetDefaultReasonsQuery(new List<DefaultReasonPlaceEnum> { DefaultReasonPlaceEnum.DisagreementCreate });

            var choose = new ChooseFromListHelper(
                   txtDefaultReasonId,
                   txtDefaultReasonDesc,
                   query,
                   DefaultReason.FieldsName.Id,
                   DefaultReason.FieldsName.Reason,
               "Motivos Padrões");

            choose.VisbleColumns.Add(DefaultReason.FieldsName.Id);
            choose.VisbleColumns.Add(DefaultReason.FieldsName.Reason);
        }

        /// <summary>
        /// Same null-then-assign rebind as the document grid, here for the entity's Lines list.
        /// </summary>
        private void FillLines()
        {
            grdNewItemDissCont.DataSource = null;
            grdNewItemDissCont.DataSource = _disagreementContract.Lines;
            viewNewItemDissCont.BestFitColumns();
        }

        /// <summary>
        /// Copies the header controls back into the entity; comdOk_Click calls it before validating
        /// and saving.
        /// </summary>
        private void FillClass()
        {
            _bind.FillClass(_disagreementContract);
        }

        /// <summary>
        /// Ten entity fields are tied to header controls. The keys must match the entity's field
        /// names, because FillControls and FillClass look values up by these keys.
        /// </summary>
        private void SetBinds()
        {
            _bind.Add(DisagreementContract.FieldsName.ContractId, txtContractId);
            _bind.Add(DisagreementContract.FieldsName.CardCode, txtCardCode);
            _bind.Add(DisagreementContract.FieldsName.CardName, txtCardName);
            _bind.Add(DisagreementContract.FieldsName.AlternateNumber, txtAlternateNumber);
            _bind.Add(DisagreementContract.FieldsName.CompanyId, txtCompanyId);
            _bind.Add(DisagreementContract.FieldsName.Comments, txtComments);
            _bind.Add(DisagreementContract.FieldsName.DateAdd, cboDateDisagreement);
            _bind.Add(DisagreementContract.FieldsName.TypeId, cboType);
            _bind.Add(DisagreementContract.FieldsName.StatusId, cboStatus);
            _bind.Add(DisagreementContract.FieldsName.DefaultReasonToCreate, txtDefaultReasonId);

            _bind.SetDataSourceInformation(_disagreementContract);
        }

        /// <summary>
        /// Applies the chosen type to every line. A non-partial type sets each balance to its
        /// total, distracts all installments, selects every line and locks selection and balance
        /// editing. Partial zeroes the balances, clears the installments, deselects every line and
        /// unlocks those columns.
        /// </summary>
        private void SetStatusCombo()
        {
            var type = (DisagreementContractTypeEnum)cboType.Selected.Value.To<int>();
            var isPartial = type == DisagreementContractTypeEnum.Partial;
            var selectAll = type != DisagreementContractTypeEnum.Partial;

            // The type is set on the service before the distract or clear call.
            var service = new DisagreementContractLineInstallmentService();
            service.DisagreementContractType = type;
            if (selectAll)
            {
                _disagreementContract.SetTotalValueForBalanceDisCont();
                service.DistractAllInstallments(_disagreementContract);
            }
            else
            {
                _disagreementContract.SetValueZeroForBalanceDisCont();
                service.ClearDistractInstallments(_disagreementContract);
            }

            // Editability is set before the selection change; SetSelectAll then refreshes the grid
            // and switches OK to Update.
            SetEditableCollumns(isPartial);
            SetSelectAll(selectAll);
            viewNewItemDissCont.RefreshData();
        }

        /// <summary>
        /// Selecting lines and editing the value or quantity balance are allowed only for partial
        /// disagreements; chkAllItens follows the same rule.
        /// </summary>
        private void SetEditableCollumns(bool isPartial = true)
        {
            chkAllItens.Enabled = isPartial;
            viewNewItemDissCont.Columns["Sel"].OptionsColumn.AllowEdit = isPartial;
            viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.BalanceDisCont].OptionsColumn.AllowEdit = isPartial;
            viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.BalanceDisContQuantity].OptionsColumn.AllowEdit = isPartial;
        }

        /// <summary>
        /// Checks or unchecks every line and the check box together, then switches the OK button to
        /// Update.
        /// </summary>
        private void SetSelectAll(bool select)
        {
            chkAllItens.Checked = select;
            _disagreementContract.Lines.ForEach(c => c.Sel = select);
            viewNewItemDissCont.RefreshData();
            UpdateFormMode(comdOk, BoFormMode.Update);
            SetTextButtonTranslation(comdOk, BoFormMode.Update);
        }

        /// <summary>
        /// Runs while a cell is still being edited. Every change marks the selected line modified.
        /// </summary>
        private void viewNewItemDissCont_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                ChangeState();

                // For the Sel column the value is written into the row at once, so ticking a box
                // counts without leaving the cell and the OK button switches to Update.
                if (e.Column.FieldName != "Sel") return;
                viewNewItemDissCont.SetFocusedRowCellValue(e.Column, e.Value);
                viewNewItemDissCont.RefreshRow(e.RowHandle);
                UpdateFormMode(comdOk, BoFormMode.Update);
                SetTextButtonTranslation(comdOk, BoFormMode.Update);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Only the two balance columns are handled here; other column changes leave the line state
        /// and the OK button as they are.
        /// </summary>
        private void viewNewItemDissCont_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                if (e.Column.FieldName == DisagreementContractLine.FieldsName.BalanceDisCont
                    | e.Column.FieldName == DisagreementContractLine.FieldsName.BalanceDisContQuantity)
                {
                    var line = viewNewItemDissCont
                        .GetSelected<DisagreementContractLine>();

                    // A line already marked Added or Deleted keeps its state; only an unchanged
                    // line becomes Modified.
                    if (line.StateRecord == eState.unchange) line.StateRecord = eState.Modified;

                    // Entering a balance selects the line. For example, typing a quantity on an
                    // unticked line ticks it, so ValidateSelectedRows keeps it when saving.
                    if (!line.Sel) line.Sel = true;

                    viewNewItemDissCont.RefreshRow(e.RowHandle);
                    UpdateFormMode(comdOk, BoFormMode.Update);
                    SetTextButtonTranslation(comdOk, BoFormMode.Update);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void chkAllItens_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetSelectAll(chkAllItens.Checked);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// The selected line is marked modified before SetStatusCombo resets all balances and
        /// selections.
        /// </summary>
        private void cboType_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                ChangeState();
                SetStatusCombo();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        /// <summary>
        /// Loads the contract by the id in the lookup record. Only a new disagreement is refilled
        /// from it, then every control and grid is reloaded.
        /// </summary>
        private void chooseContract_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                _contract = DBContractOne.GetByKey<Contract>(e.Record[Contract.FieldsName.Id].To<int>(), "Contrato".i18n());

                if (_disagreementContract.StateRecord == eState.Added)
                    _disagreementContract.FillByContract(_contract);

                FillControls();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// In Ok, View or Cancel mode the button just closes with OK. Otherwise it copies the
        /// header into the entity, asks for confirmation and saves a new or existing disagreement
        /// inside a transaction. The finally block resets the cursor, including after an early
        /// return.
        /// </summary>
        private void comdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormMode == BoFormMode.Ok
                    || FormMode == BoFormMode.View
                    || FormMode == BoFormMode.Cancel)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                FillClass();
                // New disagreements save only the selected lines; existing ones send every
                // modified line to the update.
                if (_disagreementContract.StateRecord == eState.Added)
                {
                    var message = "Deseja salvar o distrato da(s) linha(s) do contrato?{0}Serão salvas apenas as linhas selecionadas!".i18n(Environment.NewLine);

                    if (!ConfirmProcess(message))
                        return;

                    CursorHelper.SetCursor(this, Cursors.WaitCursor);

                    // Runs before the transaction opens, so a missing selection throws without
                    // starting one; for a new entity it also drops the unselected lines.
                    ValidateSelectedRows();

                    // Complete is reached only when the service call returns without an exception.
                    using (TransManager tran = TransManager.GetTrans("default", true))
                    {
                        _disagreementContractService.AddDisagreementContract(_disagreementContract);

                        tran.Complete();
                    }
                }
                else
                {
                    // Existing disagreements skip ValidateSelectedRows, so their Lines list is
                    // sent unfiltered.
                    var message = "Deseja salvar o distrato da(s) linha(s) do contrato?{0}Todas as linhas modificadas serão atualizadas!".i18n(Environment.NewLine);

                    if (!ConfirmProcess(message))
                        return;

                    CursorHelper.SetCursor(this, Cursors.WaitCursor);

                    using (TransManager tran = TransManager.GetTrans("default", true))
                    {
                        _disagreementContractService.UpdateDisagreementContract(_disagreementContract);
                        tran.Complete();
                    }
                }

                // The success message and the close run only after the transaction block has
                // finished.
                ShowSucessfullMessage("Operação realizada com sucesso".i18n());

                Close();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Throws when no line is selected, unless the setting CloseCntWhenAddConclusionDisag
        /// allows it.
        /// </summary>
        private void ValidateSelectedRows()
        {
            var setting = Setting.GetSetting();
            // This query reads the current Lines list and only runs when enumerated.
            var lines = _disagreementContract.Lines.Where(c => c.Sel);
            if (lines.IsEmpty()
                && !setting.CloseCntWhenAddConclusionDisag)
                throw new Exception("Não há nenhuma linha selecionada".i18n());

            // ToList runs the query before Lines is replaced. For example, with five lines and two
            // ticked, Lines becomes those two.
            if (_disagreementContract.IsEqualStateRecord(eState.Added))
                _disagreementContract.Lines = lines.ToList();
        }

        /// <summary>
        /// A disapproved disagreement makes every line column read-only.
        /// </summary>
        private void SetNotEditableIfDisaproved()
        {
            if (_disagreementContract.IsDisaproved())
                viewNewItemDissCont.SetAllEditable(false);
        }

        /// <summary>
        /// Replaces the last word of the line-total caption with the contract currency in brackets,
        /// using "R$" when the contract has none. For example, a caption "A B C" with currency USD
        /// becomes "A B (USD)".
        /// </summary>
        private void FormatCurrencyLabels()
        {
            var currency = string.IsNullOrEmpty(_contract.Currency) ? "R$" : _contract.Currency;

            if (viewNewItemDissCont.Columns[ContractLineAbstract.FieldsName.LineTotalBalance] != null)
            {
                var split = ContractLineAbstract.FieldsDescription.LineTotalBalance.Split(' ').ToList();
                var last = split.LastOrDefault();
                split.Remove(last);
                split.Add(("({0})").Fmt(currency));
                viewNewItemDissCont.Columns[ContractLineAbstract.FieldsName.LineTotalBalance].Caption = string.Join(" ", split.ToArray());
            }
        }

        /// <summary>
        /// Opens the installments of the selected line, for the selected type, in a separate
        /// modeless window in View mode.
        /// </summary>
        private void ShowInstallmentsForm()
        {
            var disagreementType = (DisagreementContractTypeEnum)cboType.Selected.Value.To<int>();
            var disagreementLine = viewNewItemDissCont.GetSelected<DisagreementContractLine>();
            var installmentsDisagreement = new DisagreementContractInstallmentForm(_disagreementContract, disagreementLine, disagreementType, BoFormMode.View);
            installmentsDisagreement.Show();
            // The handler runs after this form may already be closed, so it returns at once when
            // disposed. Otherwise it refreshes the focused row, switches OK to Update if the line
            // is no longer unchanged, and always sets the Update caption.
            installmentsDisagreement.FormClosed += (s, args) =>
            {
                if (IsDisposed) return;
                viewNewItemDissCont.RefreshRow(viewNewItemDissCont.FocusedRowHandle);
                if (disagreementLine.StateRecord != eState.unchange)
                    UpdateFormMode(comdOk, BoFormMode.Update);
                SetTextButtonTranslation(comdOk, BoFormMode.Update);
            };
        }

        private void lnkNInstallments_OnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ShowInstallmentsForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Blocks editors per line by billing type and leaves every other column to its column
        /// settings.
        /// </summary>
        private void ViewNewItemDissCont_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var view = viewNewItemDissCont;
                var line = view.GetSelected<DisagreementContractLine>();

                // Balances cannot be typed for lines billed by line value or by contract.
                if (view.FocusedColumn.FieldName == DisagreementContractLine.FieldsName.BalanceDisContQuantity
                    ||
                    view.FocusedColumn.FieldName == DisagreementContractLine.FieldsName.BalanceDisCont
                   )
                {
                    e.Cancel = line.IsBillingByLineValue() || line.IsBillingByContract();
                }

                // The installments link is blocked for lines billed by measurement.
                if (view.FocusedColumn.FieldName == DisagreementContractLine.FieldsName.NInstallments)
                {
                    e.Cancel = line.IsBillingByMeasurement();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Marks the selected line modified; when no line is selected, the null-conditional call
        /// does nothing.
        /// </summary>
        private void ChangeState()
        {
            var selected = viewNewItemDissCont
                .GetSelected<DisagreementContractLine>();

            selected?.SetModifyState();
        }

        /// <summary>
        /// True only when the user answers Yes.
        /// </summary>
        private bool ConfirmProcess(string message)
        {
            return MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Locks the header inputs and the whole line grid once the disagreement can no longer be
        /// edited.
        /// </summary>
        private void SetFormViewMode()
        {
            if (NotEditForm())
            {
                cboType.Enabled =
                    cboDateDisagreement.Enabled =
                        txtComments.Enabled =
                            txtDefaultReasonId.Enabled =
                                txtDefaultReasonDesc.Enabled = false;


                SetEditableCollumns(false);

                viewNewItemDissCont.SetAllEditable(false);

                // AllowEdit stays on with ReadOnly set for NInstallments and ItemCode, so their
                // linked buttons still respond while the values cannot change.
                viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.NInstallments].OptionsColumn.AllowEdit = true;
                viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.NInstallments].OptionsColumn.ReadOnly = true;

                viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.ItemCode].OptionsColumn.AllowEdit = true;
                viewNewItemDissCont.Columns[DisagreementContractLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
            }
        }

        /// <summary>
        /// Pending approval locks the form only after the first save, when the entity is no longer
        /// Added. Approved, disapproved and canceled disagreements always lock it.
        /// </summary>
        private bool NotEditForm()
        {
            return (_disagreementContract.IsPendingApproval() && !_disagreementContract.IsEqualStateRecord(eState.Added))
                || _disagreementContract.IsApproved() || _disagreementContract.IsDisaproved()
                ||  _disagreementContract.IsCanceled() ;
        }

        private void abrirArquivoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFile();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Writes the focused attachment to a path the user picks. The archive record must exist,
        /// or an exception is thrown.
        /// </summary>
        private void OpenFile()
        {
            var attach = gridViewAtach.GetFocusedRow() as DisagreementContractDocumentAttach;

            if (attach == null) throw new Exception("Selecione um anexo".i18n());

            Archive arc = null;

            arc = DBContractOne.GetByKey<Archive>(attach.ArchiveId);

            if (arc == null) throw new Exception("Arquivo não encontrado".i18n());

            // ExtensionFile keeps the leading dot from Path.GetExtension, so ".pdf" gives the
            // filter "Anexo|*.pdf".
            var extension = "Anexo|*" + attach.ExtensionFile;

            var dialog = new SaveFileDialog { Filter = extension, DefaultExt = attach.ExtensionFile };

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Unchanged attachments are written from the stored archive; attachments added or
                // changed in this session are written from their in-memory stream.
                if (attach.StateRecord == eState.unchange)
                    File.WriteAllBytes(dialog.FileName, arc.File.ToArray());
                else
                    File.WriteAllBytes(dialog.FileName, attach.Archive.ToArray());

                ShowSucessfullMessage("Operação realizada com sucesso".i18n());
            }
        }

        private void visualizarArquivoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ViewFile();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Opens the focused attachment's stored archive in the default application through a
        /// temporary file.
        /// </summary>
        private void ViewFile()
        {
            var attach = gridViewAtach.GetFocusedRow() as DisagreementContractDocumentAttach;
            if (attach == null) throw new Exception("Selecione um anexo".i18n());

            Archive arc = null;

            arc = DBContractOne.GetByKey<Archive>(attach.ArchiveId);

            if (arc == null) throw new Exception("Arquivo não encontrado".i18n());

            // GetTempFileName creates an empty file, for example tmp1A2B.tmp; the path is renamed
            // to tmp1A2B.pdf and the empty original deleted so it is not left behind.
            var tempFilePath = Path.GetTempFileName();
            var tempFilePathWithExt = Path.ChangeExtension(tempFilePath, attach.ExtensionFile);
            File.Delete(tempFilePath);

            //escrever o stream para o sistema de arquivos temporario
            File.WriteAllBytes(tempFilePathWithExt, arc.File.ToArray());

            DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(tempFilePathWithExt);
        }

        private void buttonNewDoc_Click(object sender, EventArgs e)
        {
            try
            {
                AddDocument();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Appends a new document, rebinds the grid, marks the disagreement modified and switches
        /// the OK button to Update.
        /// </summary>
        private void AddDocument()
        {
            var document = DBContractOne.CreateObject<DisagreementContractDocument>();
            _disagreementContract.Documents.Add(document);
            FillGridDocuments();
            _disagreementContract.SetModifyState();
            UpadateStateForm();
        }

        private void buttonRemoveDoc_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveDocument();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Asks for confirmation, then handles a document added in this session differently from a
        /// saved one.
        /// </summary>
        private void RemoveDocument()
        {
            var document = gridViewDoc.GetFocusedRow() as DisagreementContractDocument;
            if (document == null) throw new Exception("Selecione uma linha".i18n());

            var message = "Deseja realmente remover o documento?".i18n();

            if (!FormHelper.UserConfirm(this, message)) return;

            // A document added in this session is dropped from the list. A saved one stays in it,
            // marked Deleted, and the row filter hides it.
            if (document.StateRecord == eState.Added)
                _disagreementContract.Documents.Remove(document);
            else
                document.StateRecord = eState.Deleted;

            _disagreementContract.SetModifyState();
            UpadateStateForm();
            gridViewDoc.RefreshData();
        }

        private void buttonNewAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                CreateAttachFile();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Needs a focused document. Reads the chosen file, passes its length with a limit argument
        /// of 100 to ValidFileLenght, and stores bytes, name and extension in a new attachment of
        /// that document.
        /// </summary>
        private void CreateAttachFile()
        {
            var document = gridViewDoc.GetFocusedRow() as DisagreementContractDocument;
            if (document == null) throw new Exception("Selecione um documento".i18n());

            var openFile = new OpenFileDialog();
            if (openFile.ShowDialog(this) == DialogResult.OK)
            {
                var attach = DBContractOne.CreateObject<DisagreementContractDocumentAttach>();

                var byteFileBase = File.ReadAllBytes(openFile.FileName);
                _fileHelper.ValidFileLenght(byteFileBase.Length, 100);

                // The bytes are kept in a MemoryStream on the attachment; OpenFile writes this
                // stream for attachments not yet unchanged.
                attach.Archive = new MemoryStream(byteFileBase);
                attach.FileName = Path.GetFileName(openFile.FileName);
                attach.ExtensionFile = Path.GetExtension(openFile.FileName);

                document.Attachments.Add(attach);
                document.SetModifyState();

                _disagreementContract.SetModifyState();
                UpadateStateForm();
            }

            // Runs whether or not a file was chosen, so the attachment grid is rebound either way.
            gridViewDoc.RefreshData();
            FillAttachments();
        }

        private void buttonRemoveAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveAttachFile();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Needs a focused document and a focused attachment. A new attachment is removed from the
        /// list; a saved one is marked Deleted and hidden by the filter.
        /// </summary>
        private void RemoveAttachFile()
        {

            var document = gridViewDoc.GetFocusedRow() as DisagreementContractDocument;
            if (document == null) throw new Exception("Selecione um documento".i18n());

            var attach = gridViewAtach.GetFocusedRow() as DisagreementContractDocumentAttach;
            if (attach == null) throw new Exception("Selecione um anexo".i18n());

            var message = "Deseja realmente remover o documento?".i18n();

            if (!FormHelper.UserConfirm(this, message)) return;

            if (attach.StateRecord == eState.Added)
                document.Attachments.Remove(attach);
            else
                attach.StateRecord = eState.Deleted;

            document.SetModifyState();
            _disagreementContract.SetModifyState();

            gridViewDoc.RefreshData();

            UpadateStateForm();
            FillAttachments();
        }

        /// <summary>
        /// Switches to Update only when the disagreement is no longer unchanged, but always shows
        /// the Update caption.
        /// </summary>
        private void UpadateStateForm()
        {
            if (_disagreementContract.StateRecord != eState.unchange)
                UpdateFormMode(comdOk, BoFormMode.Update);

            SetTextButtonTranslation(comdOk, BoFormMode.Update);
        }

        #region Traducao

        /// <summary>
        /// Translates every visible caption and the group panel text of the two document grids.
        /// </summary>
        public void SetAllText()
        {

            this.SetText();
            lblAttach.SetText();
            gridViewAtach.SetGroupPanelText();
            visualizarArquivoToolStripMenuItem.SetText();
            abrirArquivoToolStripMenuItem.SetText();
            buttonNewAttachFile.SetText();
            buttonRemoveAttachFile.SetText();
            staticText11.SetText();
            buttonNewDoc.SetText();
            buttonRemoveDoc.SetText();
            gridViewDoc.SetGroupPanelText();
            pageDocument.SetText();
            pageContent.SetText();
            staticText4.SetText();
            staticText3.SetText();
            commentStatic.SetText();
            chkAllItens.SetText();
            cmdCancel.SetText();
            comdOk.SetText();
            lblCardCode.SetText();
            lblCompany.SetText();
            lblAlternateNumber.SetText();
            lblContractId.SetText();
            typeStatic.SetText();
            lbDefaultReasonId.SetText();

            // The date mask follows the current culture, replacing the regex mask set in the
            // designer.
            var culturaPadrao = CultureInfo.CurrentCulture.Name;
            this.cboDateDisagreement.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(culturaPadrao);
        }

        /// <summary>
        /// Maps a form mode to the OK button caption; Find shares the Update caption, and other
        /// modes leave the text as it is.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.Ok:
                    pButton.Text = "&OK".i18n();
                    break;
                case BoFormMode.Add:
                    pButton.Text = "&Inserir".i18n();
                    break;
                case BoFormMode.Update:
                    pButton.Text = "&Atualizar".i18n();
                    break;
                case BoFormMode.Find:
                    pButton.Text = "&Atualizar".i18n();
                    break;
                default:
                    break;
            }
        }


        #endregion
    }
}
