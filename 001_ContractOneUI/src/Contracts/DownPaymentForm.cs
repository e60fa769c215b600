/*
 * Edits one contract down payment in a dialog. The constructor checks write permission, resolves
 * repositories and services, and binds the down payment's fields to controls through the binds
 * map. InitializeForm then builds the look-ups, grids and read-only state before it copies the
 * record into the controls. Look-up callbacks write the chosen partner and payment method straight
 * into currDownPay, while other edits reach it only when FillClass runs on OK. Documents and their
 * attachments are in-memory lists on currDownPay: removal drops never-saved rows and marks others
 * Deleted, and the row filters hide those. OK saves through the down payment service according to
 * the form mode, and files written for viewing are deleted on Dispose.
 */
using ContractOne.UI.Helpers;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Helpers;
using Obberel.DI.B1.PaymentMethods;
using Obberel.DI.B1.PaymentTerms;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using ContractOne.DI.Contracts.ContractDownPayments;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.FileHelpers;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DependencyInjection;
using ContractOne.UI.Contracts.ContractCompanySources;
using ContractOne.DI.Archives;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings;
using ContractOne.Common.Localizations;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Data.Mask.Internal;
using DevExpress.XtraTab;

namespace ContractOne.UI.Contracts
{
    /// <summary>
    /// Implements IFormLanguage through SetAllText, which the constructor calls right after
    /// InitializeComponent so that every label and button is translated before any data is loaded.
    /// </summary>
    public class DownPaymentForm : Obberel.UI.Form, IFormLanguage
    {
        #region Services,Variables

        private readonly IContractRepository _contractRepository;
        private readonly IPaymentMethodRepository _paymentMethodRepository;
        private readonly IContractDownPaymentService _downPaymentService;
        private readonly IFileHelper _fileHelper;
        private readonly IAdministrationSboService _administrationSboService;
        /// <summary>
        /// The record being edited. Every look-up callback reads it and writes into it, so it must
        /// be assigned before InitializeForm runs. It is replaced by a fresh object after a
        /// successful add.
        /// </summary>
        private ContractDownPayment currDownPay = null;
        private readonly LinkedButtonHelper _lnkButtonHelper;
        /// <summary>
        /// Starts as an empty object; FormatContract sets its Id and replaces it with the loaded
        /// contract. Its AllowChangePartner flag, CompanyId and customer flag then drive the
        /// partner fields, the company shown and the partner query.
        /// </summary>
        private ContractOne.DI.Contracts.Contract _contract;
        /// <summary>
        /// Maps ContractDownPayment field names to the controls that show them. SetBinds fills it,
        /// and FillControls, FillClass, SetReadOny and the change handler all walk this same map,
        /// so a field missing here is neither shown nor saved by those calls.
        /// </summary>
        private readonly Dictionary<string, Control> binds = new Dictionary<string, Control>();
        /// <summary>
        /// Full paths of the temporary copies written by ViewFile; Dispose deletes each one and
        /// then empties the list.
        /// </summary>
        private readonly List<string> _viewedTempFiles = new List<string>();

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.TabControl tabControl1;
        private XtraTabPage pageContent;
        private EditDateTime editDateTimeReleaseDate;
        private StaticText staticText1;
        private LinkedButton lnkCardCode;
        private EditText txtCardCode;
        private LinkedButton lnkDocEntry;
        private EditText txtDocEntry;
        private StaticText lblComments;
        private EditMemo txtComments;
        private EditTextButton txtCompanyName;
        private EditTextButton txtAlternateNumber;
        private LinkedButton lnkContract;
        private EditText txtContractId;
        private StaticText lblAlternateNumber;
        private StaticText lblContractId;
        private StaticText lblCardCode;
        private EditDateTime txtDueDate;
        private EditText txtCompanyId;
        private StaticText lblDocDate;
        private Obberel.UI.ComboBox cboStatus;
        private StaticText lblCompany;
        private StaticText lblStatus;
        private StaticText lblDocTotal;
        private EditText txtDocTotal;
        private StaticText staticText3;
        private StaticText lblId;
        private EditText txtId;
        private XtraTabPage pageDocument;
        private SpliContainer spliContainer1;
        private Obberel.UI.DataGrid gridDoc;
        private GridView gridViewDoc;
        private Obberel.UI.Button buttonRemoveDoc;
        private Obberel.UI.Button buttonNewDoc;
        private StaticText staticText11;
        private Obberel.UI.Button buttonRemoveAttachFile;
        private Obberel.UI.Button buttonNewAttachFile;
        private Obberel.UI.DataGrid gridAttach;
        private GridView gridViewAtach;
        private StaticText lblAttach;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAttach;
        private System.Windows.Forms.ToolStripMenuItem abrirArquivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visualizarArquivoToolStripMenuItem;
        private Obberel.UI.Button btnCntCompSource;
        private EditTextButton txtPaymentMethodDesc;
        private EditText txtPaymentMethodCode;
        private StaticText lblPeyMethod;
        private EditTextButton txtGroupName;
        private EditText txtGroupNum;
        private StaticText staticTextGroupNum;
        private EditTextButton txtCardName;

        #endregion

        public DownPaymentForm(ContractDownPayment pDownPayment, BoFormMode pMode)
        {
            // Runs before any control exists, with true as the third argument, so nothing below
            // runs if the check fails in a way that throws.
            Permission.HasPermission(Security.ContractDownPayment, PermissionType.Write, true);

            // Must come before SetAllText and SetBinds, since both touch the controls it creates.
            InitializeComponent();
            SetAllText();
            _contractRepository = AppContractOneKernel.Resolve<IContractRepository>(this);
            _paymentMethodRepository = AppContractOneKernel.Resolve<IPaymentMethodRepository>(this);
            _downPaymentService = AppContractOneKernel.Resolve<IContractDownPaymentService>(this);
            _administrationSboService = AppContractOneKernel.Resolve<IAdministrationSboService>(this);
            _fileHelper = AppContractOneKernel.Resolve<IFileHelper>(this);
            _lnkButtonHelper = new LinkedButtonHelper();

            // With AcceptButton and CancelButton set, Enter and Escape trigger the OK and Cancel
            // handlers.
            KeyPreview = true;
            AutoSize = true;
            AcceptButton = cmdOk;
            CancelButton = cmdCancel;
            // Sets the caller's mode before binding, so the change handler registered in SetBinds
            // starts from that mode; the OK caption is set to match.
            UpdateFormMode(cmdOk, pMode);
            SetTextButtonTranslation(cmdOk, pMode);
            currDownPay = pDownPayment;
            // Runs the service's user check against the contract id of the record passed in,
            // before any look-up or grid is built.
            _downPaymentService.ValidClassificationUser(currDownPay.ContractId);
            // A blank contract object is needed because FormatContract assigns only its Id and
            // then reloads it through the repository.
            _contract = DBContractOne.CreateObject<ContractOne.DI.Contracts.Contract>();
            SetBinds();
            // Hands currDownPay to the bound controls before InitializeForm, whose SetReadOny and
            // FillControls walk the same binds map.
            binds.SetDataSourceInformation(currDownPay);
            InitializeForm();
            this.Activate();
        }

        /// <summary>
        /// FormatContract must run before FormatBusinessPartner, because the partner query reads
        /// _contract to choose clients or suppliers. All look-ups and grids are set up before
        /// FillControls, so their handlers are already attached when values arrive.
        /// </summary>
        private void InitializeForm()
        {
            var db = new DBContractOne();
            lnkDocEntry.LinkedObjectType = BoLinkedObject.Document;
            // Fills the status combo from ContractStatus rows, passing PendingApproval as the
            // third argument.
            ComboBoxExtentionAdapter.FillValuesBy<ContractStatus, ContractStatusEnum>(cboStatus, db, ContractStatusEnum.PendingApproval);
            FormatDonwPaymentTotal();
            FormatContract();
            FormatCompany();
            FormatBusinessPartner();
            FormatGroupNum();
            FormatPaymentMethodCode();
            FormatGrid(db);
            // Any down payment not pending approval opens read-only. This comes after FormatGrid,
            // so it can turn the grid's editable columns back off.
            if (!currDownPay.IsPendingApproval())
                SetReadOny();

            // For a record whose StateRecord is the enum default, the contract fields are
            // disabled. A stored payment method the partner lacks is cleared on currDownPay before
            // FillControls, so the cleared code never reaches the text box.
            if (currDownPay.StateRecord == default(eState))
            {
                SetContractReadOnly();
                RemovePayMethodIfNoExistInPartner();
            }

            FillControls();
            // The company is not bound: shown is the down payment's, or the contract's while it has none (its look-up names it).
            txtCompanyId.Text = (currDownPay.CompanyId == 0 ? _contract.CompanyId : currDownPay.CompanyId).To<string>();
            // Runs after FillControls and overrides the bound payment-term code. Edit and Find
            // modes re-show GroupCode; any other mode takes the partner's own GroupNum.
            PrivateControlsByPartner();
            _lnkButtonHelper.SetContract(lnkContract, txtContractId);
        }

        /// <summary>
        /// Applies the company's configured sum decimals to the total box. When SumDec is zero or
        /// null, DecimalPlaces is left as the designer set it.
        /// </summary>
        private void FormatDonwPaymentTotal()
        {
            string companyDb = Program.GetCompanyDb();
            AdministrationSbo adminSbo = _administrationSboService.GetAdministrationSbo(companyDb);
            if (!ContractOne.Domain.Extensions.ConvertionsExtensions.IsZeroOrNull(adminSbo.SumDec))
                txtDocTotal.DecimalPlaces = (int)adminSbo.SumDec;
        }

        private void FormatGrid(DBContractOne db)
        {
            FormatDocs(db);
            FormatAttach(db);
        }

        /// <summary>
        /// Adds only the file name and extension columns, both read-only. The handlers mark edited
        /// rows as modified and hide rows marked Deleted.
        /// </summary>
        private void FormatAttach(DBContractOne db)
        {
            gridViewAtach.Columns.AddVisible(ContractDownPaymentDocumentAttach.FieldsName.FileName,
                ContractDownPaymentDocumentAttach.FieldsDescription.FileName);
            gridViewAtach.Columns.AddVisible(ContractDownPaymentDocumentAttach.FieldsName.ExtensionFile,
            ContractDownPaymentDocumentAttach.FieldsDescription.ExtensionFile);
            gridViewAtach.SetEditable(new List<string>() { ContractDownPaymentDocumentAttach.FieldsName.FileName, ContractDownPaymentDocumentAttach.FieldsName.ExtensionFile }, false);
            this.gridViewAtach.CellValueChanged += GridViewAtach_CellValueChanged;
            this.gridViewAtach.CustomRowFilter += GridViewAtach_CustomRowFilter;
        }

        /// <summary>
        /// The DataSource must be the attachment List that FillAttachments assigns, because the row
        /// index is used against that list. Deleted rows stay in the list so a save can process
        /// them, but they vanish from view. Other rows are left to the grid's own filtering because
        /// Handled stays false.
        /// </summary>
        private void GridViewAtach_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            List<ContractDownPaymentDocumentAttach> _AttList = this.gridAttach.DataSource as List<ContractDownPaymentDocumentAttach>;
            if (_AttList[e.ListSourceRow].StateRecord == eState.Deleted)
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Flags the focused row, which is the row being edited, as modified so that a save writes
        /// the change; errors go to the status bar.
        /// </summary>
        private void GridViewAtach_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                ContractDownPaymentDocumentAttach attach = this.gridViewAtach.GetFocusedRow() as ContractDownPaymentDocumentAttach;
                if (attach == null) return;
                attach.SetModifyState();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Columns come from the entity's metadata; the two Id columns are hidden and only
        /// Description and Comments are editable. DataSourceChanged and FocusedRowChanged both
        /// reload the attachment grid, so it always shows the focused document's list.
        /// </summary>
        private void FormatDocs(DBContractOne db)
        {
            gridViewDoc.FormatGrid<ContractDownPaymentDocument>(db);
            gridViewDoc.SetVisible(new System.Collections.Generic.List<string>() { ContractDownPaymentDocument.FieldsName.Id, ContractDownPaymentDocument.FieldsName.ContractDownPaymentDocumentId }, false);
            gridViewDoc.SetEditable(new System.Collections.Generic.List<string>() { ContractDownPaymentDocument.FieldsName.Description, ContractDownPaymentDocument.FieldsName.Comments }, true);
            this.gridViewDoc.CustomRowFilter += GridViewDoc_CustomRowFilter;
            this.gridViewDoc.CellValueChanged += GridViewDoc_CellValueChanged;
            this.gridViewDoc.FocusedRowChanged += GridViewDoc_FocusedRowChanged;
            this.gridViewDoc.DataSourceChanged += GridViewDoc_DataSourceChanged;
        }

        /// <summary>
        /// Marks the focused document as modified after a Description or Comments edit; with no
        /// focused row it does nothing.
        /// </summary>
        private void GridViewDoc_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                ContractDownPaymentDocument doc = this.gridViewDoc.GetFocusedRow() as ContractDownPaymentDocument;
                if (doc == null) return;
                doc.SetModifyState();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
        /// <summary>
        /// Same hiding of Deleted rows as for attachments, indexed into the List that
        /// FillGridDocuments binds from currDownPay.Documents.
        /// </summary>
        private void GridViewDoc_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            List<ContractDownPaymentDocument> _DocList = this.gridDoc.DataSource as List<ContractDownPaymentDocument>;
            if (_DocList[e.ListSourceRow].StateRecord == eState.Deleted)
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Raised when FillGridDocuments rebinds, so the attachment grid follows the newly focused
        /// document or clears when there is none.
        /// </summary>
        private void GridViewDoc_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                FillAttachments();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Each change of the focused document swaps the attachment grid to that document's
        /// Attachments list.
        /// </summary>
        private void GridViewDoc_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillAttachments();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Disables only the contract id and alternate number, so the contract look-up can't be
        /// used; the other fields stay editable.
        /// </summary>
        private void SetContractReadOnly()
        {
            txtContractId.Enabled = false;
            txtAlternateNumber.Enabled = false;
        }

        /// <summary>
        /// Locks every bound control, then the unbound look-up boxes and all four document and
        /// attachment buttons. It also reverts the grid columns that FormatDocs made editable, so
        /// it must run after FormatGrid.
        /// </summary>
        private void SetReadOny()
        {
            binds.SetReadOnly();
            txtAlternateNumber.Properties.ReadOnly = true;
            txtAlternateNumber.Enabled = false;
            txtComments.Properties.ReadOnly = true;
            buttonNewAttachFile.Enabled = false;
            buttonRemoveAttachFile.Enabled = false;
            buttonNewDoc.Enabled = false;
            buttonRemoveDoc.Enabled = false;
            txtGroupName.Enabled = false;
            txtPaymentMethodDesc.Enabled = false;
            txtCardCode.Enabled = false;
            txtCardName.Enabled = false;
            var list = new List<string>() { ContractDownPaymentDocument.FieldsName.Description, ContractDownPaymentDocument.FieldsName.Comments };
            gridViewDoc.SetEditable(list, false);
        }

        #region LOV
        /// <summary>
        /// Look-up over all CompanySource rows, pairing the company id with its name.
        /// FormatContract disables both boxes, so the company shown changes only through the
        /// contract pick or the company-source dialog.
        /// </summary>
        private void FormatCompany()
        {
            CompanySource company = ContractOne.DI.Factory.DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(company, false);
            new ChooseFromListHelper(txtCompanyId, txtCompanyName, query, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, LanguageExtension.i18n("Empresas")) { VisbleColumns = { CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName } };
        }

        /// <summary>
        /// Payment-term look-up on the company database from Program.GetCompanyDb, pairing GroupNum
        /// with the term name.
        /// </summary>
        private void FormatGroupNum()
        {
            PaymentTerm paymentTerm = new PaymentTerm(Program.GetCompanyDb());
            var query = new TableQuery(paymentTerm, false);
            var cfl = new ChooseFromListHelper(txtGroupNum, txtGroupName, query, PaymentTerm.FieldsName.GroupNum, PaymentTerm.FieldsName.PymntGroup, LanguageExtension.i18n("Condições de pagamento"));
        }

        /// <summary>
        /// The initial query lists every payment method, but BeforeTryGetRecord swaps in a query
        /// limited to the current partner each time the look-up runs.
        /// </summary>
        private void FormatPaymentMethodCode()
        {
            PaymentMethod paymentMethod = new(Program.GetCompanyDb());
            var query = new TableQuery(paymentMethod, false);
            var cfl = new ChooseFromListHelper(txtPaymentMethodCode, txtPaymentMethodDesc, query, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript, LanguageExtension.i18n("Formas de pagamento")) { VisbleColumns = { PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript } };
            cfl.BeforeTryGetRecord += ChoosePaymentMethod_BeforeTryGetRecord;
            // Besides filling the bound text box, this reloads the picked method by key and writes
            // its code straight onto currDownPay.
            cfl.AfterTryGetRecord += (sender, e) =>
            {
                var payMethCod = e.Record[PaymentMethod.FieldsName.PayMethCod];
                var payMethod = DBContractOne.GetByKey<PaymentMethod>(payMethCod);
                currDownPay.PayMethCod = payMethod.PayMethCod;
            };
        }

        /// <summary>
        /// Cancels the look-up with an error when no partner code is entered. Otherwise it replaces
        /// the query with the partner's payment methods, so a method not linked to that partner
        /// can't be picked.
        /// </summary>
        private void ChoosePaymentMethod_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtCardCode.Text))
                    throw new Exception(LanguageExtension.i18n("Parceiro de negócio não encontrado"));

                // The partner is read from the text box rather than from currDownPay, so a code
                // typed but not yet saved is used.
                var companyDb = Program.GetCompanyDb();
                (sender as ChooseFromListHelper).Query = _paymentMethodRepository.GetPaymentMethodQueryByPartner(companyDb, txtCardCode.Text);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Reloads _contract by id. Its AllowChangePartner flag enables or disables the partner
        /// boxes, and the company boxes are always disabled. The contract look-up lists only
        /// contracts from the current user's query whose status is pending approval.
        /// </summary>
        private void FormatContract()
        {
            _contract.Id = currDownPay.ContractId;
            _contract = _contractRepository.GetByKey(_contract);
            txtCardCode.Enabled = txtCardName.Enabled = _contract.AllowChangePartner;
            txtCompanyId.Enabled = txtCompanyName.Enabled = false;

            var query = ContractOne.DI.Contracts.Contract.GetQuery(_contract, Program.GetUserName());
            // Adds a status filter of PendingApproval as an integer, so contracts in any other
            // status are never offered.
            query.Where.Add(new QueryParam(_contract.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.ContractStatusId], ((int)ContractStatusEnum.PendingApproval).To<int>()));

            var cfl = new ChooseFromListHelper(txtContractId,
                                               txtAlternateNumber,
                                               query,
                                               ContractOne.DI.Contracts.Contract.FieldsName.Id,
                                               ContractOne.DI.Contracts.Contract.FieldsName.AlternateNumber,
                                               LanguageExtension.i18n("Lista de Contratos"))
            { VisbleColumns = { ContractOne.DI.Contracts.Contract.FieldsName.Id, ContractOne.DI.Contracts.Contract.FieldsName.AlternateNumber, ContractOne.DI.Contracts.Contract.FieldsName.CardCode, ContractOne.DI.Contracts.Contract.FieldsName.CardName, ContractOne.DI.Contracts.Contract.FieldsName.DocTotal } };
            // Clears every field that depends on the contract before a new pick, so values from
            // the previous contract can't survive a failed pick.
            cfl.BeforeTryGetRecord += (s, e) =>
            {
                txtCardCode.Text = string.Empty;
                txtCardName.Text = string.Empty;
                txtCompanyId.Text = string.Empty;
                txtCompanyName.Text = string.Empty;
                txtAlternateNumber.Text = string.Empty;
                txtPaymentMethodCode.Text = string.Empty;
                txtPaymentMethodDesc.Text = string.Empty;
                txtGroupNum.Text = string.Empty;
                txtGroupName.Text = string.Empty;
            };
            cfl.AfterTryGetRecord += (s, e) =>
            {
                try
                {
                    // Values already on currDownPay win over the contract's; a company id of zero
                    // or an empty card code or name falls back to the contract. For example, a
                    // down payment with CompanyId 0 on a contract with CompanyId 3 shows company 3
                    // and its name.
                    var cnt = DBContractOne.GetByKey<ContractOne.DI.Contracts.Contract>(e.Record[ContractOne.DI.Contracts.Contract.FieldsName.Id].To<int>(), LanguageExtension.i18n("Contrato"));
                    var companyId = decimal.Zero.Equals(currDownPay.CompanyId) ? cnt.CompanyId : currDownPay.CompanyId;
                    var company = DBContractOne.GetByKey<CompanySource>(companyId, LanguageExtension.i18n("Empresa"));
                    txtCardCode.Text = string.IsNullOrEmpty(currDownPay.CardCode) ? cnt.CardCode : currDownPay.CardCode;
                    txtCardName.Text = string.IsNullOrEmpty(currDownPay.CardName) ? cnt.CardName : currDownPay.CardName;
                    txtCompanyId.Text = companyId.To<string>();
                    txtCompanyName.Text = company.CompanyName;
                    txtAlternateNumber.Text = cnt.AlternateNumber;
                    // Refreshes the payment-term code for the partner just shown, or re-shows
                    // GroupCode in Edit and Find modes.
                    PrivateControlsByPartner();


                }
                catch (Exception ex)
                {
                    ShowMessageError(ex, false);
                }
            };
        }


        /// <summary>
        /// After a pick, the card code and name go straight onto currDownPay. Any failure shows the
        /// error and cancels the pick.
        /// </summary>
        private void FormatBusinessPartner()
        {
            var query = GetPartenerQuery();
            var cfl = new ChooseFromListHelper(txtCardCode, txtCardName, query, BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, LanguageExtension.i18n("Procurar por Parceiros de Negócios"))
            { VisbleColumns = { BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName } };
            cfl.AfterTryGetRecord += (sender, e) =>
            {
                try
                {
                    // Reloads the partner by the picked code so that the stored code and name come
                    // from the partner record, not the grid row.
                    var obj = DBContractOne.GetByKey<BusinessPartner>(e.Record[BusinessPartner.FieldsName.CardCode]);
                    currDownPay.CardCode = obj.CardCode;
                    currDownPay.CardName = obj.CardName;
                    // A stored method is checked against the new partner and cleared on
                    // currDownPay only if the partner lacks it. The method boxes are cleared in
                    // both cases.
                    if (!string.IsNullOrEmpty(currDownPay.PayMethCod))
                    {
                        RemovePayMethodIfNoExistInPartner();
                        txtPaymentMethodCode.Text = string.Empty;
                        txtPaymentMethodDesc.Text = string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex, false);
                    e.Cancel = true;
                }
            };

        }

        /// <summary>
        /// Customer contracts list clients and all others list suppliers, and only partners whose
        /// validFor flag is Yes are offered. It reads _contract, so it must run after
        /// FormatContract.
        /// </summary>
        private TableQuery GetPartenerQuery()
        {
            BusinessPartner obj = DBContractOne.CreateObject<BusinessPartner>();

            var query = new TableQuery(obj, false);
            eCardType cardType = _contract.IsConstumerContract() ? eCardType.Client : eCardType.Supplier;
            query.Where.Add(new QueryParam(obj.Collumns[BusinessPartner.FieldsName.CardType], CardTypeClass.ToStringEnum(cardType)));
            query.Where.Add(new QueryParam(obj.Collumns[BusinessPartner.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes)));
            return query;
        }
        /// <summary>
        /// Shows the partner's own payment-term number in the code box; the name box is left to the
        /// look-up helper.
        /// </summary>
        private void FillPayTerms(BusinessPartner pPartner)
        {
            txtGroupNum.Text = pPartner.GroupNum.To<string>();
        }

        /// <summary>
        /// In Edit or Find mode the stored GroupCode is shown. In any other mode, Add included, the
        /// partner named in txtCardCode is loaded from the company database and its GroupNum
        /// replaces the term.
        /// </summary>
        private void PrivateControlsByPartner()
        {


            if (FormMode == BoFormMode.Edit || FormMode == BoFormMode.Find)
            {
                txtGroupNum.Text = currDownPay.GroupCode.To<string>();

            }
            else
            {
                var companyDb = Program.GetCompanyDb();
                var partner = B1Helper.GetBusinessPartner(txtCardCode.Text, companyDb);
                FillPayTerms(partner);
            }
        }
        #endregion

        /// <summary>
        /// Twelve fields are bound. Company id, alternate number and the description boxes are not,
        /// so their text never reaches currDownPay through FillClass.
        /// </summary>
        private void SetBinds()
        {
            binds.Add(ContractDownPayment.FieldsName.ContractId, txtContractId);
            binds.Add(ContractDownPayment.FieldsName.Id, txtId);
            binds.Add(ContractDownPayment.FieldsName.DocEntry, txtDocEntry);
            binds.Add(ContractDownPayment.FieldsName.StatusId, cboStatus);
            binds.Add(ContractDownPayment.FieldsName.DueDate, txtDueDate);
            binds.Add(ContractDownPayment.FieldsName.GroupCode, txtGroupNum);
            binds.Add(ContractDownPayment.FieldsName.PayMethCod, txtPaymentMethodCode);
            binds.Add(ContractDownPayment.FieldsName.Comments, txtComments);
            binds.Add(ContractDownPayment.FieldsName.DocTotal, txtDocTotal);
            binds.Add(ContractDownPayment.FieldsName.ReleaseDate, editDateTimeReleaseDate);
            binds.Add(ContractDownPayment.FieldsName.CardCode, txtCardCode);
            binds.Add(ContractDownPayment.FieldsName.CardName, txtCardName);

            // Any value change in a bound control lifts a View form to Update, so that OK saves
            // instead of just closing.
            binds.OnChangeValue((s, e) =>
            {
                UpdateStateForm();
            });
        }

        /// <summary>
        /// Only View is promoted; Add, Update, Edit and Find stay as they are. The caption is
        /// refreshed either way, so View becomes Update with the update caption on OK.
        /// </summary>
        public void UpdateStateForm()
        {
            if (FormMode == BoFormMode.View)
                UpdateFormMode(cmdOk, BoFormMode.Update);
            SetTextButtonTranslation(cmdOk, FormMode);
        }

        /// <summary>
        /// Copies the bound controls back into currDownPay. It is called only on OK, just before
        /// saving.
        /// </summary>
        private void FillClass()
        {
            binds.FillClass(currDownPay);
        }

        /// <summary>
        /// Shows currDownPay in the bound controls, then loads and binds its documents.
        /// </summary>
        private void FillControls()
        {
            binds.FillControls(currDownPay);
            FillDocuments();
        }

        #region Documents

        /// <summary>
        /// Has currDownPay fill its Documents collection before the grid is bound, so the grid
        /// shows the loaded list.
        /// </summary>
        private void FillDocuments()
        {
            currDownPay.FillDocuments();
            FillGridDocuments();
        }
        private void FillGridDocuments()
        {
            // Clearing first forces a real rebind even when the same list object is assigned
            // again, as AddDocument does, and this raises DataSourceChanged, which reloads the
            // attachments.
            gridDoc.DataSource = null;
            gridDoc.DataSource = currDownPay.Documents;
            gridDoc.RefreshDataSource();
            gridViewDoc.RefreshData();
            gridViewDoc.BestFitColumns();
        }

        #endregion

        /// <summary>
        /// Loads the partner for currDownPay.CardCode from the connection's company database, then
        /// the partner's payment methods using its DBName.
        /// </summary>
        private void RemovePayMethodIfNoExistInPartner()
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            BusinessPartner partner = B1Helper.GetBusinessPartner(currDownPay.CardCode, companyDb);
            List<BussinessPartnerPaymentMethod> paymeths = B1Helper.GetBusinessPartnerPayMethod(partner.CardCode, partner.DBName);
            // When no method of the partner has a PymCode equal to PayMethCod, the code is cleared
            // on the record only and a note goes to the status bar; the text box is not touched
            // here.
            if (!paymeths.Any(c => c.PymCode == currDownPay.PayMethCod))
            {
                currDownPay.PayMethCod = string.Empty;
                SetTextOnStatusBar(LanguageExtension.i18n("Removido o meio de pagamento por não estar atribuído ao cadastro do parceiro."));
            }

        }

        /// <summary>
        /// Returns null only when valid is false; otherwise a missing contract throws, with its
        /// number in the message.
        /// </summary>
        private DI.Contracts.Contract GetContract(int contractId, bool valid = true)
        {
            var cnt = _contractRepository.Get(contractId);
            if (valid && cnt == null)
                throw new Exception(LanguageExtension.i18n("Contrato Nº [{0}] não encontrado.", contractId));

            return cnt;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        #region CLICK OK

        /// <summary>
        /// Find and View just close with OK. Other modes ask for confirmation and copy the controls
        /// into currDownPay before saving. Add inserts and Update or Edit updates through the
        /// service, and both close the dialog with OK. Any exception shows a message and leaves the
        /// form open with its data.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // This early exit closes Find and View before the confirmation question.
                if (FormMode == BoFormMode.Find || FormMode == BoFormMode.View)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                    return;
                }
                string msg = LanguageExtension.i18n("Deseja salvar o adiantamento?");
                if (MessageBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Must come before the service calls, since edits typed into bound controls have
                // lived only in the controls until now.
                FillClass();
                switch (FormMode)
                {
                    case BoFormMode.Add:
                        // The success message reads currDownPay.Id after AddDownPayment returns.
                        _downPaymentService.AddDownPayment(currDownPay);
                        MessageBox(LanguageExtension.i18n("Adiantamento de Nº: {0} gravado com sucesso!", currDownPay.Id), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The form is reset to a blank record in Add mode, with all unbound boxes
                        // cleared, before the dialog closes with OK.
                        currDownPay = DBContractOne.CreateObject<ContractDownPayment>();
                        FillControls();
                        txtCardCode.Text = string.Empty;
                        txtCardName.Text = string.Empty;
                        txtCompanyId.Text = string.Empty;
                        txtCompanyName.Text = string.Empty;
                        txtAlternateNumber.Text = string.Empty;
                        txtPaymentMethodCode.Text = string.Empty;
                        txtPaymentMethodDesc.Text = string.Empty;
                        txtGroupNum.Text = string.Empty;
                        txtGroupName.Text = string.Empty;
                        UpdateFormMode(cmdOk, BoFormMode.Add);
                        SetTextButtonTranslation(cmdOk, BoFormMode.Add);
                        txtContractId.Focus();
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                        break;
                    case BoFormMode.Update:
                    case BoFormMode.Edit:
                        // Update and Edit both go through UpdateDownPayment, and the record is
                        // then reloaded by key before the form switches to View.
                        _downPaymentService.UpdateDownPayment(currDownPay);
                        currDownPay.GetByKey();
                        ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                        UpdateFormMode(cmdOk, BoFormMode.View);
                        SetTextButtonTranslation(cmdOk, BoFormMode.View);
                        txtContractId.Focus();
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                        break;
                    case BoFormMode.View:
                    case BoFormMode.Find:
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                // Restores the normal cursor whether the save succeeded, failed or was declined.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region ATTACHMENT MENU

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
        /// Saves the focused attachment to a path the user picks, filtered by its extension; for
        /// example, ExtensionFile .pdf gives the filter *.pdf and the default extension pdf. The
        /// stored Archive row must exist, or the method throws before the dialog opens.
        /// </summary>
        private void OpenFile()
        {
            ContractDownPaymentDocumentAttach attach = gridViewAtach.GetFocusedRow() as ContractDownPaymentDocumentAttach;
            if (attach == null)
                throw new Exception(LanguageExtension.i18n("Selecione um anexo"));
            Archive file = null;
            file = DBContractOne.GetByKey<Archive>(attach.ArchiveId);
            if (file == null)
                throw new Exception(LanguageExtension.i18n("Arquivo não encontrado"));
            string filter = "Anexo|*" + attach.ExtensionFile;
            // A null extension becomes empty before the leading dot is trimmed, so DefaultExt is
            // never null.
            SaveFileDialog sfd = new SaveFileDialog() { Filter = filter, DefaultExt = (attach.ExtensionFile ?? string.Empty).TrimStart('.') };
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                // An attachment in the default state is written from the stored Archive row; any
                // other is written from its in-memory stream.
                if (attach.StateRecord == default(eState))
                    File.WriteAllBytes(sfd.FileName, file.File.ToArray());
                else
                    File.WriteAllBytes(sfd.FileName, attach.Archive.ToArray());

                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
        }
        #endregion

        #region VISUALIZAR MENU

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
        /// Always writes the bytes of the stored Archive row, not the in-memory stream, and then
        /// opens the copy with the app registered for its type.
        /// </summary>
        private void ViewFile()
        {
            ContractDownPaymentDocumentAttach attach = gridViewAtach.GetFocusedRow() as ContractDownPaymentDocumentAttach;
            if (attach == null)
                throw new Exception(LanguageExtension.i18n("Selecione um anexo"));
            Archive file = null;
            file = DBContractOne.GetByKey<Archive>(attach.ArchiveId);
            if (file == null)
                throw new Exception(LanguageExtension.i18n("Arquivo não encontrado"));

            // GetTempFileName creates an empty file, which is removed once the name is taken, and
            // the copy goes to a second path that takes the attachment's extension so the default
            // app can be chosen by type. The copy is removed when the form is disposed.
            var path = Path.GetTempFileName();
            var destPath = Path.ChangeExtension(path, attach.ExtensionFile);
            File.Delete(path);
            File.WriteAllBytes(destPath, file.File.ToArray());
            _viewedTempFiles.Add(destPath);
            DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(destPath);
        }
        #endregion

        #region DOC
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
        /// Appends a blank document to currDownPay.Documents, rebinds the grid and marks the record
        /// modified. The form mode is not changed here, unlike the removal paths, which call
        /// UpdateStateForm.
        /// </summary>
        private void AddDocument()
        {
            ContractDownPaymentDocument row = DBContractOne.CreateObject<ContractDownPaymentDocument>();
            currDownPay.Documents.Add(row);
            FillGridDocuments();
            currDownPay.SetModifyState();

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
        /// A document with state Created is dropped from the list outright. Any other document is
        /// marked Deleted, so the row filter hides it while it stays in the list for the save.
        /// </summary>
        private void RemoveDocument()
        {
            ContractDownPaymentDocument doc = gridViewDoc.GetFocusedRow() as ContractDownPaymentDocument;
            if (doc == null)
                throw new Exception(LanguageExtension.i18n("Selecione uma linha"));
            if (doc.StateRecord == eState.Created)
                currDownPay.Documents.Remove(doc);
            else
                doc.StateRecord = eState.Deleted;
            // Marks the record modified and lifts a View form to Update, so that OK saves the
            // removal.
            currDownPay.SetModifyState();
            UpdateStateForm();
            gridViewDoc.RefreshData();
        }
        #endregion

        #region ATTACH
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
        /// Requires a focused document and reads the chosen file whole into a MemoryStream on a new
        /// attachment. For example, picking report.pdf stores the name report.pdf and the extension
        /// .pdf. The document and the down payment are both marked modified.
        /// </summary>
        private void CreateAttachFile()
        {

            ContractDownPaymentDocument doc = gridViewDoc.GetFocusedRow() as ContractDownPaymentDocument;
            if (doc == null)
                throw new Exception(LanguageExtension.i18n("Selecione um documento"));
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                ContractDownPaymentDocumentAttach attach = DBContractOne.CreateObject<ContractDownPaymentDocumentAttach>();
                var array = File.ReadAllBytes(dialog.FileName);
                // The length check runs with 100 as its limit argument; if it throws, nothing is
                // added to the document.
                _fileHelper.ValidFileLenght(array.Length, 100);
                attach.Archive = new MemoryStream(array);
                attach.FileName = Path.GetFileName(dialog.FileName);
                attach.ExtensionFile = Path.GetExtension(dialog.FileName);
                doc.Attachments.Add(attach);
                doc.SetModifyState();
                currDownPay.SetModifyState();
                UpdateStateForm();
            }
            // The attachment grid is reloaded even when the file dialog was cancelled.
            FillAttachments();

        }
        #endregion

        /// <summary>
        /// Binds the attachment grid to the focused document's own Attachments list, so additions
        /// and removals change that document directly. With no focused document, the grid is
        /// cleared.
        /// </summary>
        private void FillAttachments()
        {
            ContractDownPaymentDocument doc = gridViewDoc.GetFocusedRow() as ContractDownPaymentDocument;
            if (doc == null)
            {
                gridAttach.DataSource = null;
                return;
            }
            gridAttach.DataSource = doc.Attachments;
            gridViewAtach.RefreshData();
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
        /// Needs both a focused document and a focused attachment. A Created attachment is dropped
        /// from the list; any other is marked Deleted and then hidden by the row filter.
        /// </summary>
        private void RemoveAttachFile()
        {
            ContractDownPaymentDocument doc = gridViewDoc.GetFocusedRow() as ContractDownPaymentDocument;
            if (doc == null)
                throw new Exception(LanguageExtension.i18n("Selecione um documento"));
            ContractDownPaymentDocumentAttach attach = gridViewAtach.GetFocusedRow() as ContractDownPaymentDocumentAttach;
            if (attach == null)
                throw new Exception(LanguageExtension.i18n("Selecione um anexo"));

            if (attach.StateRecord == eState.Created)
                doc.Attachments.Remove(attach);
            else
                attach.StateRecord = eState.Deleted;
            // Marks both the document and the down payment modified and lifts View to Update
            // before the grid reloads.
            doc.SetModifyState();
            currDownPay.SetModifyState();
            UpdateStateForm();
            FillAttachments();
        }

        private void btnCntCompSource_Click(object sender, EventArgs e)
        {
            try
            {
                ShowCompanySourceListForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Opens the list without blocking, for the contract of currDownPay, and throws if that
        /// contract is missing. The result comes back only through FormClosed.
        /// </summary>
        private void ShowCompanySourceListForm()
        {
            var cnt = GetContract(currDownPay.ContractId);
            var form = new ContractCompanySourceListForm(cnt);
            form.Show();
            form.FormClosed += FormCntCompSource_FormClosed;
        }

        /// <summary>
        /// Acts only if this form is still open and the list closed with OK and a selection. The
        /// chosen company source's payment method is kept only if it is linked to the current
        /// partner; otherwise it becomes empty. Both values go to currDownPay through
        /// SetCompanySourceBy and are echoed into the text boxes.
        /// </summary>
        private void FormCntCompSource_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                var frm = sender as ContractCompanySourceListForm;
                if (!this.IsDisposed && frm != null && DialogResult.OK.Equals(frm.DialogResult))
                {
                    ContractCompanySource obj = frm.SelectedCntCompSource;
                    if (obj == null) return;
                    var companySourceId = obj.CompanySourceId;
                    string payMethCod = GetPayMethCodIfLinkedToPartner(txtCardCode.Text, obj.PayMethCod);
                    currDownPay.SetCompanySourceBy(companySourceId, payMethCod);
                    currDownPay.SetModifyState();
                    txtCompanyId.Text = companySourceId.ToString();
                    txtPaymentMethodCode.Text = payMethCod;
                    this.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                }
            }
            catch (Exception ex) { ShowMessageError(ex, false); }
        }

        /// <summary>
        /// Returns payMethCod when the repository reports it linked to cardCode in the company
        /// database, otherwise an empty string; for example, a code not linked to the typed partner
        /// yields empty.
        /// </summary>
        private string GetPayMethCodIfLinkedToPartner(string cardCode, string payMethCod)
        {
            string companyDb = Program.GetCompanyDb();
            return _paymentMethodRepository.IsLinkedToPartner(companyDb, cardCode, payMethCod) ? payMethCod : string.Empty;
        }

        #region INTERFACES IMPLEMENTATIONS

        /// <summary>
        /// Translates each text control. The two date editors then get the mask for the current
        /// culture, replacing the fixed day/month/year pattern set in the designer.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            staticTextGroupNum.SetText();
            btnCntCompSource.SetText();
            btnCntCompSource.SetToolTipTitle();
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
            lblId.SetText();
            staticText3.SetText();
            lblDocTotal.SetText();
            lblStatus.SetText();
            lblDocDate.SetText();
            lblCardCode.SetText();
            lblContractId.SetText();
            lblAlternateNumber.SetText();
            lblComments.SetText();
            staticText1.SetText();
            lblPeyMethod.SetText();
            pageContent.SetText();
            cmdCancel.SetText();
            cmdOk.SetText();
            var cultureName = System.Globalization.CultureInfo.CurrentCulture.Name;
            editDateTimeReleaseDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(cultureName));
            txtDueDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(cultureName);
         }
        /// <summary>
        /// Sets the OK caption by mode; Update and Edit share the update caption, and Find leaves
        /// the text unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.View:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.Add:
                    pButton.Text = LanguageExtension.i18n("&Inserir");
                    break;
                case BoFormMode.Update:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
                case BoFormMode.Edit:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }

        }

        #endregion

        /// <summary>
        /// The temporary files from ViewFile are deleted only on explicit disposal. A file that is
        /// locked or denied is skipped silently, so the remaining files are still tried and
        /// disposal finishes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                foreach (var tempFile in _viewedTempFiles)
                {
                    try { File.Delete(tempFile); }
                    catch (IOException) { }
                    catch (UnauthorizedAccessException) { }
                }
                _viewedTempFiles.Clear();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: a header tab with the down payment fields, and a second tab split
        /// between the document grid and the attachment grid, whose context menu holds the save and
        /// view commands.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmdOk = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.pageContent = new DevExpress.XtraTab.XtraTabPage();
            this.txtCardName = new Obberel.UI.EditTextButton();
            this.txtGroupName = new Obberel.UI.EditTextButton();
            this.txtGroupNum = new Obberel.UI.EditText();
            this.staticTextGroupNum = new Obberel.UI.StaticText();
            this.txtPaymentMethodDesc = new Obberel.UI.EditTextButton();
            this.txtPaymentMethodCode = new Obberel.UI.EditText();
            this.lblPeyMethod = new Obberel.UI.StaticText();
            this.editDateTimeReleaseDate = new Obberel.UI.EditDateTime();
            this.staticText1 = new Obberel.UI.StaticText();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.txtCardCode = new Obberel.UI.EditText();
            this.lnkDocEntry = new Obberel.UI.LinkedButton();
            this.txtDocEntry = new Obberel.UI.EditText();
            this.lblComments = new Obberel.UI.StaticText();
            this.txtComments = new Obberel.UI.EditMemo();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtAlternateNumber = new Obberel.UI.EditTextButton();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.lblAlternateNumber = new Obberel.UI.StaticText();
            this.lblContractId = new Obberel.UI.StaticText();
            this.lblCardCode = new Obberel.UI.StaticText();
            this.txtDueDate = new Obberel.UI.EditDateTime();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.lblDocDate = new Obberel.UI.StaticText();
            this.cboStatus = new Obberel.UI.ComboBox();
            this.lblCompany = new Obberel.UI.StaticText();
            this.lblStatus = new Obberel.UI.StaticText();
            this.lblDocTotal = new Obberel.UI.StaticText();
            this.txtDocTotal = new Obberel.UI.EditText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.lblId = new Obberel.UI.StaticText();
            this.txtId = new Obberel.UI.EditText();
            this.pageDocument = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.gridDoc = new Obberel.UI.DataGrid();
            this.gridViewDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonRemoveDoc = new Obberel.UI.Button();
            this.buttonNewDoc = new Obberel.UI.Button();
            this.staticText11 = new Obberel.UI.StaticText();
            this.buttonRemoveAttachFile = new Obberel.UI.Button();
            this.buttonNewAttachFile = new Obberel.UI.Button();
            this.gridAttach = new Obberel.UI.DataGrid();
            this.contextMenuStripAttach = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.abrirArquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualizarArquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridViewAtach = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblAttach = new Obberel.UI.StaticText();
            this.btnCntCompSource = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.pageContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaymentMethodDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaymentMethodCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeReleaseDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeReleaseDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocEntry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDueDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDueDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).BeginInit();
            this.pageDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAttach)).BeginInit();
            this.contextMenuStripAttach.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAtach)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(9, 276);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(90, 276);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(9, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.pageContent;
            this.tabControl1.Size = new System.Drawing.Size(739, 258);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageContent,
            this.pageDocument});
            // 
            // pageContent
            // 
            this.pageContent.Controls.Add(this.txtCardName);
            this.pageContent.Controls.Add(this.txtGroupName);
            this.pageContent.Controls.Add(this.txtGroupNum);
            this.pageContent.Controls.Add(this.staticTextGroupNum);
            this.pageContent.Controls.Add(this.txtPaymentMethodDesc);
            this.pageContent.Controls.Add(this.txtPaymentMethodCode);
            this.pageContent.Controls.Add(this.lblPeyMethod);
            this.pageContent.Controls.Add(this.editDateTimeReleaseDate);
            this.pageContent.Controls.Add(this.staticText1);
            this.pageContent.Controls.Add(this.lnkCardCode);
            this.pageContent.Controls.Add(this.lnkDocEntry);
            this.pageContent.Controls.Add(this.lblComments);
            this.pageContent.Controls.Add(this.txtComments);
            this.pageContent.Controls.Add(this.txtCompanyName);
            this.pageContent.Controls.Add(this.txtAlternateNumber);
            this.pageContent.Controls.Add(this.lnkContract);
            this.pageContent.Controls.Add(this.txtContractId);
            this.pageContent.Controls.Add(this.lblAlternateNumber);
            this.pageContent.Controls.Add(this.lblContractId);
            this.pageContent.Controls.Add(this.lblCardCode);
            this.pageContent.Controls.Add(this.txtDueDate);
            this.pageContent.Controls.Add(this.txtCompanyId);
            this.pageContent.Controls.Add(this.txtCardCode);
            this.pageContent.Controls.Add(this.lblDocDate);
            this.pageContent.Controls.Add(this.cboStatus);
            this.pageContent.Controls.Add(this.lblCompany);
            this.pageContent.Controls.Add(this.lblStatus);
            this.pageContent.Controls.Add(this.lblDocTotal);
            this.pageContent.Controls.Add(this.staticText3);
            this.pageContent.Controls.Add(this.lblId);
            this.pageContent.Controls.Add(this.txtDocTotal);
            this.pageContent.Controls.Add(this.txtDocEntry);
            this.pageContent.Controls.Add(this.txtId);
            this.pageContent.Name = "pageContent";
            this.pageContent.Size = new System.Drawing.Size(732, 231);
            this.pageContent.Text = "Adiantamento";
            // 
            // txtCardName
            // 
            this.txtCardName.DataSourceInformation = null;
            this.txtCardName.Location = new System.Drawing.Point(241, 32);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardName.Properties.Appearance.Options.UseFont = true;
            this.txtCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardName.Properties.AutoHeight = false;
            this.txtCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCardName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Properties.EditFormat.FormatString = "f0";
            this.txtCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardName.Size = new System.Drawing.Size(223, 17);
            this.txtCardName.TabIndex = 83;
            // 
            // txtGroupName
            // 
            this.txtGroupName.DataSourceInformation = null;
            this.txtGroupName.Location = new System.Drawing.Point(241, 78);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtGroupName.Properties.Appearance.Options.UseFont = true;
            this.txtGroupName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtGroupName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtGroupName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtGroupName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtGroupName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtGroupName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtGroupName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtGroupName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtGroupName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtGroupName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtGroupName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtGroupName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtGroupName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtGroupName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtGroupName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtGroupName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtGroupName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtGroupName.Properties.AutoHeight = false;
            this.txtGroupName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtGroupName.Properties.DisplayFormat.FormatString = "f0";
            this.txtGroupName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtGroupName.Properties.EditFormat.FormatString = "f0";
            this.txtGroupName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtGroupName.Size = new System.Drawing.Size(223, 17);
            this.txtGroupName.TabIndex = 80;
            // 
            // txtGroupNum
            // 
            this.txtGroupNum.DataSourceInformation = null;
            this.txtGroupNum.Location = new System.Drawing.Point(140, 78);
            this.txtGroupNum.Name = "txtGroupNum";
            this.txtGroupNum.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtGroupNum.Properties.Appearance.Options.UseFont = true;
            this.txtGroupNum.Properties.Appearance.Options.UseTextOptions = true;
            this.txtGroupNum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtGroupNum.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtGroupNum.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtGroupNum.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtGroupNum.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtGroupNum.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtGroupNum.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtGroupNum.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtGroupNum.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtGroupNum.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtGroupNum.Properties.AutoHeight = false;
            this.txtGroupNum.Properties.DisplayFormat.FormatString = "f0";
            this.txtGroupNum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtGroupNum.Properties.EditFormat.FormatString = "f0";
            this.txtGroupNum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtGroupNum.Size = new System.Drawing.Size(97, 17);
            this.txtGroupNum.TabIndex = 79;
            // 
            // staticTextGroupNum
            // 
            this.staticTextGroupNum.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticTextGroupNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticTextGroupNum.LinkedTo = this.txtGroupNum;
            this.staticTextGroupNum.Location = new System.Drawing.Point(1, 78);
            this.staticTextGroupNum.Name = "staticTextGroupNum";
            this.staticTextGroupNum.Size = new System.Drawing.Size(139, 17);
            this.staticTextGroupNum.TabIndex = 81;
            this.staticTextGroupNum.Text = "Condição de Pagamento";
            // 
            // txtPaymentMethodDesc
            // 
            this.txtPaymentMethodDesc.DataSourceInformation = null;
            this.txtPaymentMethodDesc.Location = new System.Drawing.Point(241, 102);
            this.txtPaymentMethodDesc.Name = "txtPaymentMethodDesc";
            this.txtPaymentMethodDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPaymentMethodDesc.Properties.Appearance.Options.UseFont = true;
            this.txtPaymentMethodDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPaymentMethodDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPaymentMethodDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPaymentMethodDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPaymentMethodDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPaymentMethodDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPaymentMethodDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPaymentMethodDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPaymentMethodDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPaymentMethodDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPaymentMethodDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPaymentMethodDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPaymentMethodDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPaymentMethodDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPaymentMethodDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPaymentMethodDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPaymentMethodDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPaymentMethodDesc.Properties.AutoHeight = false;
            this.txtPaymentMethodDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPaymentMethodDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtPaymentMethodDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPaymentMethodDesc.Properties.EditFormat.FormatString = "f0";
            this.txtPaymentMethodDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPaymentMethodDesc.Size = new System.Drawing.Size(223, 17);
            this.txtPaymentMethodDesc.TabIndex = 78;
            // 
            // txtPaymentMethodCode
            // 
            this.txtPaymentMethodCode.DataSourceInformation = null;
            this.txtPaymentMethodCode.Location = new System.Drawing.Point(140, 102);
            this.txtPaymentMethodCode.Name = "txtPaymentMethodCode";
            this.txtPaymentMethodCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPaymentMethodCode.Properties.Appearance.Options.UseFont = true;
            this.txtPaymentMethodCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPaymentMethodCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPaymentMethodCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPaymentMethodCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPaymentMethodCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPaymentMethodCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPaymentMethodCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPaymentMethodCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPaymentMethodCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPaymentMethodCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPaymentMethodCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPaymentMethodCode.Properties.AutoHeight = false;
            this.txtPaymentMethodCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtPaymentMethodCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPaymentMethodCode.Properties.EditFormat.FormatString = "f0";
            this.txtPaymentMethodCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPaymentMethodCode.Size = new System.Drawing.Size(97, 17);
            this.txtPaymentMethodCode.TabIndex = 77;
            // 
            // lblPeyMethod
            // 
            this.lblPeyMethod.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblPeyMethod.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblPeyMethod.LinkedTo = this.txtPaymentMethodCode;
            this.lblPeyMethod.Location = new System.Drawing.Point(1, 102);
            this.lblPeyMethod.Name = "lblPeyMethod";
            this.lblPeyMethod.Size = new System.Drawing.Size(139, 17);
            this.lblPeyMethod.TabIndex = 76;
            this.lblPeyMethod.Text = "Forma de Pagamento";
            // 
            // editDateTimeReleaseDate
            // 
            this.editDateTimeReleaseDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editDateTimeReleaseDate.DataSourceInformation = null;
            this.editDateTimeReleaseDate.EditValue = null;
            this.editDateTimeReleaseDate.Location = new System.Drawing.Point(619, 76);
            this.editDateTimeReleaseDate.Name = "editDateTimeReleaseDate";
            this.editDateTimeReleaseDate.Properties.Appearance.Options.UseTextOptions = true;
            this.editDateTimeReleaseDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeReleaseDate.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.editDateTimeReleaseDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editDateTimeReleaseDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editDateTimeReleaseDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeReleaseDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editDateTimeReleaseDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeReleaseDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editDateTimeReleaseDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeReleaseDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editDateTimeReleaseDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editDateTimeReleaseDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.editDateTimeReleaseDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.editDateTimeReleaseDate.Properties.Mask.ShowPlaceHolders = false;
            this.editDateTimeReleaseDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.editDateTimeReleaseDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.editDateTimeReleaseDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.editDateTimeReleaseDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.editDateTimeReleaseDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.editDateTimeReleaseDate.Size = new System.Drawing.Size(110, 20);
            this.editDateTimeReleaseDate.TabIndex = 74;
            // 
            // staticText1
            // 
            this.staticText1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText1.LinkedTo = this.editDateTimeReleaseDate;
            this.staticText1.Location = new System.Drawing.Point(491, 76);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(128, 20);
            this.staticText1.TabIndex = 75;
            this.staticText1.Text = "Lançamento";
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.BusinessPartner;
            this.lnkCardCode.LinkedTo = this.txtCardCode;
            this.lnkCardCode.Location = new System.Drawing.Point(118, 32);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(16, 14);
            this.lnkCardCode.TabIndex = 54;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            this.txtCardCode.Location = new System.Drawing.Point(140, 32);
            this.txtCardCode.Name = "txtCardCode";
            this.txtCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardCode.Properties.Appearance.Options.UseFont = true;
            this.txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardCode.Properties.AutoHeight = false;
            this.txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Properties.EditFormat.FormatString = "f0";
            this.txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Size = new System.Drawing.Size(97, 17);
            this.txtCardCode.TabIndex = 52;
            // 
            // lnkDocEntry
            // 
            this.lnkDocEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkDocEntry.LinkedTo = this.txtDocEntry;
            this.lnkDocEntry.Location = new System.Drawing.Point(577, 35);
            this.lnkDocEntry.Name = "lnkDocEntry";
            this.lnkDocEntry.Size = new System.Drawing.Size(20, 14);
            this.lnkDocEntry.TabIndex = 73;
            this.lnkDocEntry.Text = "linkedButton1";
            // 
            // txtDocEntry
            // 
            this.txtDocEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDocEntry.DataSourceInformation = null;
            this.txtDocEntry.DataType = Obberel.UI.BoDataType.Integer;
            this.txtDocEntry.Enabled = false;
            this.txtDocEntry.Location = new System.Drawing.Point(619, 35);
            this.txtDocEntry.Name = "txtDocEntry";
            this.txtDocEntry.Properties.AllowMouseWheel = false;
            this.txtDocEntry.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDocEntry.Properties.Appearance.Options.UseFont = true;
            this.txtDocEntry.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDocEntry.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDocEntry.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDocEntry.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDocEntry.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDocEntry.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDocEntry.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDocEntry.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDocEntry.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDocEntry.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDocEntry.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDocEntry.Properties.AutoHeight = false;
            this.txtDocEntry.Properties.DisplayFormat.FormatString = "f0";
            this.txtDocEntry.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDocEntry.Properties.EditFormat.FormatString = "f0";
            this.txtDocEntry.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDocEntry.Properties.Mask.EditMask = "f0";
            this.txtDocEntry.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDocEntry.Size = new System.Drawing.Size(110, 17);
            this.txtDocEntry.TabIndex = 55;
            // 
            // lblComments
            // 
            this.lblComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblComments.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblComments.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblComments.LinkedTo = this.txtComments;
            this.lblComments.Location = new System.Drawing.Point(1, 126);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(139, 96);
            this.lblComments.TabIndex = 72;
            this.lblComments.Text = "Observações";
            // 
            // txtComments
            // 
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtComments.DataSourceInformation = null;
            this.txtComments.Location = new System.Drawing.Point(140, 126);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(324, 96);
            this.txtComments.TabIndex = 48;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Location = new System.Drawing.Point(241, 55);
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
            this.txtCompanyName.Size = new System.Drawing.Size(223, 17);
            this.txtCompanyName.TabIndex = 46;
            // 
            // txtAlternateNumber
            // 
            this.txtAlternateNumber.DataSourceInformation = null;
            this.txtAlternateNumber.Location = new System.Drawing.Point(343, 9);
            this.txtAlternateNumber.Name = "txtAlternateNumber";
            this.txtAlternateNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAlternateNumber.Properties.Appearance.Options.UseFont = true;
            this.txtAlternateNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtAlternateNumber.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAlternateNumber.Properties.AutoHeight = false;
            this.txtAlternateNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtAlternateNumber.Properties.DisplayFormat.FormatString = "f0";
            this.txtAlternateNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAlternateNumber.Properties.EditFormat.FormatString = "f0";
            this.txtAlternateNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAlternateNumber.Size = new System.Drawing.Size(121, 17);
            this.txtAlternateNumber.TabIndex = 47;
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(118, 9);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(16, 14);
            this.lnkContract.TabIndex = 71;
            this.lnkContract.Text = "linkedButton1";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.Integer;
            this.txtContractId.Location = new System.Drawing.Point(140, 9);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.AllowMouseWheel = false;
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.EditFormat.FormatString = "f0";
            this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.Mask.EditMask = "f0";
            this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtContractId.Size = new System.Drawing.Size(97, 17);
            this.txtContractId.TabIndex = 45;
            // 
            // lblAlternateNumber
            // 
            this.lblAlternateNumber.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblAlternateNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblAlternateNumber.LinkedTo = this.txtAlternateNumber;
            this.lblAlternateNumber.Location = new System.Drawing.Point(243, 9);
            this.lblAlternateNumber.Name = "lblAlternateNumber";
            this.lblAlternateNumber.Size = new System.Drawing.Size(100, 17);
            this.lblAlternateNumber.TabIndex = 64;
            this.lblAlternateNumber.Text = "Nº do Alternativo";
            // 
            // lblContractId
            // 
            this.lblContractId.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblContractId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblContractId.LinkedTo = this.txtContractId;
            this.lblContractId.Location = new System.Drawing.Point(1, 9);
            this.lblContractId.Name = "lblContractId";
            this.lblContractId.Size = new System.Drawing.Size(139, 17);
            this.lblContractId.TabIndex = 70;
            this.lblContractId.Text = "Nº do Contrato";
            // 
            // lblCardCode
            // 
            this.lblCardCode.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCardCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCardCode.LinkedTo = this.txtCardCode;
            this.lblCardCode.Location = new System.Drawing.Point(1, 32);
            this.lblCardCode.Name = "lblCardCode";
            this.lblCardCode.Size = new System.Drawing.Size(139, 17);
            this.lblCardCode.TabIndex = 50;
            this.lblCardCode.Text = "Parceiro de Negócio";
            // 
            // txtDueDate
            // 
            this.txtDueDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDueDate.DataSourceInformation = null;
            this.txtDueDate.EditValue = null;
            this.txtDueDate.Location = new System.Drawing.Point(619, 99);
            this.txtDueDate.Name = "txtDueDate";
            this.txtDueDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDueDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDueDate.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.txtDueDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDueDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDueDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDueDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDueDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDueDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDueDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDueDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDueDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtDueDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtDueDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtDueDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtDueDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtDueDate.Size = new System.Drawing.Size(110, 20);
            this.txtDueDate.TabIndex = 60;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Enabled = false;
            this.txtCompanyId.Location = new System.Drawing.Point(140, 55);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(97, 17);
            this.txtCompanyId.TabIndex = 53;
            // 
            // lblDocDate
            // 
            this.lblDocDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDocDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblDocDate.LinkedTo = this.txtDueDate;
            this.lblDocDate.Location = new System.Drawing.Point(491, 99);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(128, 20);
            this.lblDocDate.TabIndex = 69;
            this.lblDocDate.Text = "Vencimento";
            // 
            // cboStatus
            // 
            this.cboStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboStatus.DataSourceInformation = null;
            this.cboStatus.Enabled = false;
            this.cboStatus.Location = new System.Drawing.Point(619, 55);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboStatus.Properties.Appearance.Options.UseFont = true;
            this.cboStatus.Properties.AutoHeight = false;
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.ValueDescription;
            this.cboStatus.Size = new System.Drawing.Size(110, 18);
            this.cboStatus.TabIndex = 57;
            this.cboStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // lblCompany
            // 
            this.lblCompany.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(1, 55);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(139, 17);
            this.lblCompany.TabIndex = 66;
            this.lblCompany.Text = "Empresa";
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblStatus.LinkedTo = this.cboStatus;
            this.lblStatus.Location = new System.Drawing.Point(491, 55);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(128, 18);
            this.lblStatus.TabIndex = 68;
            this.lblStatus.Text = "Status";
            // 
            // lblDocTotal
            // 
            this.lblDocTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocTotal.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDocTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblDocTotal.LinkedTo = this.txtDocTotal;
            this.lblDocTotal.Location = new System.Drawing.Point(487, 205);
            this.lblDocTotal.Name = "lblDocTotal";
            this.lblDocTotal.Size = new System.Drawing.Size(132, 17);
            this.lblDocTotal.TabIndex = 63;
            this.lblDocTotal.Text = "Total do Adiantamento";
            // 
            // txtDocTotal
            // 
            this.txtDocTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDocTotal.DataSourceInformation = null;
            this.txtDocTotal.DataType = Obberel.UI.BoDataType.Price;
            this.txtDocTotal.Location = new System.Drawing.Point(619, 205);
            this.txtDocTotal.Name = "txtDocTotal";
            this.txtDocTotal.Properties.AllowMouseWheel = false;
            this.txtDocTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDocTotal.Properties.Appearance.Options.UseFont = true;
            this.txtDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDocTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDocTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDocTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDocTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDocTotal.Properties.AutoHeight = false;
            this.txtDocTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtDocTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDocTotal.Properties.EditFormat.FormatString = "n2";
            this.txtDocTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDocTotal.Properties.Mask.EditMask = "n2";
            this.txtDocTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDocTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtDocTotal.Properties.MaskSettings.Set("mask", "n2");
            this.txtDocTotal.Size = new System.Drawing.Size(110, 17);
            this.txtDocTotal.TabIndex = 49;
            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText3.LinkedTo = this.txtDocEntry;
            this.staticText3.Location = new System.Drawing.Point(491, 35);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(128, 17);
            this.staticText3.TabIndex = 62;
            this.staticText3.Text = "Nº do Documento";
            // 
            // lblId
            // 
            this.lblId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblId.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblId.LinkedTo = this.txtId;
            this.lblId.Location = new System.Drawing.Point(491, 15);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(128, 17);
            this.lblId.TabIndex = 61;
            this.lblId.Text = "Nº do Adiantantameto";
            // 
            // txtId
            // 
            this.txtId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtId.DataSourceInformation = null;
            this.txtId.DataType = Obberel.UI.BoDataType.Integer;
            this.txtId.Enabled = false;
            this.txtId.Location = new System.Drawing.Point(619, 15);
            this.txtId.Name = "txtId";
            this.txtId.Properties.AllowMouseWheel = false;
            this.txtId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtId.Properties.Appearance.Options.UseFont = true;
            this.txtId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtId.Properties.AutoHeight = false;
            this.txtId.Properties.DisplayFormat.FormatString = "f0";
            this.txtId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtId.Properties.EditFormat.FormatString = "f0";
            this.txtId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtId.Properties.Mask.EditMask = "f0";
            this.txtId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtId.Properties.MaskSettings.Set("mask", "f0");
            this.txtId.Size = new System.Drawing.Size(110, 17);
            this.txtId.TabIndex = 56;
            // 
            // pageDocument
            // 
            this.pageDocument.Controls.Add(this.spliContainer1);
            this.pageDocument.Name = "pageDocument";
            this.pageDocument.Size = new System.Drawing.Size(732, 231);
            this.pageDocument.Text = "Documentos";
            // 
            // spliContainer1
            // 
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.gridDoc);
            this.spliContainer1.Panel1.Controls.Add(this.buttonRemoveDoc);
            this.spliContainer1.Panel1.Controls.Add(this.buttonNewDoc);
            this.spliContainer1.Panel1.Controls.Add(this.staticText11);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.buttonRemoveAttachFile);
            this.spliContainer1.Panel2.Controls.Add(this.buttonNewAttachFile);
            this.spliContainer1.Panel2.Controls.Add(this.gridAttach);
            this.spliContainer1.Panel2.Controls.Add(this.lblAttach);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(732, 231);
            this.spliContainer1.SplitterPosition = 369;
            this.spliContainer1.TabIndex = 6;
            this.spliContainer1.Text = "spliContainer4";
            // 
            // gridDoc
            // 
            this.gridDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDoc.DontSavePosition = false;
            this.gridDoc.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridDoc.Location = new System.Drawing.Point(3, 20);
            this.gridDoc.MainView = this.gridViewDoc;
            this.gridDoc.Name = "gridDoc";
            this.gridDoc.Size = new System.Drawing.Size(346, 179);
            this.gridDoc.TabIndex = 7;
            this.gridDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDoc});
            // 
            // gridViewDoc
            // 
            this.gridViewDoc.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDoc.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewDoc.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDoc.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDoc.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDoc.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDoc.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewDoc.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewDoc.GridControl = this.gridDoc;
            this.gridViewDoc.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewDoc.Name = "gridViewDoc";
            this.gridViewDoc.OptionsCustomization.AllowFilter = false;
            this.gridViewDoc.OptionsCustomization.AllowGroup = false;
            this.gridViewDoc.OptionsCustomization.AllowRowSizing = true;
            this.gridViewDoc.OptionsCustomization.AllowSort = false;
            this.gridViewDoc.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewDoc.OptionsDetail.ShowDetailTabs = false;
            this.gridViewDoc.OptionsView.ColumnAutoWidth = false;
            this.gridViewDoc.OptionsView.ShowGroupPanel = false;
            // 
            // buttonRemoveDoc
            // 
            this.buttonRemoveDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonRemoveDoc.Location = new System.Drawing.Point(274, 205);
            this.buttonRemoveDoc.Name = "buttonRemoveDoc";
            this.buttonRemoveDoc.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveDoc.TabIndex = 6;
            this.buttonRemoveDoc.Text = "Remover";
            this.buttonRemoveDoc.Click += new System.EventHandler(this.buttonRemoveDoc_Click);
            // 
            // buttonNewDoc
            // 
            this.buttonNewDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNewDoc.Location = new System.Drawing.Point(193, 205);
            this.buttonNewDoc.Name = "buttonNewDoc";
            this.buttonNewDoc.Size = new System.Drawing.Size(75, 23);
            this.buttonNewDoc.TabIndex = 5;
            this.buttonNewDoc.Text = "Novo";
            this.buttonNewDoc.Click += new System.EventHandler(this.buttonNewDoc_Click);
            // 
            // staticText11
            // 
            this.staticText11.Dock = System.Windows.Forms.DockStyle.Top;
            this.staticText11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText11.LinkedTo = null;
            this.staticText11.Location = new System.Drawing.Point(0, 0);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(369, 17);
            this.staticText11.TabIndex = 4;
            this.staticText11.Text = "Documentos do Adiantamento";
            // 
            // buttonRemoveAttachFile
            // 
            this.buttonRemoveAttachFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonRemoveAttachFile.Location = new System.Drawing.Point(267, 205);
            this.buttonRemoveAttachFile.Name = "buttonRemoveAttachFile";
            this.buttonRemoveAttachFile.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveAttachFile.TabIndex = 9;
            this.buttonRemoveAttachFile.Text = "Remover";
            this.buttonRemoveAttachFile.Click += new System.EventHandler(this.buttonRemoveAttachFile_Click);
            // 
            // buttonNewAttachFile
            // 
            this.buttonNewAttachFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNewAttachFile.Location = new System.Drawing.Point(186, 205);
            this.buttonNewAttachFile.Name = "buttonNewAttachFile";
            this.buttonNewAttachFile.Size = new System.Drawing.Size(75, 23);
            this.buttonNewAttachFile.TabIndex = 8;
            this.buttonNewAttachFile.Text = "Novo";
            this.buttonNewAttachFile.Click += new System.EventHandler(this.buttonNewAttachFile_Click);
            // 
            // gridAttach
            // 
            this.gridAttach.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAttach.ContextMenuStrip = this.contextMenuStripAttach;
            this.gridAttach.DontSavePosition = false;
            this.gridAttach.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAttach.Location = new System.Drawing.Point(0, 20);
            this.gridAttach.MainView = this.gridViewAtach;
            this.gridAttach.Name = "gridAttach";
            this.gridAttach.Size = new System.Drawing.Size(342, 179);
            this.gridAttach.TabIndex = 7;
            this.gridAttach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAtach});
            // 
            // contextMenuStripAttach
            // 
            this.contextMenuStripAttach.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abrirArquivoToolStripMenuItem,
            this.visualizarArquivoToolStripMenuItem});
            this.contextMenuStripAttach.Name = "contextMenuStrip1";
            this.contextMenuStripAttach.Size = new System.Drawing.Size(167, 48);
            // 
            // abrirArquivoToolStripMenuItem
            // 
            this.abrirArquivoToolStripMenuItem.Name = "abrirArquivoToolStripMenuItem";
            this.abrirArquivoToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.abrirArquivoToolStripMenuItem.Text = "Salvar arquivo";
            this.abrirArquivoToolStripMenuItem.Click += new System.EventHandler(this.abrirArquivoToolStripMenuItem_Click);
            // 
            // visualizarArquivoToolStripMenuItem
            // 
            this.visualizarArquivoToolStripMenuItem.Name = "visualizarArquivoToolStripMenuItem";
            this.visualizarArquivoToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.visualizarArquivoToolStripMenuItem.Text = "Visualizar arquivo";
            this.visualizarArquivoToolStripMenuItem.Click += new System.EventHandler(this.visualizarArquivoToolStripMenuItem_Click);
            // 
            // gridViewAtach
            // 
            this.gridViewAtach.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewAtach.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewAtach.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewAtach.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewAtach.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewAtach.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewAtach.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewAtach.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewAtach.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewAtach.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewAtach.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewAtach.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewAtach.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewAtach.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewAtach.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewAtach.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewAtach.GridControl = this.gridAttach;
            this.gridViewAtach.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewAtach.Name = "gridViewAtach";
            this.gridViewAtach.OptionsCustomization.AllowFilter = false;
            this.gridViewAtach.OptionsCustomization.AllowGroup = false;
            this.gridViewAtach.OptionsCustomization.AllowRowSizing = true;
            this.gridViewAtach.OptionsCustomization.AllowSort = false;
            this.gridViewAtach.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewAtach.OptionsDetail.ShowDetailTabs = false;
            this.gridViewAtach.OptionsView.ColumnAutoWidth = false;
            this.gridViewAtach.OptionsView.ShowGroupPanel = false;
            // 
            // lblAttach
            // 
            this.lblAttach.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAttach.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblAttach.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblAttach.LinkedTo = null;
            this.lblAttach.Location = new System.Drawing.Point(0, 0);
            this.lblAttach.Name = "lblAttach";
            this.lblAttach.Size = new System.Drawing.Size(357, 17);
            this.lblAttach.TabIndex = 6;
            this.lblAttach.Text = "Anexos do Adiantamento";
            // 
            // btnCntCompSource
            // 
            this.btnCntCompSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCntCompSource.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCntCompSource.Location = new System.Drawing.Point(588, 276);
            this.btnCntCompSource.Name = "btnCntCompSource";
            this.btnCntCompSource.Size = new System.Drawing.Size(158, 23);
            this.btnCntCompSource.TabIndex = 80;
            this.btnCntCompSource.Text = "Empresa Para Adiantamento";
            this.btnCntCompSource.ToolTipTitle = "Abrir pedido de venda no SAP.";
            this.btnCntCompSource.Click += new System.EventHandler(this.btnCntCompSource_Click);
            // 
            // DownPaymentForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 311);
            this.Controls.Add(this.btnCntCompSource);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "DownPaymentForm";
            this.Text = "Adiantamento do Contrato";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.pageContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaymentMethodDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaymentMethodCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeReleaseDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeReleaseDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlternateNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDueDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDueDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).EndInit();
            this.pageDocument.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAttach)).EndInit();
            this.contextMenuStripAttach.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAtach)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
