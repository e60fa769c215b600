/*
 * Lets the user edit the list of contract classifications in a DevExpress grid and save them in
 * one batch. The constructor checks read permission, builds the controls, resolves the
 * classification service, then wires lookups, editable columns and event handlers. Rows live in a
 * GridViewEditable wrapper whose Lines list carries each row's StateRecord. Cell edits, account
 * lookups and list changes switch the form to edit mode and relabel the OK button; OK then either
 * closes (view mode) or validates names and saves every line. Editor events block changes to
 * fields that must not change while a contract is linked, and two buttons open child dialogs for
 * rows that are already saved.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DependencyInjection;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.ChartOfAccounts;
using Obberel.DI.B1.WithholdingTaxes;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.Linq;
using Obberel.UI.Factory.Localization;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using Obberel.Framework;
using DialogResult = System.Windows.Forms.DialogResult;

namespace ContractOne.UI.Contracts
{
    /// <summary>
    /// Form whose view/edit mode, read through FormMode and set through UpdateFormMode, decides
    /// both the OK button caption and what clicking OK does.
    /// </summary>
    public class ClassificationForm : Form, IFormLanguage
    {
        /// <summary>
        /// Used only in ViewClassification_ShowingEditor, to ask whether any contract is linked to
        /// a classification id.
        /// </summary>
        private readonly IClassificationService _classificationService;
        /// <summary>
        /// Binds the loaded Classification list to viewClassification; its Lines list is what
        /// cmdOK_Click saves, and the lookup handlers add the edited row to it when it is missing.
        /// </summary>
        private GridViewEditable<Classification> _gridEditClass;
        private Button cmdProductType;
        private Button cmdOK;
        private DataGrid grdClassification;
        private GridView viewClassification;
        private Button cmdCancel;
        private Button cmdTypeDocs;
        /// <summary>
        /// Disposed in Dispose when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ClassificationForm()
        {
            // Runs before any control is built or any data is loaded, so the read check on
            // classifications comes first.
            Permission.HasPermission(Security.Classification, PermissionType.Read, true);

            // Must come before InitializeForm, which subscribes to the button events and reads
            // columns from viewClassification.
            InitializeComponent();

            // Resolved with this form as argument; it must exist before the grid editor events
            // fire.
            _classificationService = AppContractOneKernel.Resolve<IClassificationService>(this);
            InitializeForm();
            // Runs after InitializeForm has bound the data, because it reads the distribution tax
            // columns from viewClassification.
            FormatChooseTax();
        }

        /// <summary>
        /// Binds the data, sets which columns can be edited, attaches the account and history
        /// lookups to their columns, subscribes the grid and list events, localizes the texts and
        /// starts in view mode.
        /// </summary>
        private void InitializeForm()
        {
            cmdTypeDocs.Click += CmdTypeDocsOnClick;
            cmdProductType.Click += CmdProductTypeOnClick;

            var dbFormat = new DBContractOne();
            // Each format parameter maps a Classification field to the ID and Description fields
            // of a domain enum table, so the grid shows a description instead of the stored id;
            // this one covers the classification type.
            var formatClassifGrid = GridViewExtensionAdapter.CreateFormatGridParam<ClassificationType>(dbFormat, Classification.FieldsName.TypeId,
                TableAdapterDomain<ClassificationTypeEnum>.FieldsName.ID, TableAdapterDomain<ClassificationTypeEnum>.FieldsName.Description);

            var formatClasifProviTypes = GridViewExtensionAdapter.CreateFormatGridParam<ClassificationProvisionType>(dbFormat,
                Classification.FieldsName.ClassificationProvisionType,
                TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName.ID,
                TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName.Description);

            var formatClassifAccountingType = GridViewExtensionAdapter.CreateFormatGridParam<AccountingType>(dbFormat,
                Classification.FieldsName.AccountingType,
                TableAdapterDomain<AccountingTypeEnum>.FieldsName.ID,
                TableAdapterDomain<AccountingTypeEnum>.FieldsName.Description);

            // Loads every classification from the database and hands the three format parameters
            // to the wrapper, which then owns the rows shown in the grid.
            _gridEditClass = new GridViewEditable<Classification>(viewClassification,
                DBContractOne.GetAll<Classification>(), formatClassifGrid, formatClasifProviTypes, formatClassifAccountingType);

            // Fields listed here are the ones opened for typing; the account code and name columns
            // are not listed and get their values from the ChooseFromListHelper lookups below.
            viewClassification.SetEditable(new List<string>
            {
                Classification.FieldsName.Name,
                Classification.FieldsName.TypeId,
                Classification.FieldsName.AllowInsertSalesOrderToDelivery,
                Classification.FieldsName.AllowBillingByC1,
                Classification.FieldsName.AllowFutureDeliveyInvoice,
                Classification.FieldsName.AllowLinkedProduct,
                Classification.FieldsName.NotConsiderInTheCashFlow,
                Classification.FieldsName.ClassificationProvisionType,
                Classification.FieldsName.AccountingType,
                Classification.FieldsName.AccountingMeasurement,
                Classification.FieldsName.AccountingHistory,
                Classification.FieldsName.NotCreateSalesOrder,
                Classification.FieldsName.AllowIndividualizedIrrfcalculation,
                Classification.FieldsName.UseMarketingDocNumbering,
                Classification.FieldsName.BaseReductionLimitValue,
                Classification.FieldsName.BaseReductionValue,
                Classification.FieldsName.NotActive
            }, true);

            // Each account lookup works on a pair of columns: the code column and the column that
            // shows the matching account name.
            var accountMeasurement = viewClassification.Columns[Classification.FieldsName.AccountMeasurement];
            var accountMeasurementName = viewClassification.Columns[Classification.FieldsName.AccountNameMeasurement];
            // Adds a linked button to the code column that points at the chart of accounts object.
            accountMeasurement.SetLinkedButton(BoLinkedObject.ChartOfAccountObject);
            FormatChooseAccountBalance(accountMeasurement, accountMeasurementName);

            var accountMeasurementDebitDiscount = viewClassification.Columns[Classification.FieldsName.DebitDiscountMeasurement];
            var accountMeasurementDebitDiscountName = viewClassification.Columns[Classification.FieldsName.DebitDiscountNameMeasurement];
            accountMeasurementDebitDiscount.SetLinkedButton(BoLinkedObject.ChartOfAccountObject);
            FormatChooseAccountBalanceDebitDiscountMeasurement(accountMeasurementDebitDiscount, accountMeasurementDebitDiscountName);

            var accountMeasurementDiscountCredit = viewClassification.Columns[Classification.FieldsName.DiscountCreditMeasurement];
            var accountMeasurementDiscountCreditName = viewClassification.Columns[Classification.FieldsName.DiscountCreditNameMeasurement];
            accountMeasurementDiscountCredit.SetLinkedButton(BoLinkedObject.ChartOfAccountObject);
            FormatChooseAccountBalanceDiscountCreditMeasurement(accountMeasurementDiscountCredit, accountMeasurementDiscountCreditName);

            // Both history columns use the same orange arrow handler, which writes back to
            // whichever editor raised the event.
            var historyAccountingColumn = viewClassification.Columns[Classification.FieldsName.AccountingHistory];
            historyAccountingColumn.ComSetaLaranja(OnClickingInTheHistoricOrangeArrow, false);

            var historyAccountingColumnDiscount = viewClassification.Columns[Classification.FieldsName.HistoticalMeasurementDiscount];
            historyAccountingColumnDiscount.ComSetaLaranja(OnClickingInTheHistoricOrangeArrow, false);

            // Handlers are attached after the data is bound, and before the form is shown.
            _gridEditClass.OnChangeList += _gridEditClass_OnChangeList;
            _gridEditClass.OnRemoveList += GridEditClass_OnRemoveList;
            viewClassification.CellValueChanged += ViewClassification_CellValueChanged;
            viewClassification.ShowingEditor += ViewClassification_ShowingEditor;
            viewClassification.ValidatingEditor += ViewClassification_ValidatingEditor;
            viewClassification.FocusedRowChanged += ViewClassificationOnFocusedRowChanged;

            // The form starts in view mode, so OK only closes it until some edit switches it to
            // edit mode.
            SetAllText();
            UpdateFormMode(cmdOK, BoFormMode.ViewMode);
            SetTextButtonTranslation(cmdOK, BoFormMode.ViewMode);
        }

        /// <summary>
        /// The product type button applies only to Buy classifications (the ones the distribution
        /// calculation restricts by product type), so its visibility follows the focused row;
        /// invalid handles such as the new item row are ignored.
        /// </summary>
        private void ViewClassificationOnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                if (!viewClassification.IsValidRowHandle(e.FocusedRowHandle)) return;
                var classification = viewClassification.GetRow(e.FocusedRowHandle) as Classification;
                if (classification == null) return;
                cmdProductType.Visible = classification.TypeEnum == ClassificationTypeEnum.Buy;
            }
            catch (Exception ex)
            {
                // The exception is written to the console and rethrown, so this handler shows no
                // message box, unlike the other handlers here.
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Opens the product type restriction dialog for the focused row. The row must be saved and
        /// unchanged: Id greater than zero and StateRecord None. A new row (Id 0) or an edited row
        /// (StateRecord Update) is refused, and the message is shown through ShowMessageError.
        /// </summary>
        private void CmdProductTypeOnClick(object sender, EventArgs e)
        {
            try
            {
                var classification = viewClassification.GetRow(viewClassification.FocusedRowHandle) as Classification;
                if (classification == null)
                {
                    throw new Exception("Nenhum classificação selecionada para vinculo de tipo de produto".i18n());
                }

                if (classification.Id <= 0 || classification.StateRecord != eState.None)
                {
                    throw new Exception("Gravar a classificação antes de vincular os tipos de produto".i18n());
                }

                // The dialog receives the Classification object itself and is shown modally over
                // this form.
                var classificationTypeProductForm = new Settings.ClassificationsProductTypes.ClassificationProductTypeForm(classification);
                classificationTypeProductForm.ShowDialog(this);
            }
            catch (Exception exc)
            {
                ShowMessageError(exc);
            }
        }

        /// <summary>
        /// Same rules as CmdProductTypeOnClick, but opens the document type dialog and then puts
        /// the selection back on the row that was focused before.
        /// </summary>
        private void CmdTypeDocsOnClick(object sender, EventArgs e)
        {
            try
            {
                // The handle is taken before the modal dialog, so the same row can be selected
                // again once the dialog closes.
                var currentHandle = viewClassification.FocusedRowHandle;
                var classification = viewClassification.GetRow(viewClassification.FocusedRowHandle) as Classification;
                if (classification == null)
                {
                    throw new Exception("Nenhuma classificação selecionada para vinculo de tipo de documento".i18n());
                }

                if (classification.Id <= 0 || classification.StateRecord != eState.None)
                {
                    throw new Exception("Gravar a classificação antes de vincular os tipos de documento".i18n());
                }

                var classificationTypeDocumentForm = new Settings.ClassificationsTypeDocuments.ClassificationTypeDocumentForm(classification);
                classificationTypeDocumentForm.ShowDialog(this);

                // Clears every selection, because the grid allows multi-select, then selects only
                // the saved handle.
                viewClassification.ClearSelection();
                viewClassification.SelectRow(currentHandle);
            }
            catch (Exception exc)
            {
                ShowMessageError(exc);
            }
        }

        /// <summary>
        /// Passes the clicked editor's current text (an empty string when the value is null) to the
        /// history dialog as its starting template. Only an OK result replaces the editor value
        /// with the dialog's Template; any other result leaves it unchanged. The same handler
        /// serves both history columns.
        /// </summary>
        private void OnClickingInTheHistoricOrangeArrow(object sender, ButtonPressedEventArgs e)
        {
            var classification = viewClassification.GetRow(viewClassification.FocusedRowHandle) as Classification;
            if (classification == null) return;
            var buttonEdit = sender as DevExpress.XtraEditors.ButtonEdit;
            var linked = (buttonEdit.EditValue ?? string.Empty).ToString();
            // The using block disposes the dialog after its result and Template have been read.
            using (var form = new ClassificationAccountingHistoryForm(linked))
            {
                form.ShowDialog(this);
                if (form.DialogResult != DialogResult.OK) return;
                if (buttonEdit != null)
                {
                    buttonEdit.EditValue = form.Template;
                }
            }
        }

        /// <summary>
        /// Builds an account lookup over the company's chart of accounts. It writes AcctCode into
        /// the first column and AcctName into the second, and shows only those two columns in the
        /// list. The two methods below repeat this setup and differ only in the AfterTryGetRecord
        /// handler, which decides which Classification properties receive the chosen account.
        /// </summary>
        private void FormatChooseAccountBalance(GridColumn accountBalance,
            GridColumn accountBalanceName)
        {
            var chartOfAccount = new ChartOfAccount(Program.GetCompanyDb());
            var query = new TableQuery(chartOfAccount);

            // Only accounts whose Postable field equals "Y" are offered.
            query.Where.Add(new QueryParam(chartOfAccount.Collumns[ChartOfAccount.FieldsName.Postable],
                eCondition.Equals, "Y"));

            // It also keeps only accounts whose LocManTran field equals "N"; both conditions are
            // added to the Where list.
            query.Where.Add(new QueryParam(chartOfAccount.Collumns[ChartOfAccount.FieldsName.LocManTran],
                eCondition.Equals, "N"));

            var chooseAccount = new ChooseFromListHelper(accountBalance, accountBalanceName, query,
                ChartOfAccount.FieldsName.AcctCode, ChartOfAccount.FieldsName.AcctName,
                "Procurando Contas".i18n());

            chooseAccount.VisbleColumns.Add(ChartOfAccount.FieldsName.AcctCode);
            chooseAccount.VisbleColumns.Add(ChartOfAccount.FieldsName.AcctName);

            // The helper is not stored in a field; after this subscription the handler is the only
            // code that acts on its result.
            chooseAccount.AfterTryGetRecord += chooseAccount_AfterTryGetRecord;
        }

        /// <summary>
        /// Same chart of accounts lookup as FormatChooseAccountBalance; the picked account goes to
        /// the debit discount measurement pair.
        /// </summary>
        private void FormatChooseAccountBalanceDebitDiscountMeasurement(GridColumn accountBalance,
            GridColumn accountBalanceName)
        {
            var chartOfAccount = new ChartOfAccount(Program.GetCompanyDb());
            var query = new TableQuery(chartOfAccount);

            query.Where.Add(new QueryParam(chartOfAccount.Collumns[ChartOfAccount.FieldsName.Postable],
                eCondition.Equals, "Y"));

            query.Where.Add(new QueryParam(chartOfAccount.Collumns[ChartOfAccount.FieldsName.LocManTran],
                eCondition.Equals, "N"));

            var chooseAccount = new ChooseFromListHelper(accountBalance, accountBalanceName, query,
                ChartOfAccount.FieldsName.AcctCode, ChartOfAccount.FieldsName.AcctName,
                "Procurando Contas".i18n());

            chooseAccount.VisbleColumns.Add(ChartOfAccount.FieldsName.AcctCode);
            chooseAccount.VisbleColumns.Add(ChartOfAccount.FieldsName.AcctName);

            chooseAccount.AfterTryGetRecord += chooseAccount_AfterTryGetRecordDebitDiscountMeasurement;
        }

        /// <summary>
        /// Same chart of accounts lookup as FormatChooseAccountBalance; the picked account goes to
        /// the discount credit measurement pair.
        /// </summary>
        private void FormatChooseAccountBalanceDiscountCreditMeasurement(GridColumn accountBalance,
            GridColumn accountBalanceName)
        {
            var chartOfAccount = new ChartOfAccount(Program.GetCompanyDb());
            var query = new TableQuery(chartOfAccount);

            query.Where.Add(new QueryParam(chartOfAccount.Collumns[ChartOfAccount.FieldsName.Postable],
                eCondition.Equals, "Y"));

            query.Where.Add(new QueryParam(chartOfAccount.Collumns[ChartOfAccount.FieldsName.LocManTran],
                eCondition.Equals, "N"));

            var chooseAccount = new ChooseFromListHelper(accountBalance, accountBalanceName, query,
                ChartOfAccount.FieldsName.AcctCode, ChartOfAccount.FieldsName.AcctName,
                "Procurando Contas".i18n());

            chooseAccount.VisbleColumns.Add(ChartOfAccount.FieldsName.AcctCode);
            chooseAccount.VisbleColumns.Add(ChartOfAccount.FieldsName.AcctName);

            chooseAccount.AfterTryGetRecord += chooseAccount_AfterTryGetRecordDiscountCreditMeasurement;
        }

        /// <summary>
        /// Copies the picked account code and name into AccountMeasurement and
        /// AccountNameMeasurement on the selected row. It then makes sure the row will be saved and
        /// switches the form to edit mode. If anything throws, the pick is cancelled and the
        /// message goes to the status bar instead of a dialog.
        /// </summary>
        private void chooseAccount_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var item = viewClassification.GetSelected<Classification>();

                item.AccountMeasurement = e.Record[ChartOfAccount.FieldsName.AcctCode].ToString();
                item.AccountNameMeasurement = e.Record[ChartOfAccount.FieldsName.AcctName].ToString();
                // Adds the row to Lines when it is missing, because cmdOK_Click saves only Lines.
                if (!_gridEditClass.Lines.Contains(item)) _gridEditClass.Lines.Add(item);
                // Only rows in state None are marked Update; a row already marked for insert or
                // delete keeps its state, so a new row is not turned into an update.
                if (item.StateRecord == eState.None)
                {
                    item.StateRecord = eState.Update;
                }

                UpdateFormMode(cmdOK, BoFormMode.EdtiMode);
                SetTextButtonTranslation(cmdOK, BoFormMode.EdtiMode);
                viewClassification.BestFitColumns();
                // FillAll runs after the properties are set directly on the object, so the grid
                // shows the new values.
                _gridEditClass.FillAll();
            }
            catch (Exception exc)
            {
                // Cancelling tells the helper the pick failed.
                e.Cancel = true;
                SetTextOnStatusBar(exc.Message);
            }
        }

        /// <summary>
        /// Same flow as chooseAccount_AfterTryGetRecord, writing to DebitDiscountMeasurement and
        /// DebitDiscountNameMeasurement.
        /// </summary>
        private void chooseAccount_AfterTryGetRecordDebitDiscountMeasurement(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var item = viewClassification.GetSelected<Classification>();

                item.DebitDiscountMeasurement = e.Record[ChartOfAccount.FieldsName.AcctCode].ToString();
                item.DebitDiscountNameMeasurement = e.Record[ChartOfAccount.FieldsName.AcctName].ToString();
                if (!_gridEditClass.Lines.Contains(item)) _gridEditClass.Lines.Add(item);
                if (item.StateRecord == eState.None)
                {
                    item.StateRecord = eState.Update;
                }

                UpdateFormMode(cmdOK, BoFormMode.EdtiMode);
                SetTextButtonTranslation(cmdOK, BoFormMode.EdtiMode);
                viewClassification.BestFitColumns();
                _gridEditClass.FillAll();
            }
            catch (Exception exc)
            {
                e.Cancel = true;
                SetTextOnStatusBar(exc.Message);
            }
        }
        /// <summary>
        /// Same flow as chooseAccount_AfterTryGetRecord, writing to DiscountCreditMeasurement and
        /// DiscountCreditNameMeasurement.
        /// </summary>
        private void chooseAccount_AfterTryGetRecordDiscountCreditMeasurement(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var item = viewClassification.GetSelected<Classification>();

                item.DiscountCreditMeasurement = e.Record[ChartOfAccount.FieldsName.AcctCode].ToString();
                item.DiscountCreditNameMeasurement = e.Record[ChartOfAccount.FieldsName.AcctName].ToString();
                if (!_gridEditClass.Lines.Contains(item)) _gridEditClass.Lines.Add(item);
                if (item.StateRecord == eState.None)
                {
                    item.StateRecord = eState.Update;
                }

                UpdateFormMode(cmdOK, BoFormMode.EdtiMode);
                SetTextButtonTranslation(cmdOK, BoFormMode.EdtiMode);
                viewClassification.BestFitColumns();
                _gridEditClass.FillAll();
            }
            catch (Exception exc)
            {
                e.Cancel = true;
                SetTextOnStatusBar(exc.Message);
            }
        }

        /// <summary>
        /// Builds the withholding tax lookup for the distribution tax columns. A guard before the
        /// lookup allows it only on rows whose provision type is sprayed. A handler after the pick
        /// writes the tax code and name into the row.
        /// </summary>
        private void FormatChooseTax()
        {
            var withholdingTax = new WithholdingTax(Program.GetCompanyDb());
            var query = new TableQuery(withholdingTax);

            // Filters the Inactive field against the No value from YesNoClass, so only active
            // taxes appear.
            query.Where.Add(new QueryParam(withholdingTax.Collumns[WithholdingTax.FieldsName.Inactive],
                YesNoClass.ToYesNoString(eYesNo.No)));

            var chooseItem = new ChooseFromListHelper(viewClassification.Columns[Classification.FieldsName.DistributionTaxWtCode],
                viewClassification.Columns[Classification.FieldsName.DistributionTaxWtName], query,
                WithholdingTax.FieldsName.WTCode, WithholdingTax.FieldsName.WTName,
                "Procurando Impostos Retidos na Fonte".i18n());

            // The list shows code, name and rate; only code and name are copied back to the row.
            chooseItem.VisbleColumns.Add(WithholdingTax.FieldsName.WTCode);
            chooseItem.VisbleColumns.Add(WithholdingTax.FieldsName.WTName);
            chooseItem.VisbleColumns.Add(WithholdingTax.FieldsName.Rate);

            // Runs before the lookup opens. If the selected row's provision type is not sprayed,
            // the exception is turned into a status bar message and e.Cancel stops the lookup.
            chooseItem.BeforeTryGetRecord += (s, e) =>
            {
                try
                {
                    var item = viewClassification.GetSelected<Classification>();
                    if (!item.IsClassificationProvisionSprayed())
                        throw new Exception("Imposto (Distribuição) deve ser informado apenas para tipo de provisionamento pulverizado.".i18n());
                }
                catch (Exception exc)
                {
                    SetTextOnStatusBar(exc.Message);
                    e.Cancel = true;
                }
            };

            // Copies the picked tax into the row and adds the row to Lines if missing; errors here
            // are shown as a message box.
            chooseItem.AfterTryGetRecord += (s, e) =>
            {
                try
                {
                    var item = viewClassification.GetSelected<Classification>();

                    item.DistributionTaxWtCode = e.Record[WithholdingTax.FieldsName.WTCode].ToString();
                    item.DistributionTaxWtName = e.Record[WithholdingTax.FieldsName.WTName].ToString();
                    if (!_gridEditClass.Lines.Contains(item)) _gridEditClass.Lines.Add(item);

                    viewClassification.BestFitColumns();
                }
                catch (Exception exc)
                {
                    ShowMessageError(exc);
                }
            };
        }

        /// <summary>
        /// Any add or change reported by the wrapper puts the form in edit mode, so the next OK
        /// click saves instead of closing.
        /// </summary>
        private void _gridEditClass_OnChangeList(object sender, EventArgs e)
        {
            try
            {
                UpdateFormMode(cmdOK, BoFormMode.EdtiMode);
                SetTextButtonTranslation(cmdOK, BoFormMode.EdtiMode);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// After any cell edit the form switches to edit mode. It also keeps the rule that
        /// NotCreateSalesOrder can be true only while AllowBillingByC1 is true. Example: a row has
        /// both true and the user unchecks AllowBillingByC1; NotCreateSalesOrder is then set to
        /// false too and the grid is refreshed.
        /// </summary>
        private void ViewClassification_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                if (view == null) return;
                var classification = view.GetSelected<Classification>();
                if (classification == null) return;
                // The value is checked only when the focused column is AllowBillingByC1; a true
                // value leaves NotCreateSalesOrder as it is.
                if (IsEdtitingAllowBillingByC1(view) && !e.Value.To<bool>()) UncheckedNotCreateSalesOrder(classification, view);
                UpdateFormMode(cmdOK, BoFormMode.EdtiMode);
                SetTextButtonTranslation(cmdOK, BoFormMode.EdtiMode);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Runs before the wrapper removes a row. ValidIfExistContractLinked throws when the row
        /// may not be removed, and setting e.Cancel then keeps the row. When no row is selected the
        /// removal goes ahead unchecked.
        /// </summary>
        private void GridEditClass_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var item = viewClassification.GetSelected<Classification>();
                if (item == null) return;
                item.ValidIfExistContractLinked();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Decides, before an editor opens, whether the focused cell may be edited. The type column
        /// is refused with a message when the row has a linked contract. AllowBillingByC1 and
        /// NotCreateSalesOrder are refused without a message when the service reports a linked
        /// contract. All other columns open normally.
        /// </summary>
        private void ViewClassification_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var classification = viewClassification.GetSelected<Classification>();
                if (classification == null) return;
                if (IsEdtitingTypeId(viewClassification) && classification.HasContractLinked())
                    throw new Exception("Não é possível alterar o tipo da classificação [{0}]-[{1}]. Há contrato vinculado.".i18n(classification.Id, classification.Name));
                if (IsEditingAllowBillingByC1(viewClassification) || IsEditingNotCreateSalesOrder(viewClassification))
                    e.Cancel = _classificationService.ExistContractLinkedAtClassification(classification.Id);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Checks a value before it is committed. Setting NotCreateSalesOrder to true requires
        /// AllowBillingByC1 to be true already on the row; otherwise the editor is marked invalid
        /// with the error text and the value is not committed. Setting it to false is always
        /// accepted.
        /// </summary>
        private void ViewClassification_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                if (view == null) return;
                var classification = view.GetSelected<Classification>();
                if (classification == null) return;
                if (IsEdtitingNotCreateSalesOrder(view) && e.Value.To<bool>())
                {
                    if (!classification.AllowBillingByC1)
                        throw new Exception("Faturar pelo ContractPlus deve estar habilitado.".i18n());
                }
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// Each of these helpers compares the focused column's FieldName with one Classification
        /// field name; they read FocusedColumn without a null check.
        /// </summary>
        private static bool IsEdtitingTypeId(GridView view)
        {
            return view.FocusedColumn.FieldName == Classification.FieldsName.TypeId;
        }

        private static bool IsEdtitingNotCreateSalesOrder(GridView view)
        {
            return Classification.FieldsName.NotCreateSalesOrder.Equals(view.FocusedColumn.FieldName);
        }

        private static bool IsEdtitingAllowBillingByC1(GridView view)
        {
            return Classification.FieldsName.AllowBillingByC1.Equals(view.FocusedColumn.FieldName);
        }

        private static bool IsEditingAllowBillingByC1(GridView view)
        {
            return Classification.FieldsName.AllowBillingByC1 == (view.FocusedColumn.FieldName);
        }

        private static bool IsEditingNotCreateSalesOrder(GridView view)
        {
            return Classification.FieldsName.NotCreateSalesOrder == (view.FocusedColumn.FieldName);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception exc)
            {
                ShowMessageError(exc);
            }
        }

        /// <summary>
        /// In view mode OK closes the form with DialogResult.OK. In edit mode it validates names,
        /// saves every line and returns to view mode, and the form stays open. If validation or
        /// saving throws, the message is shown and the form stays in edit mode, so the user can
        /// correct and press OK again.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormMode == BoFormMode.ViewMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // Runs before SaveLines, so a blank name stops the whole batch before anything
                    // is written.
                    AssertName(_gridEditClass.Lines);

                    DBContractOne.SaveLines(_gridEditClass.Lines);

                    ShowSucessfullMessage("Operação realizada com sucesso.".i18n());

                    UpdateFormMode(cmdOK, BoFormMode.ViewMode);
                    SetTextButtonTranslation(cmdOK, BoFormMode.ViewMode);
                }
            }
            catch (Exception exc)
            {
                ShowMessageError(exc);
            }
        }

        /// <summary>
        /// Rows marked Delete are skipped, so a deleted row with an empty name does not block the
        /// save. The first other row whose name is null, empty or whitespace throws. An empty list
        /// passes.
        /// </summary>
        private void AssertName(IList<Classification> listClassification)
        {
            foreach (var classificationName in listClassification.Where(c =>
                         c.StateRecord != eState.Delete))
            {
                if (string.IsNullOrWhiteSpace(classificationName.Name))
                    throw new Exception("É obrigatório informar o nome da classificação.".i18n());
            }
        }

        /// <summary>
        /// The property is set directly on the object, so RefreshDataSource is needed for the grid
        /// to show the cleared checkbox.
        /// </summary>
        private void UncheckedNotCreateSalesOrder(Classification classification,
            GridView view)
        {
            classification.NotCreateSalesOrder = false;
            view.GridControl.RefreshDataSource();
        }

         /// <summary>
         /// Localizes the form caption, the buttons, the group panel text and the grid popup menu;
         /// InitializeForm calls it once after wiring.
         /// </summary>
         public void SetAllText()
        {
            this.SetText();
            cmdCancel.SetText();
            cmdOK.SetText();
            cmdTypeDocs.SetText();
            viewClassification.SetGroupPanelText();    
            cmdProductType.SetText();
            viewClassification.LocalizePopUpMenu();
        }

        /// <summary>
        /// Gives the OK button the caption for the mode: the OK text in view mode and the update
        /// text in edit mode; other modes leave the caption as it is. The ampersand marks the
        /// access key.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.ViewMode:
                    pButton.Text = "&OK".i18n();
                    break;
                case BoFormMode.EdtiMode:
                    pButton.Text = "&Atualizar".i18n();
                    break;
            }
        }

        /// <summary>
        /// Disposes components only when called from Dispose with disposing true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the grid and the four bottom-anchored buttons. The view allows
        /// multi-select, which CmdTypeDocsOnClick handles by clearing the selection. Grouping is
        /// disabled and column auto width is off, so BestFitColumns sets column widths.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOK = new Button();
            this.grdClassification = new DataGrid();
            this.viewClassification = new GridView();
            this.cmdCancel = new Button();
            this.cmdTypeDocs = new Button();
            this.cmdProductType = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdClassification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewClassification)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(6, 317);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // grdClassification
            // 
            this.grdClassification.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdClassification.DontSavePosition = false;
            this.grdClassification.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdClassification.Location = new System.Drawing.Point(6, 6);
            this.grdClassification.MainView = this.viewClassification;
            this.grdClassification.Name = "grdClassification";
            this.grdClassification.Size = new System.Drawing.Size(609, 305);
            this.grdClassification.TabIndex = 5;
            this.grdClassification.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewClassification});
            // 
            // viewClassification
            // 
            this.viewClassification.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewClassification.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewClassification.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewClassification.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewClassification.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewClassification.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewClassification.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewClassification.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewClassification.GridControl = this.grdClassification;
            this.viewClassification.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewClassification.Name = "viewClassification";
            this.viewClassification.OptionsCustomization.AllowGroup = false;
            this.viewClassification.OptionsSelection.MultiSelect = true;
            this.viewClassification.OptionsView.ColumnAutoWidth = false;
            this.viewClassification.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(87, 317);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "&Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdTypeDocs
            // 
            this.cmdTypeDocs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdTypeDocs.Location = new System.Drawing.Point(170, 317);
            this.cmdTypeDocs.Name = "cmdTypeDocs";
            this.cmdTypeDocs.Size = new System.Drawing.Size(120, 23);
            this.cmdTypeDocs.TabIndex = 5;
            this.cmdTypeDocs.Text = "&Tipos de Documento";
            // 
            // cmdProductType
            // 
            this.cmdProductType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdProductType.Location = new System.Drawing.Point(296, 317);
            this.cmdProductType.Name = "cmdProductType";
            this.cmdProductType.Size = new System.Drawing.Size(172, 23);
            this.cmdProductType.TabIndex = 5;
            this.cmdProductType.Text = "&Restrição por Tipo de Produto";
            // 
            // ClassificationForm
            // 
            this.AcceptButton = this.cmdOK;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 352);
            this.Controls.Add(this.grdClassification);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdProductType);
            this.Controls.Add(this.cmdTypeDocs);
            this.IconOptions.ShowIcon = false;
            this.KeyPreview = true;
            this.Name = "ClassificationForm";
            this.Text = "Classificação de Contrato";
            ((System.ComponentModel.ISupportInitialize)(this.grdClassification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewClassification)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
