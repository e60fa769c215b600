/*
 * Builds and shows a purchase invoice document from a measurement, so the user can review and edit
 * it before confirming. The constructor resolves services, checks the user's classification access
 * for the measurement's contract, and builds `_doc` through `MeasurementProvisionSbo`. It then
 * fills line taxes and calls `InitializeForm`. `InitializeForm` binds the header controls to
 * `_doc`, formats the item grid and combos, restores the grid layout and loads installments. It
 * also sets the due date from those installments. The payment method combo is filled from the
 * business partner's methods, and the measurement's method is preferred over the contract's.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Supply.Quotations;
using ContractOne.DependencyInjection;
using ContractOne.Domain;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.LayoutDefinitions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using ContractOne.UI.Reports;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.PaymentMethods;
using Obberel.DI.B1.PaymentTerms;
using Obberel.DI.B1.SalesTaxCode;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Warehouses;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.UI.Measurements.PurchaseInvoices
{
    public partial class PurchaseInvoiceForm : Obberel.UI.Form, IFormLanguage
    {
        IPurchaseTaxService? _purchaseTaxService;
        private IMeasurementService? _measurementService;
        private IAdministrationSboService? _administrationSboService;
        private IBusinessPlaceService? _businessPlaceService;
        /// <summary>
        /// Document the header controls and the item grid are bound to; it is created once in the
        /// constructor and never replaced.
        /// </summary>
        private readonly DocumentsSBO _doc;
        private readonly Measurement _measurement;
        private CompanySource _companySource;
        /// <summary>
        /// Starts as an empty list in the constructor.
        /// </summary>
        private List<CreateMeasurementAdditionalExpenseCommand> _createMeasurementAdditionalExpenseCommands;

        /// <summary>
        /// The same instance is passed to `GetDocument` and used for the five cost-center lookups
        /// in `FormatControlViewItem`, so the document and the grid read dimensions through one
        /// object.
        /// </summary>
        private DimensionService _dimensionService;

        /// <summary>
        /// Holds the controls used for binding; `InitializeForm` passes this dictionary with `_doc`
        /// to `SetDataSourceInformation`.
        /// </summary>
        private readonly Dictionary<string, System.Windows.Forms.Control> _binds = new();
        /// <summary>
        /// Form mode as passed to the constructor; the same value drives `UpdateFormMode` and the
        /// OK button text.
        /// </summary>
        private BoFormMode _pMode;
        private readonly GridViewFormatLayoutDefinitionHelper _layoutDefinitionHelper = new();

        private Obberel.UI.SpliContainer spliHeader;
        private Obberel.UI.LinkedButton linkedButton1;
        private Obberel.UI.EditText txtCardCode;
        private Obberel.UI.EditDateTime txtTaxDate;
        private Obberel.UI.EditDateTime txtDocDueDate;
        private Obberel.UI.EditDateTime txtDocDate;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.StaticText lblField9;
        private Obberel.UI.EditText txtDocNum;
        private Obberel.UI.StaticText lblField8;
        private Obberel.UI.StaticText staticText7;
        private Obberel.UI.StaticText lblField6;
        private Obberel.UI.StaticText lblField5;
        private Obberel.UI.EditText txtNumAtClient;
        private Obberel.UI.ComboBox cboContact;
        private Obberel.UI.StaticText lblField4;
        private Obberel.UI.StaticText lblContato;
        private Obberel.UI.StaticText lblField1;
        private Obberel.UI.SpliContainer splitClient;
        private Obberel.UI.TabControl tabPurchase;
        private DevExpress.XtraTab.XtraTabPage TabGeneral;
        private DevExpress.XtraTab.XtraTabPage TabAccounting;
        private Obberel.UI.EditText txtInstallments;
        private Obberel.UI.StaticText lblInstallments;
        private Obberel.UI.ComboBox cboPeyMethod;
        private Obberel.UI.StaticText lblPeyMethod;
        private Obberel.UI.ComboBox cboGroupNum;
        private Obberel.UI.StaticText lblGroupNum;
        private Obberel.UI.EditText txtDocTotal;
        private Obberel.UI.EditText txtTax;
        private Obberel.UI.EditMemo txtComments;
        private Obberel.UI.StaticText lblField19;
        private Obberel.UI.StaticText lblField18;
        private Obberel.UI.StaticText lblField12;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid grdItem;
        private DevExpress.XtraGrid.Views.Grid.GridView ViewItem;
        private Obberel.UI.EditTextButton txtCardName;
        private Obberel.UI.StaticText lblModel;
        private Obberel.UI.ComboBox cboModel;
        private Obberel.UI.EditText txtSerial;
        private Obberel.UI.StaticText lblSeqCode;
        private Obberel.UI.ComboBox cboSeqCode;
        private Obberel.UI.EditText txtBeforeDiscount;
        private Obberel.UI.StaticText lblBeforeDiscount;
        private Obberel.UI.LinkedButton lnlTax;
        private Obberel.UI.StaticText serieStrLabel;
        private Obberel.UI.EditText serieStrEdit;
        private Obberel.UI.LinkedButton lnlInstallments;
        private Obberel.UI.EditText txtTotalPay;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.EditText txtDownPmt;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.ComboBox comboBoxIncoterms;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditTextButton editTextButtonProjectName;
        private Obberel.UI.EditText editTextProjectId;
        private Obberel.UI.StaticText staticTextProjectPN;
        private Obberel.UI.EditMemo txtKeyNFe;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.EditText txtDiscTotal;
        private Obberel.UI.StaticText staticText6;
        private Obberel.UI.EditText txtDiscPrcnt;
        private Obberel.UI.EditText txtBusinessTaxId;
        private Obberel.UI.EditText txtBusinessPlace;
        private Obberel.UI.StaticText lbBusnissPlace;
        private Obberel.UI.LinkedButton lkAdditionalExpenses;
        private Obberel.UI.StaticText lbAdditionalExpenses;
        private Obberel.UI.EditText txtAdditionalExpenses;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// `InitializeComponent` runs first because every later step writes to designer controls
        /// such as `txtDownPmt` and `cmdOk`. The classification check on the contract runs before
        /// any document is built.
        /// </summary>
        public PurchaseInvoiceForm(Measurement pMeasurement, BoFormMode pMode)
        {
            InitializeComponent();
            _measurementService = AppContractOneKernel.Resolve<IMeasurementService>(this);
            _administrationSboService = AppContractOneKernel.Resolve<IAdministrationSboService>(this);
            _businessPlaceService = AppContractOneKernel.Resolve<IBusinessPlaceService>(this);
            _measurementService.ValidClassificationUser(pMeasurement.ContractId);

            _createMeasurementAdditionalExpenseCommands = new List<CreateMeasurementAdditionalExpenseCommand>();

            _dimensionService = new DimensionService();
            // The document is built with the form's `_dimensionService`, so the cost-center values
            // in the document and in the grid columns come from the same source.
            _doc = new MeasurementProvisionSbo(pMeasurement.GetSboCompany(), pMeasurement, null).GetDocument(_dimensionService);
            // Installments are reset to an empty collection here and refilled later by
            // `InstallmentsSettingsForm` in `InitializeForm`.
            _doc.Installments = [];

            _measurement = pMeasurement;
            _purchaseTaxService = new PurchaseTaxService();
            // Line taxes are computed before `InitializeForm`, so the grid is formatted over lines
            // whose taxes are already set.
            _purchaseTaxService.FillLineTaxes(_measurement.Lines.ToList());
            _companySource = _measurement.GetCompany(_measurement.CompanyId);
            this._pMode = pMode;

            // Down payment and pay total are copied straight from the measurement into the two
            // edit boxes rather than read from `_doc`.
            txtDownPmt.EditValue = pMeasurement.DownPaymentTotal;
            txtTotalPay.EditValue = pMeasurement.PayTotal;

            // Texts and the mode-dependent OK button are set up before the controls are filled
            // with data.
            SetAllText();
            UpdateFormMode(this.cmdOk, pMode);
            SetTextButtonTranslation(this.cmdOk, pMode);
            InitializeForm();

        }

        /// <summary>
        /// Order matters: binding comes first, then formatting and filling of the controls, then
        /// layout restore. The installments are loaded last so the due-date step can see them.
        /// </summary>
        private void InitializeForm()
        {
            var lCompanyDb = Program.GetCompanyDb();

            SetBind();
            // Attaches `_doc` as the data source of the controls collected in `_binds`; `SetBind`
            // runs just before this so the dictionary holds the controls.
            _binds.SetDataSourceInformation(_doc);

            FormatControls();
            FormatProject();
            FillControls();
            FillClass();
            SetProjectDesc();
            SetBusinessPlaceInfo(lCompanyDb, _companySource.BusinessPlaceId);
            ManageLayoutDefinition();

            // Installments are derived from the document's `Installmnt` value together with the
            // measurement's down payment and tax total; the settings form is used only to fill
            // `_doc.Installments` and is not shown here.
            new InstallmentsSettingsForm(_doc, _measurement.DownPaymentTotal, _measurement.TaxTotal)
                    .SetInstallments(_doc.Installmnt);

            // The due date becomes the latest installment due date. For example, installments due
            // in 30 and 60 days give a 60-day due date. With no installments, the due date set
            // when the document was built is kept.
            if(_doc.Installments.Count > 0)
                _doc.DocDueDate = _doc.Installments.Max(c => c.DueDate);
        }

        /// <summary>
        /// Position saving is turned off on the grid, and the stored layout for this form and view
        /// is restored. Menu items are then added so the user can save a new layout under the same
        /// form and view keys.
        /// </summary>
        private void ManageLayoutDefinition()
        {
            grdItem.DontSavePosition = true;
            _layoutDefinitionHelper.RestoreLayout(ViewItem, LayoutDefinitionFormTypeEnum.PurchaseInvoiceForm, LayoutDefinitionViewTypeEnum.PurchaseInvoiceFormViewItem );
            _layoutDefinitionHelper.AddSaveLayoutMenuItems(this, grdItem, ViewItem, LayoutDefinitionFormTypeEnum.PurchaseInvoiceForm, LayoutDefinitionViewTypeEnum.PurchaseInvoiceFormViewItem);
        }

        private void FormatControls()
        {
            // The status combo offers only Prepared, Open and Closed, keyed by their status
            // strings, and starts on Prepared.
            var statusValidValues = new Dictionary<object, string>
            {
                { DocStatus.ToDocStatusString(eDocStatus.Prepared), DocStatus.GetDocStatusName(eDocStatus.Prepared)},
                { DocStatus.ToDocStatusString(eDocStatus.Open), DocStatus.GetDocStatusName(eDocStatus.Open)},
                { DocStatus.ToDocStatusString(eDocStatus.Closed), DocStatus.GetDocStatusName(eDocStatus.Closed)},
            };
            cboStatus.FillValues(statusValidValues, DocStatus.ToDocStatusString(eDocStatus.Prepared));

            // Incoterms are filled from the freight types and default to FOB.
            comboBoxIncoterms.FillValuesBy<TypeFreight, TypeFreightEnum>(new DBContractOne(), TypeFreightEnum.FOB);

            FillPaymentTerms();

            FormatControlViewItem();
            // Document models are listed with `AbsEntry` as the stored value and `NfmName` as the
            // text shown.
            ComboBoxExtention.FillValues<DocumentModel>(cboModel, Program.GetCompanyDb(), DocumentModel.FieldsName.AbsEntry, DocumentModel.FieldsName.NfmName, 1);
            // Adds one extra sequence entry keyed -2 with a localized caption, alongside any
            // entries filled elsewhere.
            cboSeqCode.ValidValues.Add(-2, ContractOne.Common.Localizations.LanguageExtension.i18n("Externo"));
        }

        private void FormatControlViewItem()
        {
            // Lookup parameters map a line field to the code and name columns of its table in the
            // document's database. In this way the tax code, usage and warehouse cells show names
            // for stored codes.
            var paramTaxCode = GridViewExtension.CreateFormatGridParam<TaxCode>(_doc.DBName, Line.FieldsName.TaxCode, TaxCode.FieldsName.Code, TaxCode.FieldsName.Name);
            var paramUsage = GridViewExtension.CreateFormatGridParam<Usage>(_doc.DBName, Line.FieldsName.Usage, Usage.FieldsName.ID, Usage.FieldsName.Usage);
            var paramWarehouse = GridViewExtension.CreateFormatGridParam<Warehouse>(_doc.DBName, Line.FieldsName.WhsCode, Warehouse.FieldsName.WhsCode, Warehouse.FieldsName.WhsName);
            // One cost-center parameter per dimension 1 to 5, each bound to its matching `OcrCode`
            // field.
            var paramCenterCost1 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(1), ContractLineAbstract.FieldsName.OcrCode);
            var paramCenterCost2 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(2), ContractLineAbstract.FieldsName.OcrCode2);
            var paramCenterCost3 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(3), ContractLineAbstract.FieldsName.OcrCode3);
            var paramCenterCost4 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(4), ContractLineAbstract.FieldsName.OcrCode4);
            var paramCenterCost5 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(5), ContractLineAbstract.FieldsName.OcrCode5);

            ViewItem.FormatGrid<Line>(
                _doc.DBName,
                paramUsage,
                paramWarehouse,
                paramTaxCode,
                paramCenterCost1,
                paramCenterCost2,
                paramCenterCost3,
                paramCenterCost4,
                paramCenterCost5);

            // Columns that stay visible; `Usage` and `WhsCode` appear twice, which does not change
            // the result of the filter below.
            var columnsVisible = new List<string>()
            {
                Line.FieldsName.ItemCode,
                Line.FieldsName.Dscription,
                Line.FieldsName.Quantity,
                Line.FieldsName.Usage,
                Line.FieldsName.WhsCode,
                Line.FieldsName.TaxCode,
                Line.FieldsName.CSTCode,
                Line.FieldsName.PriceBefDi,
                Line.FieldsName.DiscPrcnt,
                Line.FieldsName.Usage,
                Line.FieldsName.WhsCode,
                Line.FieldsName.LineTotal
            };
            // Every `Line` column whose name is not in the list above is hidden. Despite the
            // variable name, these are the hidden columns, not mandatory ones.
            var columMandatory = new Line().Collumns.Where(c => !columnsVisible.Any(v => c.Name == v)).Select(c => c.Name);
            ViewItem.SetVisible(columMandatory.ToList(), false);
            // Only these five line columns can be edited; all other grid cells stay read-only.
            ViewItem.SetEditable(new List<string>() { Line.FieldsName.TaxCode, Line.FieldsName.Usage, Line.FieldsName.WhsCode,Line.FieldsName.CFOPCode,Line.FieldsName.CSTCode }, true);

            // `Single` throws unless exactly one dimension exists for each code 1 to 5, so the
            // dimension table must hold all five.
            var lDimList = DBContractOne.GetAll<Dimension>();

            // Cost-center columns take the dimension's description as caption.
            ViewItem.Columns[Line.FieldsName.OcrCode].Caption = lDimList.Single(p => p.DimCode == 1).DimDesc;
            ViewItem.Columns[Line.FieldsName.OcrCode2].Caption = lDimList.Single(p => p.DimCode == 2).DimDesc;
            ViewItem.Columns[Line.FieldsName.OcrCode3].Caption = lDimList.Single(p => p.DimCode == 3).DimDesc;
            ViewItem.Columns[Line.FieldsName.OcrCode4].Caption = lDimList.Single(p => p.DimCode == 4).DimDesc;
            ViewItem.Columns[Line.FieldsName.OcrCode5].Caption = lDimList.Single(p => p.DimCode == 5).DimDesc;

            // Each cost-center column is shown only when its dimension is active. This overrides
            // the hiding done above, since the `OcrCode` fields are not in the visible list.
            ViewItem.Columns[Line.FieldsName.OcrCode].Visible = lDimList.Single(p => p.DimCode == 1).DimActive == eYesNo.Yes;
            ViewItem.Columns[Line.FieldsName.OcrCode2].Visible = lDimList.Single(p => p.DimCode == 2).DimActive == eYesNo.Yes;
            ViewItem.Columns[Line.FieldsName.OcrCode3].Visible = lDimList.Single(p => p.DimCode == 3).DimActive == eYesNo.Yes;
            ViewItem.Columns[Line.FieldsName.OcrCode4].Visible = lDimList.Single(p => p.DimCode == 4).DimActive == eYesNo.Yes;
            ViewItem.Columns[Line.FieldsName.OcrCode5].Visible = lDimList.Single(p => p.DimCode == 5).DimActive == eYesNo.Yes;

            // Item codes get a link button that opens the item master data.
            ViewItem.Columns[Line.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.loItemMasterData);

            // Captions go through `i18n`, so the Portuguese texts act as localization keys.
            ViewItem.Columns[Line.FieldsName.ItemCode].Caption = LanguageExtension.i18n("Item");
            ViewItem.Columns[Line.FieldsName.Dscription].Caption = LanguageExtension.i18n("Descrição");
            ViewItem.Columns[Line.FieldsName.Quantity].Caption = LanguageExtension.i18n("Quantidade");
            ViewItem.Columns[Line.FieldsName.Usage].Caption = LanguageExtension.i18n("Utilização");
            ViewItem.Columns[Line.FieldsName.WhsCode].Caption = LanguageExtension.i18n("Depósito");
            ViewItem.Columns[Line.FieldsName.TaxCode].Caption = LanguageExtension.i18n("Código do Imposto");
            ViewItem.Columns[Line.FieldsName.CSTCode].Caption = LanguageExtension.i18n("CST para ICMS");
            ViewItem.Columns[Line.FieldsName.PriceBefDi].Caption = LanguageExtension.i18n("Preço Unitário");
            ViewItem.Columns[Line.FieldsName.DiscPrcnt].Caption = LanguageExtension.i18n("% Desconto");
            ViewItem.Columns[Line.FieldsName.LineTotal].Caption = LanguageExtension.i18n("Total da Linha");

            ViewItem.SetColors();
            ViewItem.CreateMenuExportLocalized();

            // The line-tax context menu is added only when the setting allowing withholding-tax
            // changes in provisions is on.
            if (Setting.GetSetting().ChangeWithholdingTaxesInProvision)
                CreateContextLineTax();

        }

        /// <summary>
        /// The contact list is cleared and reloaded for the given card code, with the contact code
        /// as value and the name as text. No contact is selected here.
        /// </summary>
        private void FillContact(string pCardCode, string pCompanyDb)
        {
            cboContact.ValidValues.Clear();

            var businessPartnerContact = new BusinessPartnerContact(pCompanyDb);
            var lstContacts = businessPartnerContact.GetByBusinessPartner(pCardCode);

            foreach (var contact in lstContacts)
                cboContact.ValidValues.Add(contact.CntctCode, contact.Name);
        }

        private void FillPeyMethod(string pCardCode, string pPayMethodCode, string pCompanyDB)
        {

            // A blank first entry is kept so the combo can show no payment method.
            cboPeyMethod.ValidValues.Clear();
            cboPeyMethod.ValidValues.Add("", "");

            var businessPartnerPayMethod = new BussinessPartnerPaymentMethod(pCompanyDB)
                .GetByCardCode(pCardCode);

            // A business partner method is added only when its code is found in the payment method
            // table. The entry whose code equals `pPayMethodCode` is selected.
            foreach (var payMethod in businessPartnerPayMethod)
            {

                var paymentMethod = new PaymentMethod(pCompanyDB);
                if (paymentMethod.GetByKey(payMethod.PymCode))
                {
                    cboPeyMethod.ValidValues.Add(paymentMethod.PayMethCod, paymentMethod.Descript);
                    if (payMethod.PymCode == pPayMethodCode)
                        cboPeyMethod.Select(pPayMethodCode);

                }

            }

            // With exactly one business partner method, that method is selected whatever
            // `pPayMethodCode` was.
            if (businessPartnerPayMethod.Count == 1)
                cboPeyMethod.Select(businessPartnerPayMethod.Single().PymCode);

            // Runs last, so a measurement or contract method overrides the selections above. For
            // example, partner methods A and B with `pPayMethodCode` A and measurement method B
            // end on B.
            SetPayMethodOfTheContracOrMeasurement(businessPartnerPayMethod);
        }

        /// <summary>
        /// The measurement's method wins when it is not empty and is among the partner's methods.
        /// Only then is the contract left unread. Otherwise the contract's method is used under the
        /// same test, and if neither qualifies the current selection stays.
        /// </summary>
        private void SetPayMethodOfTheContracOrMeasurement(List<BussinessPartnerPaymentMethod> payMethods)
        {
            var pymCodeFromMsr = _measurement.PaymentMethod;
            if (!Verify.IsNullOrEmpty(pymCodeFromMsr) && payMethods.Any(c => c.PymCode.Equals(pymCodeFromMsr)))
            {
                cboPeyMethod.Select(pymCodeFromMsr);
                return;
            }

            var contract = new ContractQuery().GetContractById(_measurement.ContractId);
            var pymCodeFromContract = contract.PaymentMethod;
            if (!Verify.IsNullOrEmpty(pymCodeFromContract) && payMethods.Any(c => c.PymCode.Equals(pymCodeFromContract)))
                cboPeyMethod.Select(pymCodeFromContract);
        }

        private void txtCardCode_EditValueChanged(object sender, EventArgs e)
        {
            // The card code link button is shown only while the card code box has text.
            this.linkedButton1.Visible = !string.IsNullOrEmpty(this.txtCardCode.Text);
        }
    }
}
