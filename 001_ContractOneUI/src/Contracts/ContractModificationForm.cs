/*
 * Shows and edits one contract modification together with its parent contract. The constructor
 * resolves its services from the kernel, loads the settings and the contract, and runs the
 * permission and add-mode checks. Only then does it build the UI in a fixed order: controls, mode,
 * texts, bindings, formatting, values and finally event handlers. Formatting creates the service,
 * readjust, date and disagreement page objects, each with this form and a document from its
 * service. Whether the contract is a customer contract decides the partner lookup filter, which
 * document buttons are shown and whether the readjust process appears. Three section totals feed
 * one combined document total.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.ContractModifications.Factories;
using ContractOne.UI.FormHelpers;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Sbo;
using ContractOne.UI.Contracts.ContractModifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.Framework;
using ContractOne.Common.Extentions;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;

namespace ContractOne.UI.Contracts;

public partial class ContractModificationForm : Obberel.UI.Form
{
    /// <summary>
    /// Each service is resolved in the constructor from AppContractOneKernel with this form passed
    /// in, and is held for the form's lifetime.
    /// </summary>
    private readonly IContractModificationService _contractModificationService;
    private readonly IContractModificationServiceAdditiveService _contractModificationServiceAdditiveService;
    private readonly IContractModificationReadjustAdditiveService _contractModificationReadjustAdditiveService;
    private readonly IContractModificationDateAdditiveService _contractModificationDateAdditiveService;
    private readonly IContractModificationDisagreementService _contractModificationDisagreementService;
    private readonly ISettingService _settingService;

    /// <summary>
    /// Internal rather than private, so other types in the assembly can reach it. The constructor
    /// uses it to load the parent contract.
    /// </summary>
    internal IContractService _contractService;
    internal LinkedButtonHelper _linkedButtonHelper;
    /// <summary>
    /// Maps ContractModification field names to the controls that show them. SetBinds fills it and
    /// FillControls reads it. Dictionary.Add throws on a repeated key, so each field may be bound
    /// only once.
    /// </summary>
    private readonly Dictionary<string, Control> _bind = new();

    /// <summary>
    /// The four process pages, created together in FormatServiceAdditivePage from documents that
    /// the matching services create or fetch for this modification.
    /// </summary>
    private ContractModificationServiceAdditivePage _serviceAdditivePage;
    private ContractModificationReadjustAdditivePage _readjustAdditivePage;
    private ContractModificationDateAdditivePage _dateAdditivePage;
    private ContractModificationDisagreementPage _disagreementAdditivePage;

    /// <summary>
    /// The document being edited. It is assigned in the constructor before anything reads it, and
    /// FormatControls reads its column sizes from it.
    /// </summary>
    internal ContractModification _contractModification { get; set; }
    /// <summary>
    /// Set from the loaded contract before InitializeComponent. It chooses customer or supplier
    /// partners, sales or purchase buttons, and whether the readjust process is hidden.
    /// </summary>
    internal bool IsCustomerContract { get; set; }
    internal readonly Contract _contract;
    internal readonly Setting _setting;

    internal Obberel.UI.LinkedButton linkedButton2;
    internal Obberel.UI.EditText txtDisagreementTotal;
    internal Obberel.UI.LinkedButton linkedButton1;
    internal Obberel.UI.LinkedButton contractBalanceLinkedButton;
    internal Obberel.UI.EditText txtAdditiveServiceTotal;
    internal Obberel.UI.EditText txtAdditiveReadjustTotal;
    internal Obberel.UI.EditMemo txtComments;
    internal DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
    internal DevExpress.XtraBars.PopupMenu popupMenu1;
    internal DevExpress.XtraBars.BarManager barManager1;
    internal DevExpress.XtraBars.BarButtonItem barButtonPurchaseQuotation;
    internal DevExpress.XtraBars.BarButtonItem barButtonPurchaseOrder;
    internal DevExpress.XtraBars.BarButtonItem barButtonPurchaseRequest;
    internal DevExpress.XtraBars.BarButtonItem barButtonSalesQuotation;
    internal DevExpress.XtraBars.BarButtonItem barButtonSalesOrder;
    internal Obberel.UI.Button cmdOk;
    internal System.Windows.Forms.ContextMenuStrip contextMenuServiceAdditiveAttach;
    internal System.Windows.Forms.ToolStripMenuItem menuItemServiceAdditiveAttachOpenFile;
    internal System.Windows.Forms.ToolStripMenuItem menuItemServiceAdditiveAttachViewFile;
    internal System.Windows.Forms.ContextMenuStrip contextMenuDisagreementAttach;
    internal System.Windows.Forms.ToolStripMenuItem menuItemDisagreementAttachOpenFile;
    internal System.Windows.Forms.ToolStripMenuItem menuItemDisagreementAttachViewFile;
    internal Obberel.UI.EditText txtContractModificationDocTotal;
    internal Obberel.UI.TabControl tabControlGridProcess;
    internal Obberel.UI.TabControl tabControlAdditiveService;
    internal DevExpress.XtraTab.XtraTabPage tabPageAdditiveServiceLine;
    internal Obberel.UI.LinkedButton lbDocEntry;
    internal Obberel.UI.EditText txtDocEntry;
    internal Obberel.UI.StaticText staticTextDocEntry;
    internal DevExpress.XtraEditors.DropDownButton buttonCopyFrom;
    internal Obberel.UI.DataGrid gridAdditiveServiceLine;
    internal DevExpress.XtraGrid.Views.Grid.GridView viewAdditiveServiceLine;
    internal DevExpress.XtraTab.XtraTabPage tabPageAdditiveServiceDocument;
    internal Obberel.UI.Button btnAdditiveServiceRemoveDoc;
    internal Obberel.UI.Button btnAdditiveServiceNewDoc;
    internal Obberel.UI.DataGrid grdAdditiveServiceDoc;
    internal DevExpress.XtraGrid.Views.Grid.GridView viewAdditiveServiceDoc;
    internal Obberel.UI.StaticText lblAdditiveServiceDocs;
    internal Obberel.UI.Button btnAdditiveServiceRemoveAttachFile;
    internal Obberel.UI.Button btnAdditiveServiceNewAttachFile;
    internal Obberel.UI.DataGrid grdAdditiveServiceAtach;
    internal DevExpress.XtraGrid.Views.Grid.GridView viewAdditiveServiceAtach;
    internal Obberel.UI.StaticText lblAdditiveServiceAttach;
    internal Obberel.UI.Button btnLineSelectionAdditiveReadjust;
    internal Obberel.UI.DataGrid gridAdditiveReadjustLine;
    internal DevExpress.XtraGrid.Views.Grid.GridView viewAdditiveReadjustLine;
    internal Obberel.UI.EditDateTime dtNewDateEnd;
    internal Obberel.UI.EditDateTime dtNewConclusionDate;
    internal Obberel.UI.EditDateTime dtOldDateEnd;
    internal Obberel.UI.EditDateTime dtOldConslusionDate;
    internal DevExpress.XtraEditors.LabelControl lbDescriptionAdditiveDate;
    internal Obberel.UI.StaticText staticText2;
    internal Obberel.UI.StaticText staticText5;
    internal Obberel.UI.StaticText newDateEditStatic;
    internal Obberel.UI.StaticText oldDateStatic;
    internal Obberel.UI.TabControl tabControlDisagreement;
    internal DevExpress.XtraTab.XtraTabPage tabPageDisagreementLine;
    internal Obberel.UI.Button btnLineSelectionDisagreement;
    internal Obberel.UI.DataGrid gridDisagreementLine;
    internal DevExpress.XtraGrid.Views.Grid.GridView viewDisagreementLine;
    internal DevExpress.XtraTab.XtraTabPage tabPageDisagreementDocument;
    internal Obberel.UI.DataGrid gridDisagreementDoc;
    internal DevExpress.XtraGrid.Views.Grid.GridView viewDisagreementDoc;
    internal Obberel.UI.Button btnDisagreementRemoveDoc;
    internal Obberel.UI.Button btnDisagreementNewDoc;
    internal Obberel.UI.StaticText lblDisagreementDocs;
    internal Obberel.UI.Button btnDisagreementRemoveAttachFile;
    internal Obberel.UI.Button btnDisagreementNewAttachFile;
    internal Obberel.UI.DataGrid gridDisagreementAttach;
    internal DevExpress.XtraGrid.Views.Grid.GridView viewDisagreementAtach;
    internal Obberel.UI.StaticText lblDisagreementAttach;
    private System.ComponentModel.IContainer components = null;

    public ContractModificationForm(ContractModification contractModification, BoFormMode pMode)
    {
        // Created once here and used only by FormatControls to fill the status combo.
        var db = new DBContractOne();
        _contractModificationService = AppContractOneKernel.Resolve<IContractModificationService>(this);
        _contractModificationServiceAdditiveService = AppContractOneKernel.Resolve<IContractModificationServiceAdditiveService>(this);
        _contractModificationReadjustAdditiveService = AppContractOneKernel.Resolve<IContractModificationReadjustAdditiveService>(this);
        _contractModificationDateAdditiveService = AppContractOneKernel.Resolve<IContractModificationDateAdditiveService>(this);
        _contractModificationDisagreementService = AppContractOneKernel.Resolve<IContractModificationDisagreementService>(this);
        _contractService = AppContractOneKernel.Resolve<IContractService>(this);
        _settingService = AppContractOneKernel.Resolve<ISettingService>(this);
        _linkedButtonHelper = new LinkedButtonHelper();

        _contractModification = contractModification;
        // The settings and the contract are loaded before IsCustomerContract, because that flag is
        // read from the contract.
        _setting = _settingService.Get();
        _contract = _contractService.Get(contractModification.ContractId);
        IsCustomerContract = _contract.IsConstumerContract();
        // This runs before any control is created, so an exception from it or from the add-mode
        // check below ends construction before the UI exists.
        _contractModificationService.ValidClassificationUser(contractModification.ContractId);

        // The linked-document check applies only when a new modification is being added.
        if (pMode.Equals(BoFormMode.fm_ADD_MODE))
            _contractModificationService.ValidateDocLinkedContract(_contract.Id);

        // The order matters. SetBinds needs the controls that InitializeComponent creates, and
        // FillControls needs the map that SetBinds fills. SetEvents comes last, so totals set
        // during formatting or filling do not trigger LineTotals_TextChanged and overwrite the
        // loaded DocTotal.
        InitializeComponent();
        SetFormMode(pMode);
        SetAllText();
        SetBinds();
        FormatControls(_contract, db);
        FillControls(contractModification);
        SetEvents();
    }

    /// <summary>
    /// Wires navigation and total handlers only after the form is fully filled. Calling it twice
    /// would subscribe each handler twice.
    /// </summary>
    private void SetEvents()
    {
        navBarItemAdditiveService.LinkClicked += NavBarItemAdditiveService_LinkClicked;
        navBarItemAdditiveReadjust.LinkClicked += NavBarItemAdditiveReadjust_LinkClicked;
        navBarItemAdditiveDate.LinkClicked += NavBarItemAdditiveDate_LinkClicked;
        navBarItemDisagreement.LinkClicked += NavBarItemDisagreement_LinkClicked;
        navBarItemHeader.LinkClicked += NavBarItemHeader_LinkClicked;
        navBarItemComments.LinkClicked += NavBarItemComments_LinkClicked;

        // All three section totals share one handler, so a change in any of them recomputes the
        // document total.
        txtAdditiveServiceTotal.TextChanged += LineTotals_TextChanged;
        txtAdditiveReadjustTotal.TextChanged += LineTotals_TextChanged;
        txtDisagreementTotal.TextChanged += LineTotals_TextChanged;
    }

    /// <summary>
    /// Like the other navigation handlers, this only changes the shown tab or panel. Any exception
    /// is caught and reported through ShowMessageError instead of escaping the event.
    /// </summary>
    private void NavBarItemAdditiveService_LinkClicked(object sender,
        DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
        try
        {
            tabControlGridProcess.SelectedTabPage = tabPageAdditiveService;
        }
        catch (System.Exception err)
        {
            ShowMessageError(err);
        }
    }

    private void NavBarItemAdditiveReadjust_LinkClicked(object sender,
        DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
        try
        {
            tabControlGridProcess.SelectedTabPage = tabPageAdditiveReadjust;
        }
        catch (System.Exception err)
        {
            ShowMessageError(err);
        }
    }

    private void NavBarItemAdditiveDate_LinkClicked(object sender,
        DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
        try
        {
            tabControlGridProcess.SelectedTabPage = tabPageAdditiveDate;
        }
        catch (System.Exception err)
        {
            ShowMessageError(err);
        }
    }

    private void NavBarItemDisagreement_LinkClicked(object sender,
        DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
        try
        {
            tabControlGridProcess.SelectedTabPage = tabPageDisagreement;
        }
        catch (System.Exception err)
        {
            ShowMessageError(err);
        }
    }

    /// <summary>
    /// Toggles the header panel: a click on a collapsed panel expands it, and a click on an
    /// expanded one collapses it.
    /// </summary>
    private void NavBarItemHeader_LinkClicked(object sender,
        DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
        try
        {
            spliContainer2.Collapsed = !spliContainer2.Collapsed;
        }
        catch (System.Exception err)
        {
            ShowMessageError(err);
        }
    }

    /// <summary>
    /// Toggles the comments panel the same way the header item toggles its own panel.
    /// </summary>
    private void NavBarItemComments_LinkClicked(object sender,
        DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
        try
        {
            spliContainer3.Collapsed = !spliContainer3.Collapsed;
        }
        catch (System.Exception err)
        {
            ShowMessageError(err);
        }
    }

    /// <summary>
    /// A null total counts as zero. For example, service 1000, readjust 200 and disagreement 150
    /// give a document total of 1000 + 200 − 150 = 1050.
    /// </summary>
    private void LineTotals_TextChanged(object sender, System.EventArgs e)
    {
        try
        {
            var TotalAdditiveService = txtAdditiveServiceTotal.EditValue == null ? 0m : txtAdditiveServiceTotal.EditValue.To<decimal>();
            var TotalAdditiveReadjust = txtAdditiveReadjustTotal.EditValue == null ? 0m : txtAdditiveReadjustTotal.EditValue.To<decimal>();
            var TotalDisagreement = txtDisagreementTotal.EditValue == null ? 0m : txtDisagreementTotal.EditValue.To<decimal>();

            // Disagreements reduce the total, while both additive totals increase it.
            txtContractModificationDocTotal.EditValue = TotalAdditiveService + TotalAdditiveReadjust - TotalDisagreement;
        }
        catch (System.Exception err)
        {
            ShowMessageError(err);
        }
    }

    /// <summary>
    /// Only these seven header fields are bound through the map. DocTotal is set separately in
    /// FillControls.
    /// </summary>
    private void SetBinds()
    {
        _bind.Add(ContractModification.FieldsName.Id, txtId);
        _bind.Add(ContractModification.FieldsName.ContractId, txtContractId);
        _bind.Add(ContractModification.FieldsName.CompanyId, txtCompanyId);
        _bind.Add(ContractModification.FieldsName.CardCode, txtCardCode);
        _bind.Add(ContractModification.FieldsName.StatusId, cboStatus);
        _bind.Add(ContractModification.FieldsName.CreateDate, dtCreateDate);
        _bind.Add(ContractModification.FieldsName.Comments, txtComments);
    }

    private void FormatControls(Contract contract, DBContractOne db)
    {
        // Makes the process tab headers visible, so the tabs can be picked directly as well as
        // through the navigation items.
        tabControlGridProcess.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;

        cboStatus.FillValuesBy<ContractStatus, ContractStatusEnum>(db, ContractStatusEnum.Active);
        FormatContract();
        FormatCompany();
        FormatCompany();
        FormatPartner();
        // The pages are built before FormatCurrency, which renames a column of the service line
        // grid only when that column exists.
        FormatServiceAdditivePage(contract);
        FormatCurrency(contract);
        // Runs after the pages exist, because it hides the readjust tab page and shifts the total
        // controls.
        SetProcessesAvailableByContractType();

        // The comment length is capped at the Comments column size, and the field is editable only
        // in add or update mode.
        txtComments.Properties.MaxLength = this._contractModification.Collumns[ContractModification.FieldsName.Comments].Size;
        txtComments.ReadOnly = !this.IsFormAddOrUpdate();
    }

    /// <summary>
    /// Attaches the contract linked button and a choose-from-list on the contract id and alternate
    /// number. The company fields are disabled here and filled only through the company lookup.
    /// </summary>
    private void FormatContract()
    {
        _linkedButtonHelper.SetContract(lnkContract, this.txtContractId);
        txtCompanyId.Enabled = false;
        txtCompanyName.Enabled = false;

        var contractObject = DBContractOne.CreateObject<Contract>();
        // The lookup query is built with the current user name, so its rows can depend on who is
        // logged in.
        var query = Contract.GetQuery(contractObject, Program.GetUserName());
        var choose = new ChooseFromListHelper(this.txtContractId, this.txtAlternateNumber, query, Contract.FieldsName.Id, Contract.FieldsName.AlternateNumber, "Procurar por Parceiros de Negócios".i18n());

        // Limits the lookup grid to the id, alternate number, partner code and name, and the
        // document total.
        choose.VisbleColumns.Add(Contract.FieldsName.Id);
        choose.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
        choose.VisbleColumns.Add(Contract.FieldsName.CardCode);
        choose.VisbleColumns.Add(Contract.FieldsName.CardName);
        choose.VisbleColumns.Add(Contract.FieldsName.DocTotal);
    }

    /// <summary>
    /// Builds a company lookup that fills the company id and name boxes and shows the id, name and
    /// company database.
    /// </summary>
    private void FormatCompany()
    {
        var query = new TableQuery(DBContractOne.CreateObject<CompanySource>(), false);
        var chooseFromList = new ChooseFromListHelper(
            this.txtCompanyId,
            this.txtCompanyName, query,
            CompanySource.FieldsName.Id,
            CompanySource.FieldsName.CompanyName,
            "Empresas".i18n());

        chooseFromList.VisbleColumns.Add(CompanySource.FieldsName.Id);
        chooseFromList.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
        chooseFromList.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
    }

    private void FormatPartner()
    {
        // The partner object is bound to the current company database, and the query gives its
        // table the alias T0.
        var businessPartnerObj = new BusinessPartner(Program.GetCompanyDb());

        var query = new TableQuery(businessPartnerObj, true, "T0");
        // Customer contracts list customers and other contracts list suppliers, so the chosen
        // partner matches the contract side.
        var cardType = IsCustomerContract
            ? eCardType.cCustomer
            : eCardType.cSupplier;

        query.Where.Add(new QueryParam(businessPartnerObj.Collumns[BusinessPartner.FieldsName.CardType],
            CardTypeClass.ToStringEnum(cardType)));
        // Also requires validFor to be yes.
        query.Where.Add(new QueryParam(businessPartnerObj.Collumns[BusinessPartner.FieldsName.validFor],
            YesNoClass.ToYesNoString(eYesNo.cYes)));

        var chooseFromList = new ChooseFromListHelper(
            this.txtCardCode,
            this.txtCardName,
            query,
            BusinessPartner.FieldsName.CardCode,
            BusinessPartner.FieldsName.CardName,
            "Procurar por Parceiros de Negócios".i18n());

        chooseFromList.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
        chooseFromList.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
    }

    /// <summary>
    /// Fills the currency combo, selects the contract currency and locks it, then puts that
    /// currency into the balance column caption.
    /// </summary>
    private void FormatCurrency(Contract contract)
    {
        var currencies = new CurrenciesService().GetCurrencies();
        // A null or empty contract currency falls back to R$. The same code is used for both the
        // selection and the caption below.
        var currencyCode = string.IsNullOrEmpty(contract.Currency) ? "R$" : contract.Currency;

        foreach (var currency in currencies)
            cboCurrency.ValidValues.Add(currency.CurrCode, currency.CurrName);

        // The "##" entry is added after the real currencies and sits in the list alongside them.
        cboCurrency.ValidValues.Add("##", "Todas as Moedas".i18n());
        cboCurrency.Select(currencyCode);
        cboCurrency.Enabled = false;
        
        // The caption's last space-separated word is replaced by the code in parentheses. For
        // example, a description of "Line Total (X)" with the code USD becomes "Line Total (USD)".
        if(this.viewAdditiveServiceLine.Columns[ContractLineAbstract.FieldsName.LineTotalBalance] != null)
        {
            var totalAdditiveServiceColumnName = ContractLineAbstract.FieldsDescription.LineTotalBalance.Split(' ').ToList();
            var totalAdditiveServiceColumnCurrency = totalAdditiveServiceColumnName.LastOrDefault();
            totalAdditiveServiceColumnName.Remove(totalAdditiveServiceColumnCurrency);
            totalAdditiveServiceColumnName.Add("({0})".Fmt(currencyCode));
            this.viewAdditiveServiceLine.Columns[ContractLineAbstract.FieldsName.LineTotalBalance].Caption = string.Join(" ", totalAdditiveServiceColumnName.ToArray());
        }
    }


    /// <summary>
    /// Each service returns the existing document of its kind for this modification or creates one,
    /// and each page receives the form so it can work on its controls. The service and disagreement
    /// pages also receive the contract, and the service page receives the settings.
    /// </summary>
    private void FormatServiceAdditivePage(Contract contract)
    {
        var contractAdditiveToService = _contractModificationServiceAdditiveService.CreateOrGetServiceAdditiveByModificationLine(_contractModification, contract);
        var contractAdditiveToReadjust = _contractModificationReadjustAdditiveService.CreateOrGetReadjustAdditiveByModificationLine(_contractModification, contract);
        var contractAdditiveToDate = _contractModificationDateAdditiveService.CreateOrGetDateAdditiveByModificationLine(_contractModification, contract);
        var contractDisagreement = _contractModificationDisagreementService.CreateOrGetDisagreementByModificationLine(_contractModification, contract);

        _serviceAdditivePage = new ContractModificationServiceAdditivePage(this, contract, contractAdditiveToService, _setting);
        _readjustAdditivePage = new ContractModificationReadjustAdditivePage(this, contractAdditiveToReadjust);
        _dateAdditivePage = new ContractModificationDateAdditivePage(this, contractAdditiveToDate);
        _disagreementAdditivePage = new ContractModificationDisagreementPage(this, contract, contractDisagreement);
    }

    /// <summary>
    /// The bar buttons are set for every contract, but only customer contracts lose the readjust
    /// navigation item, tab page and total line.
    /// </summary>
    private void SetProcessesAvailableByContractType()
    {
        SetVisibleBarButtonItens();

        if (!IsCustomerContract) return;

        navBarItemAdditiveReadjust.Visible = false;
        tabPageAdditiveReadjust.PageVisible = false;

        HideReadjustTotalLine();
    }

    private void SetVisibleBarButtonItens()
    {
        // Supplier contracts see the three purchase buttons and customer contracts see the two
        // sales buttons, so the two groups are never shown together.
        barButtonPurchaseRequest.Visibility = barButtonPurchaseOrder.Visibility = barButtonPurchaseQuotation.Visibility
            = IsCustomerContract
                ? DevExpress.XtraBars.BarItemVisibility.Never
                : DevExpress.XtraBars.BarItemVisibility.Always;

        barButtonSalesQuotation.Visibility = barButtonSalesOrder.Visibility
            = IsCustomerContract
                ? DevExpress.XtraBars.BarItemVisibility.Always
                : DevExpress.XtraBars.BarItemVisibility.Never;
    }

    /// <summary>
    /// Removes the readjust total row and closes the gap it leaves. For example, if the readjust
    /// label's Top is 40 and the disagreement label's Top is 64, the five controls below each move
    /// up by 24.
    /// </summary>
    private void HideReadjustTotalLine()
    {
        // The gap is measured before anything is hidden or moved, because moving
        // lbDisagreementTotal would change the result.
        var difference = lbDisagreementTotal.Top - lbAdditiveReadjustTotal.Top;
        lbAdditiveReadjustTotal.Visible = false;
        txtAdditiveReadjustTotal.Visible = false;
        linkedButton1.Visible = false;

        Control[] controls = { lbDisagreementTotal, txtDisagreementTotal, contractBalanceLinkedButton, lbContractModificationDocTotal, txtContractModificationDocTotal };
        foreach (var control in controls)
        {
            control.Top -= difference;
        }
    }

    /// <summary>
    /// Bound fields come from the map. The document total is copied directly from the stored
    /// DocTotal instead of being recomputed from the three section totals.
    /// </summary>
    private void FillControls(ContractModification contractModification)
    {
        _bind.FillControls(contractModification);
        txtContractModificationDocTotal.EditValue = _contractModification.DocTotal;
    }

    /// <summary>
    /// Does nothing when the mode is unchanged. Otherwise it updates the OK button's text for the
    /// new mode, and only then stores the mode.
    /// </summary>
    internal void SetFormMode(BoFormMode pBoFormMode)
    {
        if (FormMode != pBoFormMode)
        {
            SetTextButton(cmdOk, pBoFormMode);
            SetTextButtonTranslation(cmdOk, pBoFormMode);
            FormMode = pBoFormMode;
        }
    }
}
