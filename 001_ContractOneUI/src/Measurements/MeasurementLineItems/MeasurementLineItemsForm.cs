/*
 * Shows the items that can replace one measurement line in a checkbox grid, with a balance box
 * above it. The constructor builds the services and then formats the grid, fills it, formats the
 * balance box and fills the header. Filling needs the formatted columns, and the balance reads the
 * grid's checked rows. In edit mode the rows come from contract line items plus items created as
 * new, and rows already in use start checked. Otherwise the stored items are shown. OK sends the
 * checked items to the service and closes only if the change was applied.
 */
#region

using System.Windows.Forms;

using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.ContractLineItems;
using ContractOne.DI.Contracts.Measurements.MeasurementLineItems;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using ContractOne.Infra.Measurements;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System.Data;
using ValidValue = Obberel.UI.ValidValue;
using Item = Obberel.DI.B1.Itens.Item;

#endregion

namespace ContractOne.UI.Measurements.MeasurementLineItems;

public partial class MeasurementLineItemsForm : Obberel.UI.Form, IFormLanguage
{

   #region Instantiate

   private IItemService _itemService;
   private IContractLineItemQueries _contractLineItemQuery;
   private IMeasurementLineItemRepository _msrLineItemRepository;
   private IInstallmentService _installmentService;
   private IMeasurementLineItemService _msrLineItemService;
   private Setting _setting;
   private Contract _contract;
   private Measurement _measurement;
   private MeasurementLine _msrLine;
   /// <summary>
   /// These are the lines of the same measurement that share the edited line's contract line and
   /// are not in Delete state. They pre-check grid rows and supply quantities.
   /// </summary>
   private List<MeasurementLine> _msrLines;
   private DimensionHelper _dimensionHelper;
   private DimensionService _dimensionService;
   private UnitMeasurementService _unitService;
   private CenterConstHelper _centerConstHelper;
   /// <summary>
   /// This list backs the grid in edit mode. Added and removed new items change this same list, and
   /// the grid is then rebound to it.
   /// </summary>
   private List<MeasurementLineItem> _measurementLineItems { get; set; }
   /// <summary>
   /// ChangeMsrLinesByLineItems sets this flag, and Ok reads it to decide whether to close the
   /// form.
   /// </summary>
   private bool _changeApplied;

   #endregion


   public MeasurementLineItemsForm(
      Measurement measurement,
      MeasurementLine msrLine,
      Contract contract,
      BoFormMode formMode)
   {
      InitializeComponent();
      var db = new DBContractOne();
      var companyDb = Program.GetCompanyDb();

      _itemService              = new ItemService();
      _dimensionService         = new DimensionService();
      _unitService              = new UnitMeasurementService();
      _dimensionHelper          = new DimensionHelper(_dimensionService);
      _centerConstHelper        = new CenterConstHelper(_dimensionService);

      _contractLineItemQuery    = new ContractLineItemQueries();
      _msrLineItemRepository    = new MeasurementLineItemRepository();
      // Only the installment service is resolved from the container. The line item service is
      // built on the repository and this installment service.
      _installmentService       = AppContractOneKernel.Resolve<IInstallmentService>(this);
      _msrLineItemService       = new MeasurementLineItemService(_msrLineItemRepository, _installmentService);
      _measurementLineItems = new List<MeasurementLineItem>();
      _setting = Setting.GetSetting();
      _contract = contract;
      _measurement = measurement;
      _msrLine = msrLine;
      // For example, if the measurement has three lines for the same contract line and one is in
      // Delete state, _msrLines keeps the other two.
      _msrLines = measurement.Lines.Where(c =>
                          c.ContractLineId.Equals(msrLine.ContractLineId) &&
                          !Obberel.DI.eState.Delete.Equals(c.StateRecord))
                      .ToList();

      SetAllText();
      // formMode is handed over here, before the formatting and filling calls below, which branch
      // on FormEdit.
      UpdateFormMode(cmdOk, formMode);
      FormatMeasurementLineItem(db, companyDb);
      // The grid must be formatted before it is filled. It must be filled before FillControls,
      // because the balance is computed from the checked rows.
      FillGridItemsBy(_measurement, _msrLine);
      FormatControlBalance(_setting);
      FillControls(_msrLine);
   }

   /// <summary>
   /// The balance box is always disabled and right-aligned. It uses two decimals ("n2"), which
   /// overrides the designer's whole-number format.
   /// </summary>
   private void FormatControlBalance(Setting setting)
   {
      var formEdit = FormEdit();
      txtMsrLineBalance.Enabled = false;
      txtMsrLineBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      txtMsrLineBalance.Properties.Appearance.Options.UseTextOptions = true;
      txtMsrLineBalance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      txtMsrLineBalance.Properties.DisplayFormat.FormatString = "n2";
      // Both buttons share one flag. They are enabled only when the form is editable and the
      // setting allows extra items.
      btnNewItem.Enabled =
      btnRemoveNewItem.Enabled = formEdit && setting.AllowIncludeItemsInMsrListItems;
   }

   /// <summary>
   /// Attaches a pick list, backed by the item query, to the ItemCode and ItemName columns. The
   /// Before handler gates a pick and the After handler applies the chosen record. This is attached
   /// only in edit mode.
   /// </summary>
   private void FormatItem()
   {
      var companyDb = Program.GetCompanyDb();
      var query = _itemService.GeTableQueryItem(companyDb, true, false);

      var helper = new ChooseFromListHelper(viewItem.Columns[MeasurementLineItem.FieldsName.ItemCode],
                                            viewItem.Columns[MeasurementLineItem.FieldsName.ItemName],
                                            query,
                                            Item.FieldsName.ItemCode,
                                            Item.FieldsName.ItemName,
                                            "Itens".i18n());

      helper.VisbleColumns.Add(Item.FieldsName.ItemCode);
      helper.VisbleColumns.Add(Item.FieldsName.ItemName);
      helper.BeforeTryGetRecord += ChooseItem_BeforeTryGetRecord;
      helper.AfterTryGetRecord += ChooseItem_AfterTryGetRecord;
   }

   /// <summary>
   /// Cancels the pick when the form is read-only. Any exception also cancels it and shows the
   /// message on the status bar.
   /// </summary>
   private void ChooseItem_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
   {
      try
      {
         e.Cancel = !FormEdit();
      }
      catch (Exception ex)
      {
         e.Cancel = true;
         SetTextOnStatusBar(ex.Message);
      }
   }

   /// <summary>
   /// Copies the chosen record onto the selected row. Nothing happens when no row is selected.
   /// </summary>
   private void ChooseItem_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
   {
      try
      {
         var linha = viewItem.GetSelected<MeasurementLineItem>();
         if (linha is null) return;
         SetItemCode(linha, e);
      }
      catch (Exception ex)
      {
         e.Cancel = true;
         SetTextOnStatusBar(ex.Message);
      }
   }

   /// <summary>
   /// Code and name are read from the chosen record by the item table's field names. The row is
   /// then flagged as modified.
   /// </summary>
   private void SetItemCode(MeasurementLineItem msrLineItem, ChooseFromListEventArgs e)
   {
      msrLineItem.ItemCode = e.Record[Item.FieldsName.ItemCode].ToString();
      msrLineItem.ItemName = e.Record[Item.FieldsName.ItemName].ToString();
      msrLineItem.SetModifyState();
   }

   /// <summary>
   /// FormatGrid builds the columns with the unit and project lookups. Visibility, read-only rules
   /// and dimension display are then applied on top. Item picking and dimension choosers are added
   /// only in edit mode. The Total column gets a sum in the footer, which the designer turned on.
   /// </summary>
   private void FormatMeasurementLineItem(DBContractOne db, string companyDb)
   {
      var formEdit = FormEdit();
      var columnsName = GetVisibleColumnNames();
      // Maps unit ids to display text for the unit column, keyed by the contract line's unit field
      // name.
      var unitsFormat = new KeyValuePair<string, Dictionary<object, string>>(
         ContractLine.FieldsName.MeasureUnitId, new UnitMeasurementService().GetUnits());

      var prjCodeFormat = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(
         companyDb, ContractLineItem.FieldsName.PrjCode,
         Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);


      viewItem.FormatGrid<MeasurementLineItem>(db, unitsFormat, prjCodeFormat);
      viewItem.SetVisbleOnly(columnsName);

      SetItemFieldsReadOnly(formEdit, _setting);

      _dimensionHelper.FormatDimensionsWithDescription(viewItem, false);

      if (formEdit)
      {
         FormatItem();
         // The dimension choosers are attached only when the form can be edited, the same as the
         // item pick list.
         _centerConstHelper.CreateChooseDimensions<MeasurementLineItem>(viewItem, null);
      }

      viewItem.SetSummary(MeasurementLineItem.FieldsName.Total, DevExpress.Data.SummaryItemType.Sum);
      viewItem.Columns[MeasurementLineItem.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
      // These handlers keep the balance and the unit lists up to date, and keep the selection
      // fixed in read-only mode.
      viewItem.CellValueChanged += ViewItem_CellValueChanged;
      viewItem.SelectionChanged += ViewItem_SelectionChanged;
      viewItem.ShownEditor += ViewItem_ShownEditor;
      viewItem.MouseUp += gridView1_MouseUp;
      viewItem.MouseDown += gridView1_MouseDown;
   }

   /// <summary>
   /// When the unit column's lookup editor opens, its list is replaced with the units that fit the
   /// selected row's item. Which units are returned depends on whether the contract is a customer
   /// contract. Each table row becomes a symbol and name pair.
   /// </summary>
   private void ViewItem_ShownEditor(object sender, EventArgs e)
   {
      try
      {
         var view = sender as GridView;
         if (IsEdtingMeasurementUnit(view) && view.ActiveEditor is DevExpress.XtraEditors.LookUpEdit)
         {
            var measurementLineItem = view.GetSelected<MeasurementLineItem>();
            var companyDb           = Program.GetCompanyDb();
            var isCustomerAgreement = _contract.IsConstumerContract();
            var datatable           = _unitService.GetUnitCustomerByGroup(measurementLineItem.ItemCode, companyDb, isCustomerAgreement);
            var itemCollection      = new ValidValuesCollection();

            foreach (DataRow row in datatable.Rows)
               itemCollection.Add(new ValidValue(row.Field<string>(UnitMeasure.FieldsName.Symbol),
                                                 row.Field<string>(UnitMeasure.FieldsName.Name)));

            var control = (DevExpress.XtraEditors.LookUpEdit)view.ActiveEditor;
            control.Properties.DataSource = itemCollection;
         }
      }
      catch (Exception error)
      {
         ShowMessageError(error);
      }
   }

   /// <summary>
   /// Any change to the checked rows recomputes the balance box.
   /// </summary>
   private void ViewItem_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
   {
      try
      {
         SetLineTotalBalance(_msrLine);
      }
      catch (Exception error)
      {
         ShowMessageError(error);
      }
   }

   private void ViewItem_CellValueChanged(object sender, CellValueChangedEventArgs e)
   {
      try
      {
         ChangeLine();
      }
      catch (Exception error)
      {
         ShowMessageError(error);
      }
   }

   /// <summary>
   /// Only edits to Quantity or PriceUnit recalculate the row total and then the balance. Edits to
   /// other columns leave the totals unchanged here.
   /// </summary>
   private void ChangeLine()
   {
      var selected = viewItem.GetSelected<MeasurementLineItem>();
      if (selected is null) return;

      if (IsFocusedColumnQuantity() || IsFocusedColumnPriceUnit())
      {
         selected.CalcTotal();
         SetLineTotalBalance(_msrLine);
      }
   }

   private List<string> GetVisibleColumnNames()
   {
      // This is the list passed to SetVisbleOnly for the grid's columns.
      var columnsName = new List<string>
      {
         MeasurementLineItem.FieldsName.Sequence,
         MeasurementLineItem.FieldsName.Description,
         MeasurementLineItem.FieldsName.MeasureUnitId,
         MeasurementLineItem.FieldsName.PriceUnit,
         MeasurementLineItem.FieldsName.DaysForDelivery,
         MeasurementLineItem.FieldsName.ItemCode,
         MeasurementLineItem.FieldsName.ItemName,
         MeasurementLineItem.FieldsName.Quantity,
         MeasurementLineItem.FieldsName.Total,
         MeasurementLineItem.FieldsName.PrjCode,
         MeasurementLineItem.FieldsName.OcrCode,
         MeasurementLineItem.FieldsName.OcrCodeName,
         MeasurementLineItem.FieldsName.OcrCode2,
         MeasurementLineItem.FieldsName.OcrCode2Name,
         MeasurementLineItem.FieldsName.OcrCode3,
         MeasurementLineItem.FieldsName.OcrCode3Name,
         MeasurementLineItem.FieldsName.OcrCode4,
         MeasurementLineItem.FieldsName.OcrCode4Name,
         MeasurementLineItem.FieldsName.OcrCode5,
         MeasurementLineItem.FieldsName.OcrCode5Name,
      };
      return columnsName;
   }

   /// <summary>
   /// When the form is read-only, ItemCode and ItemName are read-only and no column is editable. In
   /// edit mode, quantity, project and dimension columns are editable. When the setting allows
   /// extra items, description, unit, delivery days and unit price are editable too.
   /// </summary>
   private void SetItemFieldsReadOnly(bool formEdit, Setting setting)
   {
      viewItem.SetReadOnlyColumns(
         new List<string>
         {
            MeasurementLineItem.FieldsName.ItemCode,
            MeasurementLineItem.FieldsName.ItemName,
         }, !formEdit);

      var columnsName = new List<string>();

      if (formEdit)
      {
         columnsName.AddRange(
         new List<string>
         {
            MeasurementLineItem.FieldsName.Quantity,
            MeasurementLineItem.FieldsName.PrjCode,
            MeasurementLineItem.FieldsName.OcrCode,
            MeasurementLineItem.FieldsName.OcrCode2,
            MeasurementLineItem.FieldsName.OcrCode3,
            MeasurementLineItem.FieldsName.OcrCode4,
            MeasurementLineItem.FieldsName.OcrCode5,
            MeasurementLineItem.FieldsName.OcrCodeName,
            MeasurementLineItem.FieldsName.OcrCode2Name,
            MeasurementLineItem.FieldsName.OcrCode3Name,
            MeasurementLineItem.FieldsName.OcrCode4Name,
            MeasurementLineItem.FieldsName.OcrCode5Name,
         });
      }

      if (formEdit && setting.AllowIncludeItemsInMsrListItems)
      {
         columnsName.AddRange(
            new List<string>
            {
               MeasurementLineItem.FieldsName.Description,
               MeasurementLineItem.FieldsName.MeasureUnitId,
               MeasurementLineItem.FieldsName.DaysForDelivery,
               MeasurementLineItem.FieldsName.PriceUnit
            }
         );
      }

      viewItem.SetEditableOnly(columnsName);
      // In read-only mode the select-all checkbox in the header is hidden as well.
      if (!formEdit) viewItem.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
   }

   private bool IsFocusedColumnQuantity()
   {
      return MeasurementLineItem.FieldsName.Quantity == viewItem.FocusedColumn.FieldName;
   }

   private bool IsFocusedColumnPriceUnit()
   {
      return MeasurementLineItem.FieldsName.PriceUnit == viewItem.FocusedColumn.FieldName;
   }

   private static bool IsEdtingMeasurementUnit(GridView view)
   {
      // This matches only if the grid's unit column uses the contract line's unit field name.
      return view.FocusedColumn.FieldName == ContractLine.FieldsName.MeasureUnitId;
   }

   /// <summary>
   /// The header shows the code and name from the contract line, not from the measurement line. The
   /// balance is computed afterwards.
   /// </summary>
   private void FillControls(MeasurementLine msrLine)
   {
      var contraLine = new ContractOne.DI.Contracts.Queries.ContractQuery()
                                      .GetContractLineById(msrLine.ContractLineId);

      txtItemCode.Text = contraLine.ItemCode;
      txtItemName.Text = contraLine.ItemName;
      SetLineTotalBalance(msrLine);
   }

   private void FillGridItemsBy(Measurement measurement, MeasurementLine measurementLine)
   {
      // Stored items are shown only when the measurement is not editable and the form is
      // read-only. Every other combination builds the rows from contract line items.
      if (!measurement.IsEditable() && !FormEdit()) FillGridByMeasurementLineItems(measurementLine);
      else FillGridItems(measurementLine);

      viewItem.BestFitColumns();
   }

   /// <summary>
   /// Combines two sources. The first is the valid contract line items for this contract line. The
   /// second is items made from this measurement's non-deleted lines on the same contract line that
   /// came from new items. Quantities are copied from existing measurement lines for the first
   /// group only. Both groups are then appended to the shared list, bound to the grid and
   /// pre-checked.
   /// </summary>
   private void FillGridItems(MeasurementLine msrLine)
   {
      var contractLineItems = _contractLineItemQuery.GetValidLineItemsToMeasurement(msrLine.ContractLineId);
      var msrLineItemSourceNewItem = _measurement.Lines.ToList()
                                                 .NotDeleteds()
                                                 .Where(c => c.ContractLineId.Equals(msrLine.ContractLineId) && c.IsMsrLineItemSourceNewItem())
                                                 .ToList();

      var msrLineItems = _msrLineItemService.CreateMsrLineItens(contractLineItems);
      var msrLineItens = _msrLineItemService.CreateMsrLineItens(msrLineItemSourceNewItem);


      SetQtdOfContractLineItems(msrLineItems);
      _measurementLineItems.AddRange(msrLineItems);
      _measurementLineItems.AddRange(msrLineItens);

      grdItem.DataSource = _measurementLineItems;
      viewItem.BestFitColumns();

      CheckContractLineItems();
   }

   /// <summary>
   /// The read-only path binds the stored items for this measurement line directly, without using
   /// _measurementLineItems.
   /// </summary>
   private void FillGridByMeasurementLineItems(MeasurementLine msrLine)
   {
      var msrLineItems = _msrLineItemRepository.GetMeasurementLineItemsByMeasurementLineId(msrLine.Id);

      grdItem.DataSource = msrLineItems;
      viewItem.BestFitColumns();
      CheckContractLineItems();
   }

   /// <summary>
   /// Applies the checked items to the measurement through the service. A line billed by measured
   /// installment must have a linked installment. If that installment's DocTotal differs from the
   /// checked total, the user must confirm first. For example, an installment of 1000 with checked
   /// rows of 600 and 300 gives 900, so the user is asked. With no checked rows the installment
   /// checks are skipped and installment stays null.
   /// </summary>
   private void ChangeMsrLinesByLineItems()
   {
      var lineItems = GetSelectedsHelper.GetSelectedList<MeasurementLineItem>(viewItem);
      Installment installment = null;
      // Cleared first, so that each early return below leaves the flag false for Ok.
      _changeApplied = false;

      if (lineItems.Any() && _msrLine.IsBillingByMeasuredInstallment())
      {
         if (_msrLine.InstallmentId == 0)
         {
            SetTextOnStatusBar("É necessário vincular uma parcela ao item da medição.".i18n());
            return;
         }

         installment = DBContractOne.GetByKey<Installment>(_msrLine.InstallmentId);
         if (installment.DocTotal != lineItems.Sum(c => c.Total))
         {
            var messageUser = "Deseja alterar o valor da parcela vinculada ao item parcelado medido? As parcelas em aberto serão recalculadas proporcionalmente conforme diferença da parcela anexada. Esse processo é irreversível!".i18n();
            if (!UserConfirm(messageUser)) return;
         }
      }

      _msrLineItemService.ChangeMeasurementLines(_contract, _measurement, _msrLine, lineItems, installment);
      _changeApplied = true;
   }

   /// <summary>
   /// The balance is the line's LineTotalBalance minus an items total. In the read-only view that
   /// total comes from stored items for the same contract line; otherwise it comes from the checked
   /// rows. For example, a balance of 5000 with checked rows of 3200 shows 1800.
   /// </summary>
   private void SetLineTotalBalance(MeasurementLine msrLine)
   {
      decimal measurementTotalMsrItems;

      if (!_measurement.IsEditable() && !FormEdit())
         measurementTotalMsrItems = GetLineTotalBalanceByLineItems(msrLine.ContractLineId);
      else
         measurementTotalMsrItems = GetLineTotalBalanceBySelecteds();

      var msrLineBalance = msrLine.LineTotalBalance - measurementTotalMsrItems;

      txtMsrLineBalance.EditValue = msrLineBalance;
   }

   /// <summary>
   /// Adds one stored item per measurement line on the contract line. Lines with no stored item add
   /// nothing, and no lines give 0.
   /// </summary>
   private decimal GetLineTotalBalanceByLineItems(int contractLineId)
   {
      var lineItems = new List<MeasurementLineItem>();
      var measurementLines = _measurement.Lines.Where(l => l.ContractLineId.Equals(contractLineId)).ToList();

      foreach (var measurementLine in measurementLines)
      {
         var measurementLineItem = _msrLineItemRepository.GetMeasurementLineItemByMeasurementLineId(measurementLine.Id);

         if (measurementLineItem is not null)
            lineItems.Add(measurementLineItem);
      }

      var total = lineItems.Sum(c => c.Total);
      return total;
   }

   private decimal GetLineTotalBalanceBySelecteds()
   {
      var lineItems = GetSelectedsHelper.GetSelectedList<MeasurementLineItem>(viewItem);
      return lineItems.Sum(c => c.Total);
   }

   /// <summary>
   /// Each measurement line that points at the same contract line item is applied to the grid item
   /// in turn, setting its quantity and its item.
   /// </summary>
   private void SetQtdOfContractLineItems(List<MeasurementLineItem> lineItems)
   {
      foreach (var item in lineItems)
         foreach (var line in _msrLines.Where(c => c.ContractLineItemId.Equals(item.ContractLineItemId)))
         {
            item.SetQtdFromMsrLine(line);
            item.SetItemSapByMsrLine(line);
         }
   }

   /// <summary>
   /// The list index is passed as the row handle. A row is checked when a measurement line already
   /// uses its contract line item, or when the row was created as a new item. A data source of any
   /// other type checks nothing.
   /// </summary>
   private void CheckContractLineItems()
   {
      var lineItems = grdItem.DataSource as List<MeasurementLineItem>;
      if (lineItems is null) return;

      for (var i = 0; i < lineItems.Count; i++)
      {
         var item = lineItems[i];

         if (_msrLines.Any(c => c.ContractLineItemId.Equals(item.ContractLineItemId)) || item.IsSourceNewItem())
         {
            viewItem.SelectRow(i);
         }
      }
   }

   /// <summary>
   /// Sets OK and closes only when ChangeMsrLinesByLineItems applied the change; after a refusal or a
   /// missing installment the form stays open.
   /// </summary>
   private void Ok()
   {
      // The confirmation names the header item being replaced, using its code and name.
      var message = "Deseja realizar a substituição do item da medição [{0}]-[{1}] pelos itens selecionados?"
                   .i18n(txtItemCode.Text, txtItemName.Text);

      if (!UserConfirm(message)) return;

      ChangeMsrLinesByLineItems();
      if (!_changeApplied) return;
      DialogResult = DialogResult.OK;
      Close();
   }

   /// <summary>
   /// The new row is prefilled from the current measurement line, appended to the shared list, and
   /// the grid is rebound and refreshed. The row is not checked automatically, so it counts only
   /// once the user checks it.
   /// </summary>
   private void AddNewItem()
   {
      var msrLineItem = DBContractOne.CreateObject<MeasurementLineItem>();
      msrLineItem.FillByMsrLineItemBy(_msrLine);
      _measurementLineItems.Add(msrLineItem);

      grdItem.DataSource = _measurementLineItems;
      viewItem.BestFitColumns();
      viewItem.RefreshData();
   }

   /// <summary>
   /// A row can be removed only if it was created as a new item and is still in Create state. Each
   /// rejection shows its reason on the status bar and leaves the list untouched.
   /// </summary>
   private void RemoveNewItem()
   {
      var msrLineItem = viewItem.GetSelected<MeasurementLineItem>();

      if (msrLineItem is null)
      {
         SetTextOnStatusBar("Nenhuma linha selecionada".i18n());
         return;
      }

      if (!msrLineItem.IsSourceNewItem())
      {
         SetTextOnStatusBar("Somente novos itens podem ser removidos".i18n());
         return;
      }

      if (msrLineItem.IsSourceNewItem() && !Verify.IsEqualStateRecord(msrLineItem, Obberel.DI.eState.Create))
      {
         SetTextOnStatusBar("Item não está com status de edição".i18n());
         return;
      }

      _measurementLineItems.Remove(msrLineItem);
      grdItem.DataSource = _measurementLineItems;
      viewItem.BestFitColumns();
      viewItem.RefreshData();
   }

   private void btnNewItem_Click(object sender, EventArgs e)
   {
      try
      {
         AddNewItem();
      }
      catch (Exception error)
      {
         ShowMessageError(error);
      }
   }

   private void btnRemoveNewItem_Click(object sender, EventArgs e)
   {
      try
      {
         RemoveNewItem();
      }
      catch (Exception error)
      {
         ShowMessageError(error);
      }
   }

   #region Events

   /// <summary>
   /// A read-only form just closes, without setting DialogResult. In edit mode the
   /// confirm-and-apply flow runs. The cursor is restored in finally, even if something throws.
   /// </summary>
   private void CmdOk_Click(object sender, EventArgs e)
   {
      try
      {
         this.SetCursor(Cursors.WaitCursor);

         if (!FormEdit()) Close();
         else Ok();
      }
      catch (Exception error)
      {
         ShowMessageError(error);
      }
      finally
      {
         this.SetCursor(Cursors.Default);
      }
   }

   /// <summary>
   /// Cancel always sets DialogResult to Cancel before closing, unlike a read-only OK.
   /// </summary>
   private void CmdCancel_Click(object sender, EventArgs e)
   {
      try
      {
         DialogResult = DialogResult.Cancel;
         Close();
      }
      catch (Exception error)
      {
         ShowMessageError(error);
      }
   }

   #endregion

   /// <summary>
   /// Only an explicit Yes counts as consent; No or closing the box returns false.
   /// </summary>
   private bool UserConfirm(string message)
   {
      var result = MessageBox(message, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
      return result == DialogResult.Yes;
   }

   /// <summary>
   /// True unless the form mode is read-only. Most formatting, filling and balance choices branch
   /// on this.
   /// </summary>
   private bool FormEdit() => !Verify.IsFormReadOnly(FormMode);

   /// <summary>
   /// In read-only mode a click on a row or header could change the checked rows. The current
   /// selection is captured now and restored later through BeginInvoke. This re-checks the earlier
   /// rows and unchecks the clicked row if it was not checked before.
   /// </summary>
   void KeepSelection(MouseEventArgs e, GridView view)
   {
      var hi = view.CalcHitInfo(e.Location);
      if (hi.InRow || hi.InColumn)
      {
         if (!FormEdit())
         {
            var selectedRows = view.GetSelectedRows();
            var isSelected = view.IsRowSelected(hi.RowHandle);

            // BeginInvoke queues the restore, so it runs after the grid's own click handling.
            BeginInvoke(new Action(() =>
            {
               for (int i = 0; i < selectedRows.Length; i++)
                  view.SelectRow(selectedRows[i]);
               if (!isSelected)
                  view.UnselectRow(hi.RowHandle);
            }));
         }
      }
   }

   /// <summary>
   /// The same restore runs on mouse up as well as mouse down.
   /// </summary>
   private void gridView1_MouseUp(object sender, MouseEventArgs e)
   {
      var view = sender as GridView;
      KeepSelection(e, view);
   }

   private void gridView1_MouseDown(object sender, MouseEventArgs e)
   {
      var view = sender as GridView;
      KeepSelection(e, view);
   }
}
