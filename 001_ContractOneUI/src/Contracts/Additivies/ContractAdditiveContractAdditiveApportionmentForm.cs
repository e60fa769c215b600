/*
 * Lets the user split each line of a contract additive into apportionment rows, each with an item,
 * a business partner, a company, a usage, a warehouse, a percentage, a quantity and a value. The
 * upper grid lists the additive's lines that are not marked deleted. Each time the focused line
 * changes, the lower grid is reloaded with that line's own non-deleted apportionment rows. Editing
 * a percentage recomputes that row's value and quantity from the parent line's balances, updates
 * the total below the grids and switches OK into update mode. Pressing OK in that mode checks that
 * every line's rows add up exactly to its balances; a second press closes the form with
 * DialogResult.OK. A copy of the apportionments taken at construction backs Restore, New builds
 * one 100% row per line, and Apply copies the focused line's rows onto every selected line.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using Form = Obberel.UI.Form;

namespace ContractOne.UI.Contracts.Additivies
{
    public partial class ContractAdditiveContractAdditiveApportionmentForm : Form, IFormLanguage
    {
        /// <summary>
        /// Maps ContractAdditive field names to the header controls. FormBindExtention.FillControls
        /// uses it to copy the additive's company id, card code and card name into those controls.
        /// </summary>
        private readonly Dictionary<string, System.Windows.Forms.Control> _binds = new Dictionary<string, System.Windows.Forms.Control>();
        private readonly DimensionService _dimensionService;
        private ContractAdditive _contractAdditive;
        /// <summary>
        /// Work list for Apply. newApportionmentMulteSelected fills it with copies of the lower
        /// grid's rows, ApplyApportionment reads it, and both clear it.
        /// </summary>
        private List<ContractAdditiveApportionment> _multeSelected = new List<ContractAdditiveApportionment>();
        /// <summary>
        /// Copies of every apportionment the additive had when the form opened. Because they are
        /// new objects, edits made before a restore do not reach them. RestoreApportionment adds
        /// these instances themselves back to the lines, not further copies.
        /// </summary>
        private List<ContractAdditiveApportionment> _defaultApportionment = new List<ContractAdditiveApportionment>();
        
        /// <summary>
        /// When allowEdit is false, the form goes into view mode after SetEditVisible has run, so
        /// BlockControls has the last word over which controls stay enabled.
        /// </summary>
        public ContractAdditiveContractAdditiveApportionmentForm(ContractAdditive contractAdditive, bool allowEdit = true)
        {
            InitializeComponent();
            // Must be created before InitializeControls, because FormatLineGrid calls
            // _dimensionService.GetCenterConst for dimensions 1 to 5.
            _dimensionService = new DimensionService();
            // The bind map has to be filled before FormBindExtention.FillControls runs further
            // down.
            SetBinds();
            _contractAdditive = contractAdditive;
            InitializeControls();
            SetAllText();
            // Lines are bound first so that a focused line exists when
            // FillContractAdditiveApportionment asks the upper grid for one.
            FillLines();
            FillContractAdditiveApportionment();
            FormBindExtention.FillControls(_binds, _contractAdditive);
            // The copy is taken after all data is loaded and before the user can edit anything, so
            // Restore returns to the state the form opened with.
            SetDefaultApportionment();
            SetEditVisible();
            if (!allowEdit)
            {
                FormMode = Obberel.UI.BoFormMode.fm_VIEW_MODE;
                BlockControls();
            }
        }

        /// <summary>
        /// The effective date is loaded each time the form is shown, not in the constructor.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            LoadEffectiveDate();
            // In view mode, or when the additive is not editable, the date editor was disabled. It
            // is switched back on as read-only, so it leaves the disabled state but still rejects
            // edits.
            if (txtEffective.Enabled == false)
            {
                txtEffective.Enabled = true;
                txtEffective.Properties.ReadOnly = true;
            }
        }

        /// <summary>
        /// Runs only from the constructor when allowEdit is false, after SetEditVisible. It turns
        /// off editing in both grids and disables the effective date, the contract field and the
        /// four line and apportionment buttons.
        /// </summary>
        private void BlockControls()
        {
            viewAdditiveLines.OptionsBehavior.Editable = false;
            viewApportionment.OptionsBehavior.Editable = false;
            txtEffective.Enabled = false;
            txtContract.Enabled = false;
            btnNewApportionment.Enabled = false;
            btnRestore.Enabled = false;
            btnRemoveLine.Enabled = false;
            btnNewLine.Enabled = false;
        }

        /// <summary>
        /// Only these three header fields are bound; the contract and the effective date are filled
        /// elsewhere or left empty.
        /// </summary>
        private void SetBinds()
        {
            _binds.Add(ContractAdditive.FieldsName.CompanyId, txtCompanyId);
            _binds.Add(ContractAdditive.FieldsName.CardCode, txtCardCode);
            _binds.Add(ContractAdditive.FieldsName.CardName, txtCardName);
        }

        private void InitializeControls()
        {
            // A single database object is shared by the formatters of both grids.
            var db = new DBContractOne();
            FormatLineGrid(db);
            FormatContractAdditiveApportionment(db);
            CreateChooseCompany();
            // Subscribed after FormatContractAdditiveApportionment has built the columns the
            // handler compares against.
            viewApportionment.CellValueChanged += viewApportionment_CellValueChanged;
        }

        private void CreateChooseCompany()
        {
            // Links txtCompanyId and txtCompanyName to a pick list over CompanySource. It shows Id
            // and CompanyName, and the chosen record fills the id and name controls.
            var chooseFromListHelper = new ChooseFromListHelper(
                txtCompanyId,
                txtCompanyName,
                new TableQuery(DBContractOne.CreateObject<CompanySource>()),
                CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName,
                "Empresas".i18n());
        }

        private void FormatContractAdditiveApportionment(DBContractOne dbContractOne)
        {
            // Each format parameter ties an apportionment column to a lookup table's key and
            // display field, so the grid shows a name for the stored key. Usage and warehouse come
            // from the company database returned by Program.GetCompanyDb(); company comes from the
            // ContractOne database.
            var formatCompanyDb = Program.GetCompanyDb().CreateFormatGridParam<Usage>(
                ContractAdditiveApportionment.FieldsName.Usages,
                Usage.FieldsName.ID,
                Usage.FieldsName.Usage);

            var formatCompany = dbContractOne.CreateFormatGridParam<CompanySource>(
                ContractAdditiveApportionment.FieldsName.CompanyId,
                CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName);

            var formatWhsCode = Program.GetCompanyDb().CreateFormatGridParam<Warehouse>(
                ContractAdditiveApportionment.FieldsName.WhsCode,
                Warehouse.FieldsName.WhsCode,
                Warehouse.FieldsName.WhsName);

            viewApportionment.FormatGrid<ContractAdditiveApportionment>(
                dbContractOne,
                formatCompanyDb,
                formatCompany, formatWhsCode);

            // Link buttons on the item and card code columns open the linked item or business
            // partner.
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.ItemCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_Items);
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.CardCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_BusinessPartner);

            // Keys, line numbers and audit fields are hidden but stay on the objects. The copy
            // routines further down carry them across.
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.Id].Visible = false;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.ContractId].Visible = false;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.LineNum].Visible = false;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.DateAdd].Visible = false;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.UserName].Visible = false;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.ContractAdditiveId].Visible = false;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.ContractLineId].Visible = false;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.ContractAdditiveLineId].Visible = false;
            // Quantity and Value can be typed directly. A later percentage edit overwrites both
            // through CellValueChanged.
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.CardCode].OptionsColumn.AllowEdit = true;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.CardName].OptionsColumn.AllowEdit = true;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.Percentage].OptionsColumn.AllowEdit = true;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.ItemCode].OptionsColumn.AllowEdit = true;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.ItemName].OptionsColumn.AllowEdit = true;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.Quantity].OptionsColumn.AllowEdit = true;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.Value].OptionsColumn.AllowEdit = true;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.CompanyId].OptionsColumn.AllowEdit = true;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.Usages].OptionsColumn.AllowEdit = true;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.WhsCode].OptionsColumn.AllowEdit = true;
            viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.AlternativeItemName].OptionsColumn.AllowEdit = true;

            // The item pick list is limited to items whose validFor field is yes and whose
            // SellItem field is "Y".
            var queryItens = new Item(Program.GetCompanyDb());
            var queryImFilter = new TableQuery(queryItens);
            queryImFilter.Where.Add(new QueryParam(queryItens.Collumns[Item.FieldsName.validFor],
                YesNoClass.ToYesNoString(eYesNo.ynYes)));
            queryImFilter.Where.Add(new QueryParam(queryItens.Collumns[Item.FieldsName.SellItem],
                "Y"));
            
            // Picking from the ItemCode column writes both code and name back onto the focused
            // apportionment row.
            var chooseFromListItems = new ChooseFromListHelper(
                viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.ItemCode],
                viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.ItemName],
                queryImFilter,
                Item.FieldsName.ItemCode,
                Item.FieldsName.ItemName,
                "Procurando Itens".i18n());

            chooseFromListItems.VisbleColumns.Add(Item.FieldsName.ItemCode);
            chooseFromListItems.VisbleColumns.Add(Item.FieldsName.ItemName);
            // After a pick, the focused additive line is also marked modified, so the parent is
            // saved together with its changed row.
            chooseFromListItems.AfterTryGetRecord += delegate(object s, ChooseFromListEventArgs e)
            {
                var row = viewAdditiveLines.GetSelected<ContractAdditiveLine>();
                if(row != null)row.SetModifyState();
                var selected = viewApportionment.GetSelected<ContractAdditiveApportionment>();
                selected.ItemCode = e.Record[Item.FieldsName.ItemCode].ToString();
                selected.ItemName = e.Record[Item.FieldsName.ItemName].ToString();
                viewApportionment.BestFitColumns();
                selected.SetModifyState();
                viewApportionment.RefreshData();
            };
            
            // The partner pick list is limited to customers, read from the company database.
            var currentDB = Program.GetCompanyDb();
            var service = new BusinessPartnerService();
            var cardFilter = service.GetBusinessPartner(
                Obberel.DI.B1.BusinessPartners.eCardType.ct_Customer,
                currentDB);
            var chooseFromListCards = new ChooseFromListHelper(
                viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.CardCode],
                viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.CardName],
                cardFilter,
                BusinessPartner.FieldsName.CardCode,
                BusinessPartner.FieldsName.CardName,
                "Procurar por Parceiros de Negócios".i18n());

            // Returns without marking anything when no apportionment row is focused. Otherwise it
            // marks both the parent line and the row as modified before writing code and name.
            chooseFromListCards.AfterTryGetRecord += delegate(object sender, ChooseFromListEventArgs e)
            {
                var selected = viewApportionment.GetSelected<ContractAdditiveApportionment>();
                if(selected == null) return;
                var row = viewAdditiveLines.GetSelected<ContractAdditiveLine>();
                if(row != null)row.SetModifyState();
                selected.CardCode = e.Record[BusinessPartner.FieldsName.CardCode].ToString();
                selected.CardName = e.Record[BusinessPartner.FieldsName.CardName].ToString();
                selected.SetModifyState();
                viewApportionment.RefreshData();
            };
            
            // Footer totals (the footer is switched on in the designer) sum Percentage, Quantity
            // and Value with six decimals, matching the "n6" cell format set next.
            GridViewFormatHelper.SetSummary(viewApportionment, ContractAdditiveApportionment.FieldsName.Percentage, DevExpress.Data.SummaryItemType.Sum, "{0:n6}");
            GridViewFormatHelper.SetSummary(viewApportionment, ContractAdditiveApportionment.FieldsName.Quantity, DevExpress.Data.SummaryItemType.Sum, "{0:n6}");
            GridViewFormatHelper.SetSummary(viewApportionment, ContractAdditiveApportionment.FieldsName.Value, DevExpress.Data.SummaryItemType.Sum, "{0:n6}");
            GridViewFormatHelper.FormatNumericColumn(viewApportionment, "n6", new string[]
            {
                ContractAdditiveApportionment.FieldsName.Percentage,
                ContractAdditiveApportionment.FieldsName.Quantity,
                ContractAdditiveApportionment.FieldsName.Value
            });
            viewApportionment.BestFitColumns();
        }

        /// <summary>
        /// Every edit marks the focused parent line modified, refreshes the total and moves the
        /// form to update mode. Only a Percentage edit also recomputes the row: CalcValue and
        /// CalcQuantity take the parent's LineTotalBalance and QuantityBalance. Exceptions go to
        /// the status bar rather than a message box.
        /// </summary>
        private void viewApportionment_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var parent = viewAdditiveLines.GetSelected<ContractAdditiveLine>();
                var apportionment = viewApportionment.GetSelected<ContractAdditiveApportionment>();
                // Both a parent line and a row must be focused; otherwise the edit leaves the form
                // state untouched.
                if(parent == null || apportionment == null) return;
                parent.SetModifyState();

                // The column name is compared with the Percentage constant of Apportionment, not
                // of ContractAdditiveApportionment.
                if (e.Column.FieldName == Apportionment.FieldsName.Percentage)
                {
                    apportionment.CalcValue(parent.LineTotalBalance);
                    apportionment.CalcQuantity(parent.QuantityBalance);
                    apportionment.SetModifyState();
                    // The data source is refreshed so the recomputed Value and Quantity show at
                    // once.
                    grdApportionment.RefreshDataSource();
                    viewApportionment.BestFitColumns();
                }

                // Runs for every edited column, not only for Percentage.
                RefreshTotalPercentage();
                UpdateFormState();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.bmt_Medium, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Marks the whole additive modified and puts OK into update mode with the "Atualizar"
        /// text, so the next OK press validates instead of closing.
        /// </summary>
        private void UpdateFormState()
        {
            _contractAdditive.SetModifyState();
            UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.fm_UPDATE_MODE);
            SetTextButtonTranslation(cmdOK, Obberel.UI.BoFormMode.fm_UPDATE_MODE);
        }

        /// <summary>
        /// Builds lookup displays for the line grid's coded columns: measurement, unit, source,
        /// usage, warehouse, billing, recurrence, index, minimum-value type, project and cost
        /// centres.
        /// </summary>
        private void FormatLineGrid(DBContractOne db)
        {
            var companyDB = Program.GetCompanyDb();

            var formatMeasurementBy = db.CreateFormatGridParam<MeasurementBy>(
                ContractAdditiveLine.FieldsName.MeasurementById,
                TableAdapterDomain<MeasurementByEnum>.FieldsName.ID,
                TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);

            var formatUnit = db.CreateFormatGridParam<UnitMeasure>(ContractAdditiveLine.FieldsName.MeasureUnitId,
                UnitMeasure.FieldsName.Symbol,
                UnitMeasure.FieldsName.Symbol);

            var formatLineSource = db.CreateFormatGridParam<LineSource>(ContractAdditiveLine.FieldsName.SourceId,
                TableAdapterDomain<LineSourceNum>.FieldsName.ID,
                TableAdapterDomain<LineSourceNum>.FieldsName.Description);

            var formatUsage = companyDB.CreateFormatGridParam<Usage>(ContractAdditiveLine.FieldsName.UsageId,
                Usage.FieldsName.ID,
                Usage.FieldsName.Usage);

            var formatWhsCode = companyDB.CreateFormatGridParam<Warehouse>(ContractAdditiveLine.FieldsName.WhsCode,
                Warehouse.FieldsName.WhsCode,
                Warehouse.FieldsName.WhsName);
            
            var formatLineSource1 = db.CreateFormatGridParam<LineSource>(ContractAdditiveLine.FieldsName.SourceId,
                TableAdapterDomain<LineSourceNum>.FieldsName.ID,
                TableAdapterDomain<LineSourceNum>.FieldsName.Description);

            var formatBilling = db.CreateFormatGridParam<DI.Contracts.Billings.BillingType>(
                ContractAdditiveLine.FieldsName.BillingType,
                TableAdapterDomain<DI.Contracts.Billings.BillingTypeEnum>.FieldsName.ID,
                TableAdapterDomain<DI.Contracts.Billings.BillingTypeEnum>.FieldsName.Description);

            var formatRecurrenceType = db.CreateFormatGridParam<DI.Contracts.Billings.RecurrenceType>(
                ContractAdditiveLine.FieldsName.RecurrenceType,
                TableAdapterDomain<DI.Contracts.Billings.RecurrenceTypeEnum>.FieldsName.ID,
                TableAdapterDomain<DI.Contracts.Billings.RecurrenceTypeEnum>.FieldsName.Description);

            var formatFinancialIndexes = db.CreateFormatGridParam<DI.Contracts.FinancialIndexes.FinancialIndex>(
                ContractAdditiveLine.FieldsName.FinancialIndexId,
                DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.ID,
                DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.Symbol);

            var formatMin = db.CreateFormatGridParam<MinimumValueType>(
                ContractAdditiveLine.FieldsName.MinimumValueTypeId,
                TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.ID,
                TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.Description);

            var formatPrjCode = companyDB.CreateFormatGridParam<ProjectCode>(
                ContractAdditiveLine.FieldsName.PrjCode, 
                ProjectCode.FieldsName.PrjCode,
                ProjectCode.FieldsName.PrjName);

            // Cost centre columns OcrCode to OcrCode5 get the lists for dimensions 1 to 5 in that
            // order.
            var formatCenterCost1 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(1), 
                ContractAdditiveLine.FieldsName.OcrCode);
            var formatCenterCost2 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(2),
                ContractAdditiveLine.FieldsName.OcrCode2);
            var formatCenterCost3 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(3),
                ContractAdditiveLine.FieldsName.OcrCode3);
            var formatCenterCost4 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(4),
                ContractAdditiveLine.FieldsName.OcrCode4);
            var formatCenterCost5 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(5),
                ContractAdditiveLine.FieldsName.OcrCode5);
            
            viewAdditiveLines.FormatGrid<ContractAdditiveLine>(
                db,
                formatMeasurementBy,
                formatUnit,
                formatLineSource,
                formatUsage,
                formatWhsCode,
                formatLineSource1,
                formatBilling,
                formatRecurrenceType,
                formatFinancialIndexes,
                formatMin,
                formatPrjCode,
                formatCenterCost1,
                formatCenterCost2,
                formatCenterCost3,
                formatCenterCost4,
                formatCenterCost5);

            // Every other column is hidden. Both balance columns stay visible because the
            // apportionment quantities and values are checked against them.
            var visbleColumns = new List<string>
            {
                ContractAdditiveLine.FieldsName.ItemCode,
                ContractAdditiveLine.FieldsName.ItemName,
                ContractAdditiveLine.FieldsName.PriceUnit,
                ContractAdditiveLine.FieldsName.Quantity,
                ContractAdditiveLine.FieldsName.LineTotal,
                ContractAdditiveLine.FieldsName.QuantityBalance,
                ContractAdditiveLine.FieldsName.LineTotalBalance,
                ContractAdditiveLine.FieldsName.BillingType,
                ContractAdditiveLine.FieldsName.RecurrenceType,
                ContractAdditiveLine.FieldsName.UsageId,
                ContractAdditiveLine.FieldsName.WhsCode
            };
            viewAdditiveLines.SetVisbleOnly(visbleColumns);
            // Item code cannot be edited in the line grid but keeps a link button to the item.
            viewAdditiveLines.Columns[ContractAdditiveLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
            viewAdditiveLines.Columns[ContractAdditiveLine.FieldsName.ItemCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_Items);
           
            // Each change of focused line reloads the lower grid with that line's rows.
            viewAdditiveLines.FocusedRowChanged += ViewAdditiveLines_FocusedRowChanged;
        }

        /// <summary>
        /// Errors while reloading are shown in a message box, and the focus change itself stays in
        /// effect.
        /// </summary>
        private void ViewAdditiveLines_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillContractAdditiveApportionment();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FillLines()
        {
            // Clearing the source first forces the grid to rebind. The new source is a lazy query,
            // not a list, so it is evaluated again whenever it is enumerated; ValidValuesAndFields
            // reads it as IEnumerable for this reason.
            grdAdditiveLines.DataSource = null;
            grdAdditiveLines.DataSource = _contractAdditive.Lines.Where(c=> c.StateRecord != eState.Delete);
            viewAdditiveLines.BestFitColumns();
        }

        private void FillContractAdditiveApportionment()
        {
            // With no focused line the lower grid keeps whatever rows it showed before.
            var line = viewAdditiveLines.GetSelected<ContractAdditiveLine>();
            if (line == null) return;
            // Materialised as a List because RefreshTotalPercentage and
            // newApportionmentMulteSelected only work when DataSource is a
            // List<ContractAdditiveApportionment>. Rows meant to persist are added to
            // line.Apportionments and then reloaded through here.
            grdApportionment.DataSource = line.Apportionments.Where(c=> c.StateRecord != eState.Delete).ToList();
            viewApportionment.BestFitColumns();
            RefreshTotalPercentage();
        }

        private void LoadEffectiveDate()
        {
            // Takes the first line with any apportionment, whatever its state. The date comes from
            // the first stored Apportionment of the contract line created from that additive line.
            var lineAdditive = _contractAdditive.Lines.FirstOrDefault(l => l.Apportionments.Any());
            if(lineAdditive == null) return;
            var contractLine = DBContractOne.GetAll<ContractLine>(
                new KeyValuePair<string, object>(ContractLineAbstract.FieldsName.ContractAdditiveLineId,
                    lineAdditive.Id)).FirstOrDefault();

            // Each failed lookup returns early and leaves the date editor as it was.
            if (contractLine == null) return;
            
            var apportionment = DBContractOne.GetAll<Apportionment>(
                new KeyValuePair<string, object>(Apportionment.FieldsName.ContractLineId,
                    contractLine.Id)).FirstOrDefault();

            if(apportionment == null) return;

            txtEffective.EditValue = apportionment.EffectiveDate;
        }

        /// <summary>
        /// The cursor is set back to default on both the success path and the error path.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
                ApplyApportionment();
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The copies come from the lower grid, so they are the rows of the focused line. Copying
        /// them first matters because ApplyApportionment then marks every row of the selected
        /// lines, these rows included, as deleted.
        /// </summary>
        private void newApportionmentMulteSelected()
        {
            _multeSelected.Clear();
            
            if(!(viewApportionment.DataSource is List<ContractAdditiveApportionment> newApportionments)) return;
            foreach (var selected in newApportionments)
            {
                var apportionment = DBContractOne.CreateObject<ContractAdditiveApportionment>();
                apportionment.ContractId = selected.ContractId;
                apportionment.LineNum = selected.LineNum;
                apportionment.ContractLineId = selected.ContractLineId;
                apportionment.ContractAdditiveLineId = selected.ContractAdditiveLineId;
                apportionment.ItemCode = selected.ItemCode;
                apportionment.ItemName = selected.ItemName;
                apportionment.PriceUnit = selected.PriceUnit;
                apportionment.CardCode = selected.CardCode;
                apportionment.CardName = selected.CardName;
                apportionment.Percentage = selected.Percentage;
                apportionment.Quantity = selected.Quantity;
                apportionment.Value = selected.Value;
                apportionment.CompanyId = selected.CompanyId;
                apportionment.Usages = selected.Usages;
                apportionment.DateAdd = selected.DateAdd;
                apportionment.UserName = selected.UserName;
                apportionment.WhsCode = selected.WhsCode;
                _multeSelected.Add(apportionment);
            }
        }

        /// <summary>
        /// For each selected line, all of its existing rows are marked deleted, then a fresh row is
        /// added for each copied row. Percentage and keys come from the copy; PriceUnit, Quantity
        /// and Value come from the target line. For example, 40% on a line with QuantityBalance 5
        /// and LineTotalBalance 250 gives Quantity 2 and Value 100.
        /// </summary>
        private void ApplyApportionment()
        {
            newApportionmentMulteSelected();
            var selectedLines = viewAdditiveLines.GetRowsSelected<ContractAdditiveLine>();
            if (selectedLines == null) return;

            foreach (var line in selectedLines)
            {
                // Rows are marked deleted, not removed, so the deletion can still reach storage.
                foreach (var apportionment in line.Apportionments)
                {
                    apportionment.StateRecord = eState.Delete;
                }
            }
            
            foreach (var line in selectedLines)
            {
                foreach (var apportionment in _multeSelected)
                {
                    var apportionmentAdd = DBContractOne.CreateObject<ContractAdditiveApportionment>();
                    apportionmentAdd.ContractId = apportionment.ContractId;
                    apportionmentAdd.LineNum = apportionment.LineNum;
                    apportionmentAdd.ContractLineId = apportionment.ContractLineId;
                    apportionmentAdd.ContractAdditiveLineId = apportionment.ContractAdditiveLineId;
                    apportionmentAdd.ItemCode = apportionment.ItemCode;
                    apportionmentAdd.ItemName = apportionment.ItemName;
                    apportionmentAdd.PriceUnit = line.PriceUnit;
                    apportionmentAdd.CardCode = apportionment.CardCode;
                    apportionmentAdd.CardName = apportionment.CardName;
                    apportionmentAdd.Percentage = apportionment.Percentage;
                    // Quantity and value scale the line's balances by the percentage out of 100.
                    apportionmentAdd.Quantity = line.QuantityBalance * apportionmentAdd.Percentage / 100;
                    apportionmentAdd.Value = line.LineTotalBalance * apportionmentAdd.Percentage / 100;
                    apportionmentAdd.CompanyId = apportionment.CompanyId;
                    apportionmentAdd.Usages = apportionment.Usages;
                    apportionmentAdd.DateAdd = apportionment.DateAdd;
                    apportionmentAdd.UserName = apportionment.UserName;
                    apportionmentAdd.WhsCode = apportionment.WhsCode;
                    line.Apportionments.Add(apportionmentAdd);
                }
            }
            
            // Passing false leaves apply mode: Apply is disabled again and Quantity, Value and
            // PriceUnit are shown again.
            _multeSelected.Clear();
            FillLines();
            SetNoVisible(viewApportionment, false);
            Obberel.UI.Application.GetInstance().SetTextOnStatusBar(
                "Rateio aplicado com sucesso!".i18n(),
                Obberel.UI.BoMessageTime.bmt_Medium,
                Obberel.UI.BoStatusBarMessageType.smt_Success);
            // Re-enables the OK button that viewAdditiveLines_Click disabled when apply mode
            // began.
            cmdOK.Enabled = true;
        }

        /// <summary>
        /// A true flag means apply mode. It enables Apply and hides Quantity, Value and PriceUnit,
        /// which Apply recomputes per target line; false does the opposite.
        /// </summary>
        private void SetNoVisible(GridView gridView, bool visible)
        {
            if (visible)
                btnApply.Enabled = true;
            else
                btnApply.Enabled = false;
            
            foreach (GridColumn column in gridView.Columns)
            {
                if (column == gridView.Columns[Apportionment.FieldsName.Quantity]  ||
                    column == gridView.Columns[Apportionment.FieldsName.Value]  ||
                    column == gridView.Columns[Apportionment.FieldsName.PriceUnit])
                {
                    column.Visible = !visible;
                }
            }
        }

        /// <summary>
        /// Does nothing unless more than one line is selected. Declining rebinds the lines.
        /// Accepting gives each selected line a blank row, enters apply mode and disables OK until
        /// Apply runs.
        /// </summary>
        private void viewAdditiveLines_Click(object sender, EventArgs e)
        {
            try
            {
                if(viewAdditiveLines.SelectedRowsCount <= 1) return;
                if (!UserConfirm("Deseja definir o mesmo rateio para todas as linhas selecionadas?".i18n()))
                {
                    FillLines();
                    return;
                }

                NewRowApportionmentMulteSelected();
                SetNoVisible(viewApportionment, true);
                cmdOK.Enabled = false;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void NewRowApportionmentMulteSelected()
        {
            // Every row of each selected line is marked deleted, and one new row with default
            // values is added per line.
            var selectedLines = viewAdditiveLines.GetRowsSelected<ContractAdditiveLine>().ToList();
            
            foreach (var line in selectedLines)
            {
                foreach (var applyRemove in line.Apportionments.ToList())
                {
                    applyRemove.StateRecord = eState.Delete;
                }

                var apportionment = DBContractOne.CreateObject<ContractAdditiveApportionment>();
                line.Apportionments.Add(apportionment);
            }

            // Shows the focused line's rows, now only its new blank row, ready for editing as the
            // template.
            FillContractAdditiveApportionment();
        }

        /// <summary>
        /// In add, edit or update mode the first press validates and moves to OK mode. In OK, view
        /// or find mode the press closes with DialogResult.OK. A failed check throws before the
        /// mode change, so the form stays in its editing mode and shows the error.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                switch (FormMode)
                {
                    case Obberel.UI.BoFormMode.fm_UPDATE_MODE:
                    case Obberel.UI.BoFormMode.fm_ADD_MODE:
                    case Obberel.UI.BoFormMode.fm_EDIT_MODE:
                        ValidValuesAndFields();
                        UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.fm_OK_MODE);
                        SetTextButtonTranslation(cmdOK, Obberel.UI.BoFormMode.fm_OK_MODE);
                        break;
                    case Obberel.UI.BoFormMode.fm_FIND_MODE:
                    case Obberel.UI.BoFormMode.fm_OK_MODE:
                    case Obberel.UI.BoFormMode.fm_VIEW_MODE:
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        
        /// <summary>
        /// CheckIsApportionmentNotNull throws when the focused line's rows already add up to 100%
        /// or more, or when any of them misses a required field, so a new row can be added only
        /// after the existing ones are complete.
        /// </summary>
        private void btnNewLine_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
                CheckIsApportionmentNotNull();
                var line = viewAdditiveLines.GetSelected<ContractAdditiveLine>();

                var apportionment = DBContractOne.CreateObject<ContractAdditiveApportionment>();
                apportionment.PriceUnit = line.PriceUnit;
                // Quantity and Value scale the line's balances by the new row's Percentage. They
                // are recomputed when the user edits the percentage.
                apportionment.Quantity = line.QuantityBalance * apportionment.Percentage / 100;
                apportionment.Value = line.LineTotalBalance * apportionment.Percentage / 100;
                line.Apportionments.Add(apportionment);
                FillContractAdditiveApportionment();
                
                viewApportionment.RefreshData();
                // The new row was appended to Apportionments, and the non-deleted filter keeps
                // that order, so it is the last row. Focus moves to its ItemCode cell with the
                // editor open.
                viewApportionment.FocusedRowHandle = viewApportionment.RowCount - 1;
                viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.ItemCode].OptionsColumn.AllowEdit = true;

                viewApportionment.FocusedColumn = viewApportionment.Columns[ContractAdditiveApportionment.FieldsName.ItemCode];
                viewApportionment.ShowEditor();
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Shows the sum of the lower grid's percentages with two decimals, for example 33.333333 +
        /// 66.666667 shown as "100.00". When the source is not a list it leaves the field
        /// unchanged.
        /// </summary>
        private void RefreshTotalPercentage()
        {
            if(!(viewApportionment.DataSource is List<ContractAdditiveApportionment> apportionments)) return;
            var totalPercentage = apportionments.Sum(c => c.Percentage);
            txtTotalApportionment.EditValue = totalPercentage.ToString("n2");
        }

        /// <summary>
        /// Each pass overwrites both totals, so the result is 100 minus the non-deleted percentage
        /// sum of the last line only. For lines summing to 60 and 80 it returns 20; for an empty
        /// list it returns 0.
        /// </summary>
        private decimal SetPercentageApportionment(List<ContractAdditiveLine> lines)
        {
            decimal percent = 0;
            decimal perToAdd = 0;
            foreach (var line in lines)
            {
                var apportionments = line.Apportionments.Where(c => c.StateRecord != eState.Delete);
                percent = apportionments.Sum(c => c.Percentage);
                perToAdd = 100 - percent;
            }

            return perToAdd;
        }

        /// <summary>
        /// With no focused line nothing is checked. Deleted rows do not count toward the total. For
        /// example, rows of 60% and 40% reach 100 and block a new row.
        /// </summary>
        private void CheckIsApportionmentNotNull()
        {
            var line = viewAdditiveLines.GetSelected<ContractAdditiveLine>();
            if(line == null) return;
            var apportionments = line.Apportionments.Where(c => c.StateRecord != eState.Delete).ToList();
            if (apportionments.Sum(c => c.Percentage) >= 100)
                throw new Exception("Não existe saldo para um novo rateio!".i18n());
            ValidFields(apportionments);
        }

        /// <summary>
        /// Checks run in order: item, partner, percentage, company, then usage. Usage is required
        /// only when Verify.IsBrCompany() is true. Zero counts as missing, and the first gap found
        /// throws with its own message.
        /// </summary>
        private void ValidFields(List<ContractAdditiveApportionment> apportionments)
        {
            foreach (var line in apportionments)
            {
                if(string.IsNullOrEmpty(line.ItemCode)) 
                    throw new Exception("Por favor, informe o Item!".i18n());
                if(string.IsNullOrEmpty(line.CardCode)) 
                    throw new Exception("Por favor, informe o Parceiro!".i18n());
                if (line.Percentage == decimal.Zero)
                    throw new Exception("Por favor, informe o Percentual de Participação!".i18n());
                if ((decimal) line.CompanyId == decimal.Zero)
                    throw new Exception("Por favor, informe a Entidade!".i18n());
                if ((decimal) line.Usages == decimal.Zero && Verify.IsBrCompany())
                    throw new Exception("Por favor, informe a Utilização!".i18n());
            }
        }

        /// <summary>
        /// Checks every line bound to the upper grid. Each line must pass ValidApportionments and
        /// have at least one non-deleted row, and its rows must add up exactly to its
        /// LineTotalBalance and QuantityBalance. The comparison has no tolerance: three rows of
        /// 33.333333% on a balance of 100 give 99.999999 and fail.
        /// </summary>
        private void ValidValuesAndFields()
        {
            // With nothing bound, or no lines, validation passes and OK moves on.
            if(!(grdAdditiveLines.DataSource is IEnumerable<ContractAdditiveLine> lines)) return;
            if (lines.IsEmpty()) return;
            var selectedLines = lines.ToList();
            foreach (var line in selectedLines)
            {
                var apportionments = line.Apportionments.Where(a => a.StateRecord != eState.Delete);
                line.ValidApportionments();
                if (apportionments.IsEmpty())
                    throw new Exception("Deve existir ao menos uma linha de rateio para a linha do contrato!".i18n());
                if(apportionments.Sum(c => c.Value) != line.LineTotalBalance)
                    throw new Exception("Valor do rateio não deve ser diferente do saldo da linha!".i18n());
                if(apportionments.Sum(c => c.Quantity) != line.QuantityBalance)
                    throw new Exception("Quantidade do rateio não deve ser diferente da quantidade da linha!".i18n());
                ValidFields(apportionments.ToList());
            }
        }
        
        /// <summary>
        /// Confirmation is asked before the selection is checked. Only the focused row is marked
        /// deleted; the reload then hides it from the grid.
        /// </summary>
        private void btnRemoveLine_Click(object sender, EventArgs e)
        {
            try
            {
                if(!UserConfirm("Deseja remover as linhas selecionadas?".i18n()))return;
                var selectedApportionment = viewApportionment.GetSelected<ContractAdditiveApportionment>();
                if(selectedApportionment == null) return;
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
                selectedApportionment.StateRecord = eState.Delete;
                FillContractAdditiveApportionment();
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// After a confirmed restore the button is disabled by RestoreApportionment, so restore
        /// works once per opening.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            try
            {
                var confirm = UserConfirm("Todas as linhas do rateio serão restauradas para o padrão original!{0}Deseja continuar?".i18n(new object[] { Environment.NewLine }));
                if (!confirm)return;
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
                RestoreApportionment();
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Copies every apportionment of every line, whatever the state of the line or the row.
        /// Unlike the Apply copy, it includes AlternativeItemName.
        /// </summary>
        private void SetDefaultApportionment()
        {
            foreach (var line in _contractAdditive.Lines)
            {
                foreach (var applyRemove in line.Apportionments.ToList())
                {
                    var apportionment = DBContractOne.CreateObject<ContractAdditiveApportionment>();
                    apportionment.ContractId = applyRemove.ContractId;
                    apportionment.LineNum = applyRemove.LineNum;
                    apportionment.ContractLineId = applyRemove.ContractLineId;
                    apportionment.ContractAdditiveLineId = applyRemove.ContractAdditiveLineId;
                    apportionment.ItemCode = applyRemove.ItemCode;
                    apportionment.ItemName = applyRemove.ItemName;
                    apportionment.PriceUnit = applyRemove.PriceUnit;
                    apportionment.CardCode = applyRemove.CardCode;
                    apportionment.CardName = applyRemove.CardName;
                    apportionment.Percentage = applyRemove.Percentage;
                    apportionment.Quantity = applyRemove.Quantity;
                    apportionment.Value = applyRemove.Value;
                    apportionment.CompanyId = applyRemove.CompanyId;
                    apportionment.Usages = applyRemove.Usages;
                    apportionment.DateAdd = applyRemove.DateAdd;
                    apportionment.UserName = applyRemove.UserName;
                    apportionment.WhsCode = applyRemove.WhsCode;
                    apportionment.AlternativeItemName = applyRemove.AlternativeItemName;
                    _defaultApportionment.Add(apportionment);
                }
            }
        }
        
        /// <summary>
        /// Rows still in New state have never been stored and are dropped from the collection; the
        /// others are marked deleted so the deletion is saved. Saved lines then get back the copied
        /// rows whose ContractAdditiveLineId matches their Id. Lines with Id 0 get every copied row
        /// with the same ItemCode.
        /// </summary>
        private void RestoreApportionment()
        {
            foreach (var line in _contractAdditive.Lines)
            {
                foreach (var current in line.Apportionments.ToList())
                {
                    if(current.StateRecord == eState.New)
                        line.Apportionments.Remove(current);
                    else
                        current.StateRecord = eState.Delete;
                }
                var restored = line.Id != 0
                    ? _defaultApportionment.Where(c => c.ContractAdditiveLineId == line.Id).ToList()
                    : _defaultApportionment.Where(c => c.ItemCode == line.ItemCode).ToList();
                foreach (var restoredRow in restored)
                    line.Apportionments.Add(restoredRow);
            }
            btnRestore.Enabled = false;
            FillContractAdditiveApportionment();
            grdApportionment.RefreshDataSource();
        }
        
        /// <summary>
        /// Returns true only for Yes.
        /// </summary>
        private bool UserConfirm(string msg)
        {
            return MessageBox(msg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
        }
        
        /// <summary>
        /// Apply always starts disabled and is enabled only by the multi-line flow. Everything else
        /// follows IsEditable: buttons, date editor, multi-select and grid read-only state.
        /// </summary>
        private void SetEditVisible()
        {
            btnApply.Enabled = false;
            if (_contractAdditive.IsEditable())
            {
                btnNewLine.Enabled = true;
                btnRemoveLine.Enabled = true;
                txtEffective.Enabled = true;
                btnNewApportionment.Enabled = true;
                viewAdditiveLines.OptionsSelection.MultiSelect = true;
                btnRestore.Enabled = true;
                viewAdditiveLines.OptionsBehavior.ReadOnly = false;
                viewApportionment.OptionsBehavior.ReadOnly = false;
            }
            else
            {
                btnNewLine.Enabled = false;
                btnRemoveLine.Enabled = false;
                txtEffective.Enabled = false;
                btnNewApportionment.Enabled = false;
                viewAdditiveLines.OptionsSelection.MultiSelect = false;
                btnRestore.Enabled = false;
                viewAdditiveLines.OptionsBehavior.ReadOnly = true;
                viewApportionment.OptionsBehavior.ReadOnly = true;
            }
        }

        /// <summary>
        /// Confirmation first, then NewApportionment replaces the rows of every line, not only the
        /// selected ones.
        /// </summary>
        private void btnNewApportionment_Click(object sender, EventArgs e)
        {
            try
            {
                var message = "Um novo rateio padrão será criado para as linhas do contrato.{0}Você pode editar o rateio de acordo com suas necessidades.{0}Deseja continuar?".i18n(new object[] { Environment.NewLine });
                var confirm = UserConfirm(message);
                if (!confirm)return;
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
                NewApportionment();
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.Default);
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Sets the effective date to the server date. Each line loses its rows (New rows dropped,
        /// others marked deleted) and gets one 100% row. That row's partner and company come from
        /// the additive header, and its usage, warehouse and item from the line. Quantity and Value
        /// equal the full balances, for example QuantityBalance 8 gives 8 * 100 / 100 = 8.
        /// </summary>
        private void NewApportionment()
        {
            txtEffective.EditValue = DataBaseAdapter.GetServerDate();
            foreach (var line in _contractAdditive.Lines)
            {
                foreach (var apportionment in line.Apportionments.ToList())
                {
                    if(apportionment.StateRecord == eState.New)
                        line.Apportionments.Remove(apportionment);
                    else
                        apportionment.StateRecord = eState.Delete;
                }
                var ap = DBContractOne.CreateObject<ContractAdditiveApportionment>();
                // ContractLineId takes the contract line the additive line refers to, and
                // ContractAdditiveLineId the additive line's Id. For a line not yet saved, the
                // latter is 0.
                ap.ContractLineId = line.ContractLineId;
                ap.ContractAdditiveLineId = line.Id;
                ap.ItemCode = line.ItemCode;
                ap.ItemName = line.ItemName;
                ap.CardCode = _contractAdditive.CardCode;
                ap.CardName = _contractAdditive.CardName;
                ap.Percentage = 100;
                ap.PriceUnit = line.PriceUnit;
                ap.Quantity = line.QuantityBalance * ap.Percentage / 100;
                ap.Value = line.LineTotalBalance * ap.Percentage / 100;
                ap.CompanyId = _contractAdditive.CompanyId;
                ap.Usages = line.UsageId;
                ap.WhsCode = line.WhsCode;
                line.Apportionments.Add(ap);
            }
            // Rebinds the line grid so the lines show their new rows.
            FillLines();
        }

        #region Languages
        /// <summary>
        /// Applies translated texts to the form, the two group panels, the labels and the buttons,
        /// then resets the date mask.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            viewApportionment.SetGroupPanelText();
            viewAdditiveLines.SetGroupPanelText();
            lblCardCode.SetText();
            lblCompany.SetText();
            lblContract.SetText();
            lblEffective.SetText();
            btnRestore.SetText();
            btnNewApportionment.SetText();
            cmdOK.SetText();
            btnApply.SetText();
            btnNewLine.SetText();
            btnRemoveLine.SetText();
            staticText1.SetText();
            
            string tag = System.Globalization.CultureInfo.CurrentCulture.Name;
            // Replaces the regex mask set in the designer with the date format that
            // ObterFormatoDeDataPara returns for the current culture name.
            txtEffective.Properties.MaskSettings.Set("mask", ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(tag));
        }

        /// <summary>
        /// Find and view modes have no case here and leave the button text as it is.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, Obberel.UI.BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case Obberel.UI.BoFormMode.fm_OK_MODE:
                    pButton.Text = "&OK".i18n();
                    break;
                case Obberel.UI.BoFormMode.fm_ADD_MODE:
                    pButton.Text = "&Inserir".i18n();
                    break;
                case Obberel.UI.BoFormMode.fm_EDIT_MODE:
                    pButton.Text = "&Atualizar".i18n();
                    break;
                case Obberel.UI.BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = "&Atualizar".i18n();
                    break;
            }
        }
        #endregion
    }
}
