/*
 * Windows form for viewing and editing the products of an undertaking, shown as a tree with detail
 * tabs beside it. The constructor checks the save permission, builds the lookups, grids and tree,
 * loads the products and only then attaches change handlers. Nearly every editor, lookup and the
 * level combo funnel into SetForModeEdit, which moves the form from View to Edit mode and enables
 * saving. That switch is skipped while a new product is being inserted or while the
 * FocusedNodeChange flag is set during code-driven filling. Context-menu items forward to
 * NewProduct, Save, RemoveProduct and BlockOrUnlockProduct, show any exception as an error message
 * and reset the cursor afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.Infra.Linq2Db;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraPrinting;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.Projects;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using WinForms = System.Windows.Forms;
using UserPermissions = Obberel.DI.B1.UserPermissions;

namespace ContractOne.UI.Undertakings.Products.UndertakingProducts
{
    public partial class ProductUnitForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        private GridViewEditable<UndertakingProductPropertyQuantity> _gridViewEditPropertyQtd;
        /// <summary>
        /// Level choices for cboLevelTitle, filled by FillPostableProducts. FormatLevel looks
        /// entries up by comparing keys with a product's ParentCode through Equals, so keys must
        /// hold values of the same type as ParentCode.
        /// </summary>
        private Dictionary<object, string> _postableProducts;
        private DimensionService _dimensionService;
        private CenterConstHelper _centerConstHelper;
        /// <summary>
        /// While true, SetForModeEdit returns at once, so changes that code makes to controls (as
        /// in FormatLevel) do not put the form into Edit mode.
        /// </summary>
        private bool FocusedNodeChange;
        /// <summary>
        /// Supplied by the caller of the constructor, unlike the period service, which the form
        /// creates itself.
        /// </summary>
        private IUndertakingProductService _prodUnitService;
        private IUndertakingProductPeriodService _periodServ;
        private Undertaking _undertaking;

        private Obberel.UI.Button cmdOk;
        private Obberel.UI.EditText txtName;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.EditText txtCode;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.SpliContainer spliContainerTreeView;
        private Obberel.UI.EditTextButton txtGroupActDesc;
        private Obberel.UI.EditText txtGroupActId;
        private Obberel.UI.StaticText staticText6;
        private Obberel.UI.EditTextButton txtProdTypeDesc;
        private Obberel.UI.EditText txtProdTypeId;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.EditTextButton txtAreaDesc;
        private Obberel.UI.EditText txtAreaId;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.OptionBtn optBtnActive;
        private Obberel.UI.OptionBtn optBtnTitle;
        private Obberel.UI.DataGridTreeView treeViewProductsUnit;
        private Obberel.UI.DataGrid gridProperties;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewProperties;
        private Obberel.UI.Button btnNew;
        private Obberel.UI.Button btnSave;
        private Obberel.UI.Button btnRemove;
        private Obberel.UI.ContextMenu contextMenu1;
        private WinForms.ToolStripMenuItem menuItemNew;
        private WinForms.ToolStripMenuItem menuItemSave;
        private WinForms.ToolStripMenuItem menuItemRemove;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageGeneral;
        private Obberel.UI.StaticText staticText10;
        private Obberel.UI.EditMemo txtComments;
        private Obberel.UI.EditDateTime dtDateCreate;
        private Obberel.UI.StaticText staticText9;
        private Obberel.UI.EditText txtPlace;
        private Obberel.UI.StaticText staticText8;
        private DevExpress.XtraTab.XtraTabPage tabPageArea;
        private Obberel.UI.EditText txtAreaTotal;
        private Obberel.UI.EditText txtFreightLand;
        private Obberel.UI.EditText txtFundLand;
        private Obberel.UI.EditText txtRightLand;
        private Obberel.UI.StaticText staticText15;
        private Obberel.UI.EditText txtLeftLand;
        private Obberel.UI.StaticText staticText14;
        private Obberel.UI.StaticText staticText13;
        private Obberel.UI.StaticText staticText12;
        private Obberel.UI.StaticText staticText11;
        private DevExpress.XtraTab.XtraTabPage tabPageProperties;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText staticText16;
        private Obberel.UI.ComboBox cboLevelTitle;
        private Obberel.UI.Button btnBlock;
        private WinForms.ToolStripMenuItem menuItemBlock;
        private DevExpress.XtraTab.XtraTabPage tabPageAddInfo;
        private DevExpress.XtraTab.XtraTabPage tabPageOwner;
        private Obberel.UI.Button btnUpdatePeriod;
        private Obberel.UI.Button btnAddPeriod;
        private Obberel.UI.DataGrid gridPeriod;
        private DevExpress.XtraGrid.Views.Grid.GridView viewOwner;
        private DevExpress.XtraGrid.Views.Grid.GridView viewBeneficiary;
        private DevExpress.XtraGrid.Views.Grid.GridView viewPeriod;
        private Obberel.UI.GroupBox groupBox2;
        private Obberel.UI.EditText txtWeight;
        private Obberel.UI.StaticText lbWeight;
        private Obberel.UI.EditText txtCalculationFactor;
        private Obberel.UI.StaticText lbCalculationFactor;
        private Obberel.UI.Button btnActive;
        private Obberel.UI.GroupBox groupBox3;
        private Obberel.UI.EditTextButton txtOcrCodeName5;
        private Obberel.UI.EditText txtOcrCode5;
        private Obberel.UI.EditTextButton txtOcrCodeName4;
        private Obberel.UI.EditText txtOcrCode4;
        private Obberel.UI.EditTextButton txtOcrCodeName3;
        private Obberel.UI.EditText txtOcrCode3;
        private Obberel.UI.EditTextButton txtOcrCodeName2;
        private Obberel.UI.EditText txtOcrCode2;
        private Obberel.UI.EditTextButton txtOcrCodeName;
        private Obberel.UI.EditText txtOcrCode;
        private Obberel.UI.StaticText lbOcrCode5;
        private Obberel.UI.StaticText lbOcrCode4;
        private Obberel.UI.StaticText lbOcrCode3;
        private Obberel.UI.StaticText lbOcrCode2;
        private Obberel.UI.StaticText lbOcrCode;
        private Obberel.UI.EditTextButton txtPrjName;
        private Obberel.UI.EditText txtPrjCode;
        private Obberel.UI.StaticText lbProject;
        private Obberel.UI.EditText txtCommonCharges;
        private Obberel.UI.StaticText lbCommonCharges;
        private Obberel.UI.EditText txtCondominiumFee;
        private Obberel.UI.StaticText lbCondominiumFee;
        /// <summary>
        /// Designer container for components that need disposal.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ProductUnitForm(IUndertakingProductService prodUnitService, Undertaking undertaking)
        {
            // Runs before InitializeComponent, so the permission check happens before any control
            // is built.
            Permission.HasPermission(Security.ProductUnit, UserPermissions.PermissionType.RequiredToSave, true);
            InitializeComponent();

            // This context is only passed to the Format methods below and is not kept in a field.
            var db = new DBContractOne();
            var companyDb = Program.GetCompanyDb();
            _dimensionService = new DimensionService();
            // The helper gets the same DimensionService instance that SetCenterCostsCode reads
            // dimensions from, so labels and lookups use one source.
            _centerConstHelper = new CenterConstHelper(_dimensionService);

            // Must exist before FormatControls, because FormatLevel fills it and binds it to the
            // level combo.
            _postableProducts = new Dictionary<object, string>();
            _prodUnitService = prodUnitService;
            _periodServ = new UndertakingProductPeriodService();
            _undertaking = undertaking;

            // SetAllText runs before FormatControls, so the dimension labels it sets are then
            // replaced by the dimension descriptions in SetCenterCostsCode.
            SetAllText();
            SetUpdateFormMode(BoFormMode.View);
            FormatControls(db, companyDb);
            FormatTreeViewProducts(db);
            FormatGridViewProperties(db);
            FormatGridPeriod(db);
            FormatGridOwner(db);
            FormatGridBeneficiary(db);
            FillProducts();
            // Handlers are attached only after formatting and FillProducts, so text set during
            // those steps never reaches SetForModeEdit.
            SignControlsEvents();
            SetInfoVisible(false);
            SetTitleFieldsEnable(false);
            CreateContractUndertakingContextMenu();
        }

        /// <summary>
        /// Most text editors share EditText_TextChanged. Weight, common charges and condominium fee
        /// have their own handlers, which currently also just call SetForModeEdit. Area, product
        /// type, activity group and project lookups also reach Edit mode through
        /// Choose_AfterTryGetRecord, attached in their Format methods.
        /// </summary>
        private void SignControlsEvents()
        {
            optBtnActive.CheckedChanged += OptBtnActive_CheckedChanged;
            txtCode.TextChanged += EditText_TextChanged;
            txtName.TextChanged += EditText_TextChanged;
            txtPlace.TextChanged += EditText_TextChanged;
            txtComments.TextChanged += EditText_TextChanged;
            txtLeftLand.TextChanged += EditText_TextChanged;
            txtRightLand.TextChanged += EditText_TextChanged;
            txtFundLand.TextChanged += EditText_TextChanged;
            txtFreightLand.TextChanged += EditText_TextChanged;
            txtAreaTotal.TextChanged += EditText_TextChanged;
            txtCalculationFactor.TextChanged += EditText_TextChanged;
            txtWeight.TextChanged += TxtWeight_TextChanged;
            txtCommonCharges.TextChanged += TxtCommonCharges_TextChanged;
            txtCondominiumFee.TextChanged += TxtCondominiumFee_TextChanged;
            txtPrjCode.TextChanged += EditText_TextChanged;
            txtProdTypeDesc.TextChanged += EditText_TextChanged;
            txtOcrCode.TextChanged += EditText_TextChanged;
            txtOcrCode2.TextChanged += EditText_TextChanged;
            txtOcrCode3.TextChanged += EditText_TextChanged;
            txtOcrCode4.TextChanged += EditText_TextChanged;
            txtOcrCode5.TextChanged += EditText_TextChanged;
            cboLevelTitle.EditValueChanging += CboLevelTitle_EditValueChanging;
            cboLevelTitle.EditValueChanged += CboLevelTitle_EditValueChanged;
            // Keeps the context-menu save caption equal to the button caption whenever the button
            // text changes.
            btnSave.TextChanged += BtnSave_TextChanged;
            menuItemNew.Click += menuItemNew_Click;
            menuItemSave.Click += menuItemSave_Click;
            menuItemRemove.Click += menuItemRemove_Click;
            menuItemBlock.Click += MenuItemBlock_Click;
        }

        /// <summary>
        /// Walks the control tree depth first, descending into each control's children before
        /// checking the control itself. It attaches EditText_TextChanged to every EditText and
        /// EditMemo found at any depth.
        /// </summary>
        private void InitializeEditTextEvents(WinForms.Control.ControlCollection controls)
        {
            foreach (WinForms.Control item in controls)
            {
                // Recurses only into controls that have children. Leaf controls go straight to the
                // type checks below.
                if ((decimal)0 != item.Controls.Count)
                    InitializeEditTextEvents(item.Controls);

                if (item is EditText)
                    ((EditText)item).TextChanged += new System.EventHandler(this.EditText_TextChanged);
                else if (item is EditMemo)
                    ((EditMemo)item).TextChanged += new System.EventHandler(this.EditText_TextChanged);
            }
        }

        private void BtnSave_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.menuItemSave.Text = this.btnSave.Text;
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A level change that passed the Changing check counts as an edit.
        /// </summary>
        private void CboLevelTitle_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetForModeEdit();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Runs before the level value changes. In Insert mode the change is cancelled and a
        /// warning stays in the status bar, so a level can be changed only after the product has
        /// been added.
        /// </summary>
        private void CboLevelTitle_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            try
            {
                if (BoFormMode.Insert.Equals(base.FormMode))
                {
                    base.SetTextOnStatusBar(LanguageExtension.i18n("É necessário adicionar o produto antes de alterar seu nível"), BoMessageTime.Forever, BoStatusBarMessageType.smt_Warning);
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Shared handler for the plain text and memo editors. Exceptions are shown to the user
        /// instead of being raised out of the event.
        /// </summary>
        private void EditText_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SetForModeEdit();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Same effect as EditText_TextChanged, kept as a separate handler for the weight field.
        /// </summary>
        private void TxtWeight_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SetForModeEdit();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Same effect as EditText_TextChanged, for the common-charges field.
        /// </summary>
        private void TxtCommonCharges_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SetForModeEdit();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Same effect as EditText_TextChanged, for the condominium-fee field.
        /// </summary>
        private void TxtCondominiumFee_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SetForModeEdit();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Context-menu entry that starts a new product through NewProduct.
        /// </summary>
        private void menuItemNew_Click(object sender, EventArgs e)
        {
            try
            {
                NewProduct();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The finally block restores the default cursor whether Save succeeds or throws, so a
        /// cursor changed during the call does not stay on screen.
        /// </summary>
        private void menuItemSave_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
            finally
            {
                this.Cursor = WinForms.Cursors.Default;
            }
        }

        /// <summary>
        /// Same error and cursor handling as the save item, around RemoveProduct.
        /// </summary>
        private void menuItemRemove_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveProduct();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
            finally
            {
                this.Cursor = WinForms.Cursors.Default;
            }
        }

        /// <summary>
        /// Same error and cursor handling, around BlockOrUnlockProduct.
        /// </summary>
        private void MenuItemBlock_Click(object sender, EventArgs e)
        {
            try
            {
                BlockOrUnlockProduct();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
            finally
            {
                this.Cursor = WinForms.Cursors.Default;
            }
        }

        /// <summary>
        /// Returns without change in Insert mode, so a new product keeps its Insert state, and
        /// while FocusedNodeChange is set. Otherwise it sets Edit mode, enables saving and sets the
        /// cmdOk caption through SetTextButtonTranslation for View mode. Every keystroke in a
        /// watched editor comes through here.
        /// </summary>
        private void SetForModeEdit()
        {
            if (BoFormMode.Insert.Equals(base.FormMode) || FocusedNodeChange)
                return;

            SetUpdateFormMode(BoFormMode.Edit);
            SetBtnSaveEnable(true);
            SetTextButtonTranslation(cmdOk, BoFormMode.View);
        }

        /// <summary>
        /// Applies localized text to the form and to the listed labels, tabs, option buttons,
        /// buttons and menu items. Controls not listed keep their designer text.
        /// </summary>
        public void SetAllText()
        {

            this.SetText();

            this.staticText1.SetText();
            this.staticText2.SetText();
            this.staticText4.SetText();
            this.staticText5.SetText();
            this.staticText6.SetText();
            this.staticText8.SetText();
            this.staticText9.SetText();
            this.staticText10.SetText();
            this.staticText11.SetText();
            this.staticText12.SetText();
            this.staticText13.SetText();
            this.staticText14.SetText();
            this.staticText15.SetText();
            this.staticText16.SetText();

            this.tabPageGeneral.SetText();
            this.tabPageArea.SetText();
            this.tabPageProperties.SetText();
            this.tabPageAddInfo.SetText();
            this.optBtnTitle.SetText();
            this.optBtnActive.SetText();

            this.groupBox2.SetText();
            this.lbOcrCode.SetText();
            this.lbOcrCode2.SetText();
            this.lbOcrCode3.SetText();
            this.lbOcrCode4.SetText();
            this.lbOcrCode5.SetText();
            this.lbProject.SetText();
            this.lbCommonCharges.SetText();
            this.lbCondominiumFee.SetText();
            this.lbWeight.SetText();

            this.tabPageOwner.SetText();

            this.btnActive.SetText();
            this.btnUpdatePeriod.SetText();
            this.btnAddPeriod.SetText();

            this.btnBlock.SetText();
            this.btnRemove.SetText();
            this.btnSave.SetText();
            this.menuItemNew.SetText();
            this.menuItemSave.SetText();
            this.menuItemRemove.SetText();
            this.menuItemBlock.SetText();
            this.btnNew.SetText();

            this.cmdOk.SetText();
        }

        /// <summary>
        /// Sets up the level combo, the area, product type, activity group and project lookups, the
        /// project label and the five dimension fields, in that order.
        /// </summary>
        private void FormatControls(DBContractOne db, string companyDb)
        {
            FormatLevel();
            FormatArea();
            FormatProductType();
            FormatActivityGroup();
            FormatProject();
            SetProjectDesc();
            SetCenterCostsCode(companyDb);
        }

        /// <summary>
        /// Fills the level combo and selects the level of the current product. The flag is raised
        /// first so that setting SelectedItem here does not switch the form to Edit mode.
        /// </summary>
        private void FormatLevel()
        {
            FocusedNodeChange = true;
            FillPostableProducts();
            cboLevelTitle.FillValues(_postableProducts);
            // Asked without raising an error; a null result is treated as no product selected.
            var prodSelected = GetSelectedProduct(showException: false);
            if (prodSelected == null)
            {
                FocusedNodeChange = false;
            }
            else
            {
                // A postable product shows its parent's level name, for example ParentCode "A"
                // selects the dictionary value under key "A". A title product shows its own Name.
                // If no key matches, FirstOrDefault returns a default pair whose Value is null.
                var levelName = prodSelected.Postable
                    ? _postableProducts.FirstOrDefault(c => c.Key.Equals(prodSelected.ParentCode)).Value
                    : prodSelected.Name;

                cboLevelTitle.SelectedItem = levelName;
                FocusedNodeChange = false;
            }
        }

        /// <summary>
        /// Pairs the area id and description boxes with a choose-from-list over the ProductArea
        /// table, using its Id and Description columns.
        /// </summary>
        private void FormatArea()
        {
            ProductArea productArea = DBContractOne.CreateObject<ProductArea>();
            TableQuery tableQ = new TableQuery(productArea, false);
            var chooseFromListHelper = new ChooseFromListHelper(txtAreaId, txtAreaDesc, tableQ, ProductArea.FieldsName.Id, ProductArea.FieldsName.Description, LanguageExtension.i18n("Tipos de Área"));
            // Picking a record counts as an edit, through SetForModeEdit.
            chooseFromListHelper.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        /// <summary>
        /// Same pattern as FormatArea, for the product type id and description boxes.
        /// </summary>
        private void FormatProductType()
        {
            ProductType productType = DBContractOne.CreateObject<ProductType>();
            TableQuery tableQ = new TableQuery(productType, false);
            var chooseFromListHelper = new ChooseFromListHelper(txtProdTypeId, txtProdTypeDesc, tableQ, ProductType.FieldsName.Id, ProductType.FieldsName.Description, LanguageExtension.i18n("Tipos de Produto"));
            chooseFromListHelper.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        /// <summary>
        /// Same pattern as FormatArea, for the activity group boxes.
        /// </summary>
        private void FormatActivityGroup()
        {
            ProductActivityGroup activityGroup = DBContractOne.CreateObject<ProductActivityGroup>();
            TableQuery tableQ = new TableQuery(activityGroup, false);
            var chooseFromListHelper = new ChooseFromListHelper(txtGroupActId, txtGroupActDesc, tableQ, ProductActivityGroup.FieldsName.Id, ProductActivityGroup.FieldsName.Description, LanguageExtension.i18n("Grupo de Atividade"));
            chooseFromListHelper.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        /// <summary>
        /// Shared after-pick handler for all choose-from-list lookups on this form. It moves the
        /// form to Edit mode.
        /// </summary>
        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                SetForModeEdit();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Builds the project lookup on ProjectCode with table alias T0 and shows the code, name
        /// and locked columns.
        /// </summary>
        private void FormatProject()
        {
            var projectCode = new ProjectCode(Program.GetCompanyDb());
            var tableQ = new TableQuery(projectCode, true, "T0");
            var chooseFromListHelper = new ChooseFromListHelper(txtPrjCode, txtPrjName, tableQ, ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName, LanguageExtension.i18n("Procurar Projetos"));

            chooseFromListHelper.VisbleColumns.Add(ProjectCode.FieldsName.PrjCode);
            chooseFromListHelper.VisbleColumns.Add(ProjectCode.FieldsName.PrjName);
            chooseFromListHelper.VisbleColumns.Add(ProjectCode.FieldsName.Locked);

            // Before each lookup the initial query is replaced by the one from ProjectSboService,
            // built with eYesNo.No and true. If building the query fails, the error is shown and
            // e.Cancel stops the lookup.
            chooseFromListHelper.BeforeTryGetRecord += (sender, e) =>
            {
                try
                {
                    var projectService = new ProjectSboService();
                    (sender as ChooseFromListHelper).Query = projectService.GetProjectQuey(Obberel.DI.B1.eYesNo.No, true);
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex);
                    e.Cancel = true;
                }
            };

            chooseFromListHelper.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        /// <summary>
        /// Sets the lbProject label text through ProjectCodeHelper.
        /// </summary>
        private void SetProjectDesc()
        {
            var projHelper = new ContractOne.UI.Helpers.ProjectCodeHelper();
            projHelper.FillPrjDesc().SetProjectDesc(lbProject);
        }

        /// <summary>
        /// Reads dimensions 1 to 5 and uses their descriptions as labels. Each chained assignment
        /// gives the label, code box and name box the same visibility, so when dimension 3 is
        /// inactive, lbOcrCode3, txtOcrCode3 and txtOcrCodeName3 are all hidden.
        /// </summary>
        private void SetCenterCostsCode(string pCompanyDb)
        {
            var dim1 = _dimensionService.GetByKey((short)1);
            var dim2 = _dimensionService.GetByKey((short)2);
            var dim3 = _dimensionService.GetByKey((short)3);
            var dim4 = _dimensionService.GetByKey((short)4);
            var dim5 = _dimensionService.GetByKey((short)5);

            lbOcrCode.Text = dim1.DimDesc;
            lbOcrCode2.Text = dim2.DimDesc;
            lbOcrCode3.Text = dim3.DimDesc;
            lbOcrCode4.Text = dim4.DimDesc;
            lbOcrCode5.Text = dim5.DimDesc;

            lbOcrCode.Visible = txtOcrCode.Visible = txtOcrCodeName.Visible = _dimensionService.IsActive(dim1);
            lbOcrCode2.Visible = txtOcrCode2.Visible = txtOcrCodeName2.Visible = _dimensionService.IsActive(dim2);
            lbOcrCode3.Visible = txtOcrCode3.Visible = txtOcrCodeName3.Visible = _dimensionService.IsActive(dim3);
            lbOcrCode4.Visible = txtOcrCode4.Visible = txtOcrCodeName4.Visible = _dimensionService.IsActive(dim4);
            lbOcrCode5.Visible = txtOcrCode5.Visible = txtOcrCodeName5.Visible = _dimensionService.IsActive(dim5);

            FormatDimensions();
        }

        /// <summary>
        /// Binds each code and name pair to its dimension number through the shared helper. The
        /// numbers match those in SetCenterCostsCode, so each box sits under the label for the same
        /// dimension.
        /// </summary>
        private void FormatDimensions()
        {
            _centerConstHelper.CreateChooseDimension((short)1, txtOcrCode, txtOcrCodeName);
            _centerConstHelper.CreateChooseDimension((short)2, txtOcrCode2, txtOcrCodeName2);
            _centerConstHelper.CreateChooseDimension((short)3, txtOcrCode3, txtOcrCodeName3);
            _centerConstHelper.CreateChooseDimension((short)4, txtOcrCode4, txtOcrCodeName4);
            _centerConstHelper.CreateChooseDimension((short)5, txtOcrCode5, txtOcrCodeName5);
        }

        /// <summary>
        /// Configures the tree first, then its data through SetGridUndertakingProduct, then its
        /// style, and finally its events.
        /// </summary>
        private void FormatTreeViewProducts(DBContractOne db)
        {
            SetTreeViewParams();
            SetGridUndertakingProduct(db);
            SetTreeViewStyle();
            SigntreeViewProductEvents();
        }

        /// <summary>
        /// The tree is read-only, and expand buttons are always shown. The hierarchy comes from
        /// Code as the key and ParentCode as the parent link, so a product whose ParentCode equals
        /// another product's Code appears as its child. This is the same ParentCode that
        /// FormatLevel uses to find the level name.
        /// </summary>
        private void SetTreeViewParams()
        {
            treeViewProductsUnit.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            treeViewProductsUnit.OptionsBehavior.Editable = false;
            treeViewProductsUnit.KeyFieldName = UndertakingProduct.FieldsName.Code;
            treeViewProductsUnit.ParentFieldName = UndertakingProduct.FieldsName.ParentCode;
        }
    }
}
