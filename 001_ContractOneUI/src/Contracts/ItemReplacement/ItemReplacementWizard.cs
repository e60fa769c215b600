/*
 * Runs a four-page wizard that replaces serial-numbered items on a contract's lines. The user
 * picks an approved or active customer contract, ticks some of its lines, gives each resulting row
 * a new serial number, and then confirms. Picking a contract loads its lines and builds the item
 * chooser. Leaving the selection page forward builds the replacement rows from the ticked lines.
 * Clicking Next on the replacement page validates, asks for confirmation and runs
 * ItemReplacementService, whose progress events drive a wait form. The Back flag carries a failed
 * or declined run from the Next click into the page-changing handler, which cancels that move.
 */
using ContractOne.UI.FormHelpers;
using DevExpress.XtraGrid.Columns;
using Obberel.UI;
using Obberel.UI.Permissions;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ItemReplacement;
using ContractOne.DI.Contracts.Queries;
using Obberel.DI;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.TransactionLog;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using DevExpress.XtraWizard;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI.B1;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Helpers.Events;
using ContractOne.UI.Helpers;

namespace ContractOne.UI.Contracts.ItemReplacement
{
  /// <summary>
  /// Wizard form. Its state lives in the designer controls, the Back flag, the lazily built item
  /// chooser and one linked-button helper that every link column shares.
  /// </summary>
  public class ItemReplacementWizard : Obberel.UI.Form
  {
    #region Constructor

    /// <summary>
    /// A single helper serves the contract link button and all four serial link columns. It is
    /// created before the Format methods that attach handlers which call it.
    /// </summary>
    readonly LinkedButtonHelper _linkedButtonHelper;
    public ItemReplacementWizard()
    {
      #region Verify Permission

      // The view-permission check runs before InitializeComponent, ahead of any control setup or
      // database query.
      Permission.HasPermission(Security.ContractLineReplacement, PermissionType.View, true);

      #endregion

      InitializeComponent();

      // SetAllText must follow InitializeComponent because it works on the page and label controls
      // the designer creates.
      SetAllText();

      // Replaces the SplashScreenManager made by InitializeComponent with one bound to this form
      // that shows ProgressWaitForm. The 500 ms ClosingDelay applies whenever CloseWaitForm hides
      // it. The progress handlers and CloseWaitForm both go through this field.
      splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(ProgressWaitForm), true, true)
      {
        ClosingDelay = 500
      };

      _linkedButtonHelper = new LinkedButtonHelper();

      // Each Format method configures columns and choosers once. The grids receive data later,
      // from the contract chooser and the page-change handler.
      FormatContract();
      FormatGridLines();
      FormatGridReplacement();
      FormatGridItemHist();
      CreateContextItemHist();

      // Events are wired last, once every grid and chooser is set up.
      SignEvents();
    }

    #endregion

    /// <summary>
    /// Set by the Next click handler when a run fails or is declined. SelectedPageChanging consumes
    /// it once: it cancels that page move and clears the flag. This relies on the wizard raising
    /// NextClick before SelectedPageChanging for the same click.
    /// </summary>
    private bool Back { get; set; }

    /// <summary>
    /// Wires the wizard's navigation handlers and ties the contract link button to the contract id
    /// box.
    /// </summary>
    private void SignEvents()
    {
      wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
      wizardControl1.NextClick += WizardControl1_NextClick;
      wizardControl1.FinishClick += WizardControl1_FinishClick;
      wizardControl1.CancelClick += WizardControl1_CancelClick;
      wizardControl1.CustomizeCommandButtons += WizardControl1_CustomizeCommandButtons1;

      #region Linked Button
      _linkedButtonHelper.SetContract(linkedContract, txtContractId);
      #endregion
    }

    /// <summary>
    /// Hides Previous while the completion page is selected. Together with the backward cancel in
    /// SelectedPageChanging, this keeps the user from returning to a replacement that has already
    /// been sent to the service.
    /// </summary>
    private void WizardControl1_CustomizeCommandButtons1(object sender, CustomizeCommandButtonsEventArgs e)
    {
      try
      {
        e.PrevButton.Visible = !IsPageCompletion(e.Page);
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    /// <summary>
    /// Cancel just closes the form from any page; there is no per-page cleanup.
    /// </summary>
    private void WizardControl1_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        Close();
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    private void WizardControl1_FinishClick(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        Close();
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    /// <summary>
    /// Only a Next click on the replacement page runs the replacement. On any failure the message
    /// is shown and Back is set, so the pending move to the completion page is cancelled. The
    /// finally block hides the wait form and restores the cursor even when the service's end event
    /// never fired.
    /// </summary>
    private void WizardControl1_NextClick(object sender, WizardCommandButtonClickEventArgs e)
    {
      try
      {
        if (IsPageReplacement(e.Page))
          StartReplacementProcess();
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
        Back = true;
      }
      finally
      {
        CloseWaitForm();
        CursorHelper.SetCursor(this, Cursors.Default);
      }
    }

    /// <summary>
    /// Guards page moves in three ways. It consumes Back, it requires at least one ticked contract
    /// line before leaving the selection page forward, and it blocks moving backward from the
    /// completion page. The IsPage helpers test the page currently selected, which is the one being
    /// left, not the target.
    /// </summary>
    private void WizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
    {
      try
      {
        // The cancel from Back covers this single move only. Resetting the flag lets the next Next
        // click proceed normally.
        if (Back)
        {
          e.Cancel = Back;
          Back = false;
        }

        if (IsPageSelection(e.Page) && e.Direction == Direction.Forward)
        {

          var linesSelected =
            GetSelectedsHelper
              .GetSelectedList<ContractLineReplacement>(viewContractLines);

          // Cancel is set before throwing, so the wizard stays on the selection page while the
          // catch block shows the message.
          if ((linesSelected).IsEmpty())
          {
            e.Cancel = true;
            throw new Exception("Nenhuma linha selecionada".i18n());
          }

          // The replacement rows are rebuilt from the ticked lines on every forward move. Serials
          // entered earlier on the replacement page are therefore discarded if the user goes back
          // and then forward again.
          FillGridReplacement(Program.GetCompanyDb());
        }

        // Backward from completion is cancelled because the rows shown there have already been
        // processed.
        if (IsPageCompletion(e.Page) && e.Direction == Direction.Backward)
        {
          e.Cancel = true;
        }

      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    /// <summary>
    /// Sets up the contract chooser on the id and description boxes. It writes the contract Id into
    /// txtContractId and CardName into txtContractDesc, and lists Id, CardCode and CardName.
    /// Choosing a contract triggers Choose_AfterTryGetRecord.
    /// </summary>
    private void FormatContract()
    {
      var query = DBContractOne.CreateObject<ContractOne.DI.Contracts.Contract>();
      var tableQuery = new TableQuery(query);
      // The contract picker lists customer (service) contracts only, whose replacements go to
      // sales orders. The second condition group admits contracts that are either approved or
      // active.
      tableQuery.Where.Add(new QueryParam(query.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.ContractTypeId],
        ContractTypeEnum.Customer));

      // The eOr Relationship on the second param is what joins the two status tests inside this
      // group.
      var where = new WhereCollection
      {
        new QueryParam(query.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.ContractStatusId],
          ContractStatusEnum.Approved),
        new QueryParam(query.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.ContractStatusId],
          ContractStatusEnum.Active)
        {
          Relationship = eRelationship.eOr
        }
      };
      tableQuery.Wheres.Add(where);

      var chooseFromListHelper = new ChooseFromListHelper(txtContractId, txtContractDesc, tableQuery,
        ContractOne.DI.Contracts.Contract.FieldsName.Id, ContractOne.DI.Contracts.Contract.FieldsName.CardName, "Contratos".i18n());

      chooseFromListHelper.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.Id);
      chooseFromListHelper.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.CardCode);
      chooseFromListHelper.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.CardName);

      chooseFromListHelper.AfterTryGetRecord += Choose_AfterTryGetRecord;
    }

    /// <summary>
    /// Item chooser for the replacement grid's NewItemCode and NewItemName columns, built on the
    /// first contract choice.
    /// </summary>
    private ChooseFromListHelper ChooseItem { get; set; }

    /// <summary>
    /// The chooser is built only once; later contract choices return at the guard, so the
    /// sell/purchase filter keeps the type of the first contract chosen. Items must have validFor =
    /// Y. A consumer contract limits them to sell items, and any other contract to purchase items.
    /// </summary>
    private void FormatItem(int contractId)
    {
      if (ChooseItem != null) return;

      var contract = new ContractQuery().GetContractById(contractId);

      var query = new Item(Program.GetCompanyDb());
      var tableQuery = new TableQuery(query);

      tableQuery.Where
        .Add(new QueryParam(query.Collumns[Item.FieldsName.validFor],
          YesNoClass.ToYesNoString(eYesNo.Y)));

      tableQuery.Where.Add(contract.IsConstumerContract() ?
        new QueryParam(query.Collumns[Item.FieldsName.SellItem], "Y") :
        new QueryParam(query.Collumns[Item.FieldsName.PrchseItem], "Y"));

      ChooseItem = new ChooseFromListHelper(
                                            viewReplacement.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.NewItemCode],
                                            viewReplacement.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.NewItemName],
                                            tableQuery, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Itens".i18n());

      ChooseItem.VisbleColumns.Add(Item.FieldsName.ItemCode);
      ChooseItem.VisbleColumns.Add(Item.FieldsName.ItemName);

      ChooseItem.AfterTryGetRecord += ChooseItem_AfterTryGetRecord;
    }

    /// <summary>
    /// Copies the chosen item's code and name into the focused replacement row. Errors are written
    /// to the console and rethrown to the chooser.
    /// </summary>
    private void ChooseItem_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
    {
      try
      {
        var item = viewReplacement.GetSelected<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist>();

        item.NewItemCode = e.Record[Item.FieldsName.ItemCode].ToString();
        item.NewItemName = e.Record[Item.FieldsName.ItemName].ToString();
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex);
        throw;
      }
    }

    /// <summary>
    /// Reads the chosen contract's Id from the record, reloads the contract lines grid and builds
    /// the item chooser (first time only). Errors are shown in a message box.
    /// </summary>
    private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
    {
      try
      {
        var id = e.Record[ContractOne.DI.Contracts.Contract.FieldsName.Id].To<int>();

        FillGridContractLine(id);

        FormatItem(id);
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    /// <summary>
    /// Defines the contract lines grid. The field list fixes which columns exist, and the
    /// extensions attach lookups for unit, line source, measurement, usage, billing type,
    /// recurrence and project. All columns are read-only. Lines are picked through the checkbox
    /// multi-select set in the designer.
    /// </summary>
    private void FormatGridLines()
    {
      var companyDb = Program.GetCompanyDb();
      var queryLines = DBContractOne.CreateObject<ContractLine>();

      var fields = new TableAdapterFieldCollection
      {
        #region Fields
        queryLines.Collumns[ContractLineAbstract.FieldsName.Id],
        queryLines.Collumns[ContractLineAbstract.FieldsName.ItemCode],
        queryLines.Collumns[ContractLineAbstract.FieldsName.ItemName],
        queryLines.Collumns[ContractLineAbstract.FieldsName.Quantity],
        queryLines.Collumns[ContractLineAbstract.FieldsName.PriceUnit],
        queryLines.Collumns[ContractLineAbstract.FieldsName.LineTotal],
        queryLines.Collumns[ContractLineAbstract.FieldsName.MeasureUnitId],
        queryLines.Collumns[ContractLineAbstract.FieldsName.BillingType],
        queryLines.Collumns[ContractLineAbstract.FieldsName.RecurrenceType],
        queryLines.Collumns[ContractLineAbstract.FieldsName.MeasurementById],
        queryLines.Collumns[ContractLineAbstract.FieldsName.DueDateBase],
        queryLines.Collumns[ContractLineAbstract.FieldsName.BirthdayDate],
        queryLines.Collumns[ContractLineAbstract.FieldsName.InstallmentsTotal],
        queryLines.Collumns[ContractLineAbstract.FieldsName.QuantityBalance],
        queryLines.Collumns[ContractLineAbstract.FieldsName.LineTotalBalance],
        queryLines.Collumns[ContractLineAbstract.FieldsName.PrjCode],
        queryLines.Collumns[ContractLineAbstract.FieldsName.WhsCode],
        queryLines.Collumns[ContractLineAbstract.FieldsName.LineNum]
        #endregion
      };

      var gridViewExtensions = new GridViewExtensionsHelper(companyDb);
      var unitMeasureExtension = gridViewExtensions.UnitMeasureExtension();
      var lineSourceExtension = gridViewExtensions.LineSourceExtension();
      var measurementByExtension = gridViewExtensions.MeasurementByExtension();
      var usageExtension = gridViewExtensions.UsageExtension();
      var billingTypeExtension = gridViewExtensions.BillingTypeExtension();
      var recurrenceTypeExtension = gridViewExtensions.RecurrenceTypeExtension();
      var projectCodeExtension = gridViewExtensions.ProjectCodeExtension();

      viewContractLines.FormatGrid(fields, unitMeasureExtension, lineSourceExtension, measurementByExtension,
        usageExtension, billingTypeExtension, recurrenceTypeExtension, projectCodeExtension);

      // LineNum is loaded but kept hidden.
      viewContractLines.SetVisible(new List<string>
            {
              ContractLineAbstract.FieldsName.LineNum,
            }, false);

      viewContractLines.SetAllEditable(false);

      viewContractLines.Columns[ContractLineAbstract.FieldsName.ItemCode]
        .SetLinkedButton(BoLinkedObject.Items);

      // para ficar editável, visivel do formulário personalizado é necessário como está
      viewContractLines.Columns[ContractLineAbstract.FieldsName.ItemCode].OptionsColumn.AllowEdit = true;
      viewContractLines.Columns[ContractLineAbstract.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;

      viewContractLines.BestFitColumns();
    }
    /// <summary>
    /// Configures the replacement grid from ItemReplacementHist's columns. Only item code, name,
    /// current serial and new serial are shown, and only the new serial can change. ItemCode and
    /// DistNumber are editable but read-only, the same pairing used on the contract lines' item
    /// column. Rows are grouped by item code. The serial chooser is attached before the link
    /// buttons go on the serial columns.
    /// </summary>
    private void FormatGridReplacement()
    {
      TableAdapterFieldCollection fields = DBContractOne.CreateObject<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist>().Collumns;

      viewReplacement.FormatGrid(fields);

      var visbleOnly = new List<string> {
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.ItemCode,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.ItemName,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DistNumber,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.NewDistNumber };

      var editableOnly = new List<string> {
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.ItemCode,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DistNumber,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.NewDistNumber };

      viewReplacement.SetVisbleOnly(visbleOnly);

      viewReplacement.SetEditableOnly(editableOnly);

      viewReplacement
        .Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;

      viewReplacement
        .Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DistNumber].OptionsColumn.ReadOnly = true;

      viewReplacement.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.ItemCode].Group();

      viewReplacement.BestFitColumns();

      FormatDistNumber();

      viewReplacement.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DistNumber].SetLinkedButton(LinkedButtonDistNumberReplacement, false);
      viewReplacement.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.NewDistNumber].SetLinkedButton(LinkedButtonNewDistNumberReplacement);
    }

    /// <summary>
    /// Attaches the serial chooser to NewDistNumber; it writes DistNumber there and MnfSerial into
    /// NewMnfSerial. The query built here uses empty item and warehouse codes. BeforeTryGetRecord
    /// swaps in one built from the focused row before each lookup.
    /// </summary>
    private void FormatDistNumber()
    {
      var companyDb = Program.GetCompanyDb();
      var query = new ItemReplacementService().GetDisNumberAvailableSubQuery(companyDb, "", "");

      var chooseFromListHelper = new ChooseFromListHelper(
        viewReplacement.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.NewDistNumber],
        viewReplacement.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.NewMnfSerial],
        query, SerialMasterData.FieldsName.DistNumber, SerialMasterData.FieldsName.MnfSerial,
        "Seriais".i18n());

      chooseFromListHelper.VisbleColumns.Add(SerialMasterData.FieldsName.DistNumber);
      chooseFromListHelper.VisbleColumns.Add(SerialMasterData.FieldsName.MnfSerial);

      chooseFromListHelper.BeforeTryGetRecord += DistNumberChoose_BeforeTryGetRecord;
      chooseFromListHelper.AfterTryGetRecord += DistNumberChoose_AfterTryGetRecord;
    }

    /// <summary>
    /// Rebuilds the chooser's query from the focused row's ItemCode and WhsCode, so the serial list
    /// depends on that row's item and warehouse. The sender is the ChooseFromListHelper created in
    /// FormatDistNumber.
    /// </summary>
    private void DistNumberChoose_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
    {
      try
      {
        var chooseFromListHelper = sender as ChooseFromListHelper;

        var companyDb = Program.GetCompanyDb();
        var itemReplacementHist = viewReplacement.GetSelected<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist>();

        ItemReplacementService service = new ItemReplacementService();

        TableQuery query = service.GetDisNumberAvailableSubQuery(companyDb, itemReplacementHist.ItemCode,
          itemReplacementHist.WhsCode);

        chooseFromListHelper.Query = query;
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    /// <summary>
    /// Applies a chosen serial to the focused row. It rejects a serial any row already holds as
    /// NewDistNumber, then stores the system number, serial and manufacturer serial from the
    /// record. A null focused row is ignored. Because every row is checked, choosing again the
    /// serial a row already has is also rejected.
    /// </summary>
    private void DistNumberChoose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
    {
      try
      {
        var itemReplacementHist = viewReplacement.GetSelected<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist>();

        if (itemReplacementHist == null) return;

        var newDistNumber = e.Record[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DistNumber].ToString();

        ValidNewDistNumber(newDistNumber);

        itemReplacementHist.NewSysNumber = e.Record[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.SysNumber].To<int>();
        itemReplacementHist.NewDistNumber = e.Record[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DistNumber].ToString();
        itemReplacementHist.NewMnfSerial = e.Record[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.MnfSerial].ToString();
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    /// <summary>
    /// Throws when newDistNumber equals any row's NewDistNumber. If the data source is not a List
    /// of ItemReplacementHist, the check is skipped. Example: with rows holding A1 and nothing,
    /// choosing A1 throws and choosing B2 passes.
    /// </summary>
    private void ValidNewDistNumber(string newDistNumber)
    {
      var list = gridReplacement.DataSource as List<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist>;

      if (list != null)
        if (list.Any(c => newDistNumber.Equals(c.NewDistNumber)))
          throw new Exception("Nº de série já informado".i18n());
    }

    private bool IsEdtingNewDistNumber(GridView view)
    {
      return view.FocusedColumn.FieldName ==
       ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.NewDistNumber;
    }

    /// <summary>
    /// Loads the contract's replaceable lines into the selection grid, replacing the lines of any
    /// contract chosen earlier.
    /// </summary>
    private void FillGridContractLine(int contractId)
    {
      var service = new ItemReplacementService();
      var companyDb = Program.GetCompanyDb();
      var lines = service.GetContractLinesReplacement(companyDb, contractId);

      gridContractLines.DataSource = lines;
    }

    /// <summary>
    /// Turns the ticked lines into ItemReplacementHist rows through the service and binds them to
    /// the grid. ValidNewDistNumber and StartReplacementProcess later read this same List back from
    /// DataSource.
    /// </summary>
    private void FillGridReplacement(string companyDb)
    {
      var service = new ItemReplacementService();
      var linesSelected = GetSelectedsHelper.GetSelectedList<ContractLineReplacement>(viewContractLines);
      var itemsReplacementHist = service.CreateItemsReplace(companyDb, linesSelected);

      gridReplacement.DataSource = itemsReplacementHist;
    }

    /// <summary>
    /// These three tests compare the wizard's currently selected page, not the page passed in.
    /// </summary>
    private bool IsPageSelection(BaseWizardPage page) => page.Owner.SelectedPage == wizardPageSelectLines;
    private bool IsPageReplacement(BaseWizardPage page) => page.Owner.SelectedPage == wizardPageReplacement;
    private bool IsPageCompletion(BaseWizardPage page) => page.Owner.SelectedPage == completionWizardPage1;

    /// <summary>
    /// Hooks the service's progress events to the wait form. It is called on each new service
    /// instance before the run starts.
    /// </summary>
    private void SignEventsFromProgressBar(ItemReplacementService service)
    {
      service.OnProcessDoc += ServiceBilling_OnProcessDoc;
      service.OnStartProcessDoc += ServiceBilling_OnStartProcessDoc;
      service.OnEndProcessDoc += ServiceBilling_OnEndProcessDoc;
    }

    /// <summary>
    /// Shows the current percent as the wait form's description.
    /// </summary>
    private void ServiceBilling_OnProcessDoc(object sender, ProcessDocumentsArgs args)
    {
      try
      {
        splashScreenManager1.SetWaitFormDescription(args.Percent.To<string>());
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    /// <summary>
    /// Opens the wait form only if it is not already shown, so repeated start events keep a single
    /// form. The caption and progress-bar visibility come from the event args.
    /// </summary>
    private void ServiceBilling_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
    {
      try
      {
        if (!splashScreenManager1.IsSplashFormVisible)
        {
          splashScreenManager1.ShowWaitForm();
          splashScreenManager1.SetWaitFormCaption(args.Description);
          splashScreenManager1.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.SetProgressBarVisible, args.ShowPressBar);
        }
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    private void ServiceBilling_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
    {
      try
      {
        CloseWaitForm();
      }
      catch (Exception ex)
      {
        ShowMessageError(ex);
      }
    }

    /// <summary>
    /// The visibility guard lets both the end event and the Next click's finally block call this
    /// safely in either order.
    /// </summary>
    private void CloseWaitForm()
    {
      if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
    }

    /// <summary>
    /// Runs the replacement. Validation may throw, which the Next click handler catches. A declined
    /// confirmation sets Back so the wizard stays on the page. A confirmed run sends only rows with
    /// a new serial to the service, with the contract id from txtContractId, and then shows those
    /// rows on the completion grid. Example: of three rows, one has a serial, so one row is
    /// processed and shown.
    /// </summary>
    private void StartReplacementProcess()
    {
      var list = gridReplacement.DataSource as List<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist>;
      ValidItemsReplacementHist(list);

      if (!AcceptProcess())
      {
        Back = true;
      }
      else
      {
        CursorHelper.SetCursor(this, Cursors.WaitCursor);

        ItemReplacementService service = new ItemReplacementService();

        SignEventsFromProgressBar(service);

        // Rows left without a new serial are skipped here rather than rejected.
        var listNotNull = list.Where(c => !String.IsNullOrEmpty(c.NewDistNumber)).ToList();

        service.ExecuteReplacementProcess(listNotNull, txtContractId.EditValue.To<int>());

        FillGridItemHist(listNotNull);
      }
    }

    /// <summary>
    /// Returns true only when the user answers Yes.
    /// </summary>
    private bool AcceptProcess()
    {
      var message = "Deseja realizar a substituição dos itens com [Novo Nº de série] informado?".i18n();

      return MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }

    /// <summary>
    /// Throws when the list is null, is empty, or has no row with a new serial; it reselects the
    /// replacement page first. A single row with a serial is enough to pass.
    /// </summary>
    private void ValidItemsReplacementHist(List<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist> items)
    {
      if (items == null || items.IsEmpty() || items.All(c => string.IsNullOrEmpty(c.NewDistNumber)))
      {
        SetPage(wizardPageReplacement);
        throw new Exception("Não há itens para substituição".i18n());
      }
    }

    private void SetPage(BaseWizardPage page)
    {
      wizardControl1.SelectedPage = page;
    }

    /// <summary>
    /// Gives the replacement grid a new context menu with one History item.
    /// viewReplacement.GridControl is gridReplacement, so the item lands on the menu just created.
    /// </summary>
    private void CreateContextItemHist()
    {
      gridReplacement.ContextMenuStrip = new ContextMenuStrip();
      var contract = new ToolStripMenuItem("Histórico".i18n(), Properties.Resources.logicon, ShowItemHist);
      viewReplacement.GridControl.ContextMenuStrip.Items.Add(contract);
    }

    /// <summary>
    /// Opens the history form for the focused row's contract line. Errors go to the status bar
    /// instead of a message box.
    /// </summary>
    private void ShowItemHist(object sender, EventArgs e)
    {
      try
      {
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist select = viewReplacement.GetSelected<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist>();

        if (select == null)
          throw new Exception("Nenhuma linha selecionada".i18n());

        ItemReplacementHistForm form = new ItemReplacementHistForm(select.ContractLineId);
        form.Show();
      }
      catch (Exception ex)
      {
        this.SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
      }
    }

    private void SetProjectDesc()
    {
      new ProjectCodeHelper()
        .FillPrjDesc()
        .SetProjectDesc(viewContractLines.Columns[ContractLineAbstract.FieldsName.PrjCode]);
    }

    /// <summary>
    /// Binds the processed rows to the completion grid and sizes the columns to their content.
    /// </summary>
    private void FillGridItemHist(List<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist> items)
    {
      gridItemHist.DataSource = items;
      viewItemHist.BestFitColumns();
    }

    /// <summary>
    /// Configures the completion grid. It shows six columns and makes the link columns editable yet
    /// read-only. It adds links for the return, the sales order, the item and both serials, shows
    /// the date to the minute and groups by item code. ColumnAutoWidth is switched on, overriding
    /// the designer setting.
    /// </summary>
    private void FormatGridItemHist()
    {
      DataBaseAdapter baseAdapter = new DBContractOne();

      viewItemHist.FormatGrid<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist>(baseAdapter);

      List<string> visbleOnly = new List<string>
      {
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.ItemCode,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.ItemName,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DistNumber,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.NewDistNumber,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DevolutionDocEntry,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.SalesOrderDocEntry,
      };


      viewItemHist.SetVisbleOnly(visbleOnly);

      List<string> linkedFields = new List<string>
      {
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.SalesOrderDocEntry,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DevolutionDocEntry,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.ItemCode,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.NewItemCode,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DistNumber,
        ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.NewDistNumber,
      };

      SetAllowEditAndReadOnly(linkedFields);

      viewItemHist.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DevolutionDocEntry].SetLinkedButton(BoLinkedObject.lf_Returns);
      viewItemHist.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.SalesOrderDocEntry].SetLinkedButton(BoLinkedObject.lf_Order);
      viewItemHist.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.Items);
      viewItemHist.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DistNumber].SetLinkedButton(LinkedButtonDistNumberHist, false);
      viewItemHist.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.NewDistNumber].SetLinkedButton(LinkedButtonNewDistNumberHist, false);

      viewItemHist.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
      viewItemHist.Columns[ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist.FieldsName.ItemCode].Group();
      viewItemHist.OptionsView.ColumnAutoWidth = true;
    }

    /// <summary>
    /// This handler and the three that follow open form type 10000045 for the focused row's current
    /// or new serial, in the replacement or the history grid.
    /// </summary>
    private void LinkedButtonDistNumberReplacement(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist select = viewReplacement.GetSelected<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist>();

      int formType = 10000045; // SerialMasterData 

      _linkedButtonHelper.ShowDocument(sender, select.DistNumber, formType);
    }

    private void LinkedButtonNewDistNumberReplacement(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist select = viewReplacement.GetSelected<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist>();

      int formType = 10000045; // SerialMasterData 

      _linkedButtonHelper.ShowDocument(sender, select.NewDistNumber, formType);
    }

    private void LinkedButtonDistNumberHist(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist select = viewItemHist.GetSelected<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist>();

      int formType = 10000045; // SerialMasterData 

      _linkedButtonHelper.ShowDocument(sender, select.DistNumber, formType);
    }

    private void LinkedButtonNewDistNumberHist(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist select = viewItemHist.GetSelected<ContractOne.DI.Contracts.ItemReplacement.ItemReplacementHist>();

      int formType = 10000045; // SerialMasterData 

      _linkedButtonHelper.ShowDocument(sender, select.NewDistNumber, formType);
    }

    /// <summary>
    /// Makes each named column in the history grid editable and read-only, the same pairing used
    /// for the other link columns.
    /// </summary>
    private void SetAllowEditAndReadOnly(List<string> fieldsName)
    {
      foreach (string name in fieldsName)
      {
        viewItemHist.Columns[name].OptionsColumn.AllowEdit = true;
        viewItemHist.Columns[name].OptionsColumn.ReadOnly = true;
      }
    }

    /// <summary>
    /// Applies SetText to the form, the four pages' titles and texts, the contract label and the
    /// wizard control.
    /// </summary>
    public void SetAllText()
    {
      this.SetText();

      // Pages
      wizardPageReplacement.SetText();
      wizardPageReplacement.SetDescriptionText();
      completionWizardPage1.SetText();
      completionWizardPage1.SetProceedText();
      completionWizardPage1.SetFinishText();

      // StaticText
      staticText15.SetText();

      wizardPageSelectLines.SetText();
      wizardPageSelectLines.SetDescriptionText();
      welcomeWizardPage.SetText();
      welcomeWizardPage.SetProceedText();
      welcomeWizardPage.SetIntroductionText();

      // WizardControl
      wizardControl1.SetText();
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Controls created by the designer. txtContractId is public and also supplies the contract id
    /// that StartReplacementProcess passes to the service.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private DevExpress.XtraWizard.WizardControl wizardControl1;
    private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage;
    private DevExpress.XtraWizard.WizardPage wizardPageSelectLines;
    private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
    private DevExpress.XtraWizard.WizardPage wizardPageReplacement;
    private Obberel.UI.DataGrid gridContractLines;
    private DevExpress.XtraGrid.Views.Grid.GridView viewContractLines;
    private Obberel.UI.LinkedButton linkedContract;
    public Obberel.UI.EditText txtContractId;
    private Obberel.UI.StaticText staticText15;
    public Obberel.UI.EditTextButton txtContractDesc;
    private Obberel.UI.DataGrid gridReplacement;
    private DevExpress.XtraGrid.Views.Grid.GridView viewReplacement;
    private Obberel.UI.DataGrid gridItemHist;
    private DevExpress.XtraGrid.Views.Grid.GridView viewItemHist;
    private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;

    /// <summary>
    /// Disposes the designer's component container, then the base form.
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
    /// Designer layout. The Pages order, not the Controls order, sets navigation: welcome, line
    /// selection, replacement, completion. The lines grid uses checkbox multi-select, whose ticked
    /// rows GetSelectedList reads.
    /// </summary>
    private void InitializeComponent()
    {
      this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
      this.welcomeWizardPage = new DevExpress.XtraWizard.WelcomeWizardPage();
      this.wizardPageSelectLines = new DevExpress.XtraWizard.WizardPage();
      this.linkedContract = new Obberel.UI.LinkedButton();
      this.txtContractId = new Obberel.UI.EditText();
      this.staticText15 = new Obberel.UI.StaticText();
      this.txtContractDesc = new Obberel.UI.EditTextButton();
      this.gridContractLines = new Obberel.UI.DataGrid();
      this.viewContractLines = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
      this.gridItemHist = new Obberel.UI.DataGrid();
      this.viewItemHist = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.wizardPageReplacement = new DevExpress.XtraWizard.WizardPage();
      this.gridReplacement = new Obberel.UI.DataGrid();
      this.viewReplacement = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager();
      ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
      this.wizardControl1.SuspendLayout();
      this.wizardPageSelectLines.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtContractDesc.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridContractLines)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.viewContractLines)).BeginInit();
      this.completionWizardPage1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridItemHist)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.viewItemHist)).BeginInit();
      this.wizardPageReplacement.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridReplacement)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.viewReplacement)).BeginInit();
      this.SuspendLayout();
      // 
      // wizardControl1
      // 
      this.wizardControl1.Controls.Add(this.welcomeWizardPage);
      this.wizardControl1.Controls.Add(this.wizardPageSelectLines);
      this.wizardControl1.Controls.Add(this.completionWizardPage1);
      this.wizardControl1.Controls.Add(this.wizardPageReplacement);
      this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.wizardControl1.Location = new System.Drawing.Point(0, 0);
      this.wizardControl1.Name = "wizardControl1";
      this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage,
            this.wizardPageSelectLines,
            this.wizardPageReplacement,
            this.completionWizardPage1});
      this.wizardControl1.Size = new System.Drawing.Size(709, 393);
      this.wizardControl1.Text = "Processo de troca/substituição de item";
      // 
      // welcomeWizardPage
      // 
      this.welcomeWizardPage.IntroductionText = "O assistente simplifica a substituição de itens entregues em simples etapas";
      this.welcomeWizardPage.Name = "welcomeWizardPage";
      this.welcomeWizardPage.ProceedText = "Para continuar, clique em Próximo";
      this.welcomeWizardPage.Size = new System.Drawing.Size(492, 237);
      this.welcomeWizardPage.Text = "Bem vindo ao assistente de substituição de item de contrato";
      // 
      // wizardPageSelectLines
      // 
      this.wizardPageSelectLines.Controls.Add(this.linkedContract);
      this.wizardPageSelectLines.Controls.Add(this.staticText15);
      this.wizardPageSelectLines.Controls.Add(this.txtContractId);
      this.wizardPageSelectLines.Controls.Add(this.txtContractDesc);
      this.wizardPageSelectLines.Controls.Add(this.gridContractLines);
      this.wizardPageSelectLines.DescriptionText = "Selecione as linhas que deseja alterar o item";
      this.wizardPageSelectLines.Name = "wizardPageSelectLines";
      this.wizardPageSelectLines.Size = new System.Drawing.Size(677, 248);
      this.wizardPageSelectLines.Text = "Seleção de linhas";
      // 
      // linkedContract
      // 
      this.linkedContract.LinkedTo = this.txtContractId;
      this.linkedContract.Location = new System.Drawing.Point(80, 3);
      this.linkedContract.Name = "linkedContract";
      this.linkedContract.Size = new System.Drawing.Size(20, 14);
      this.linkedContract.TabIndex = 174;
      this.linkedContract.Text = "linkedButton2";
      // 
      // txtContractId
      // 
      this.txtContractId.DataSourceInformation = null;
      this.txtContractId.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
      this.txtContractId.Location = new System.Drawing.Point(106, 3);
      this.txtContractId.Name = "txtContractId";
      this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
      this.txtContractId.Properties.Appearance.Options.UseFont = true;
      this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
      this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
      this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
      this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
      this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
      this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
      this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
      this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
      this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
      this.txtContractId.Properties.AutoHeight = false;
      this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
      this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.txtContractId.Properties.EditFormat.FormatString = "f0";
      this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.txtContractId.Properties.Mask.EditMask = "f0";
      this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.txtContractId.Size = new System.Drawing.Size(82, 17);
      this.txtContractId.TabIndex = 171;
      // 
      // staticText15
      // 
      this.staticText15.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
      this.staticText15.LinkedTo = this.txtContractId;
      this.staticText15.Location = new System.Drawing.Point(3, 3);
      this.staticText15.Name = "staticText15";
      this.staticText15.Size = new System.Drawing.Size(103, 17);
      this.staticText15.TabIndex = 173;
      this.staticText15.Text = "Contrato";
      // 
      // txtContractDesc
      // 
      this.txtContractDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtContractDesc.DataSourceInformation = null;
      this.txtContractDesc.Location = new System.Drawing.Point(191, 3);
      this.txtContractDesc.Name = "txtContractDesc";
      this.txtContractDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
      this.txtContractDesc.Properties.Appearance.Options.UseFont = true;
      this.txtContractDesc.Properties.Appearance.Options.UseTextOptions = true;
      this.txtContractDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.txtContractDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
      this.txtContractDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
      this.txtContractDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.txtContractDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
      this.txtContractDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.txtContractDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
      this.txtContractDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
      this.txtContractDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
      this.txtContractDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
      this.txtContractDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.txtContractDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
      this.txtContractDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
      this.txtContractDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
      this.txtContractDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
      this.txtContractDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.txtContractDesc.Properties.AutoHeight = false;
      this.txtContractDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.txtContractDesc.Properties.DisplayFormat.FormatString = "f0";
      this.txtContractDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.txtContractDesc.Properties.EditFormat.FormatString = "f0";
      this.txtContractDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.txtContractDesc.Size = new System.Drawing.Size(483, 17);
      this.txtContractDesc.TabIndex = 172;
      // 
      // gridContractLines
      // 
      this.gridContractLines.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gridContractLines.DontSavePosition = false;
      this.gridContractLines.Font = new System.Drawing.Font("Tahoma", 7.25F);
      this.gridContractLines.Location = new System.Drawing.Point(3, 23);
      this.gridContractLines.MainView = this.viewContractLines;
      this.gridContractLines.Name = "gridContractLines";
      this.gridContractLines.Size = new System.Drawing.Size(671, 222);
      this.gridContractLines.TabIndex = 0;
      this.gridContractLines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewContractLines});
      // 
      // viewContractLines
      // 
      this.viewContractLines.GridControl = this.gridContractLines;
      this.viewContractLines.Name = "viewContractLines";
      this.viewContractLines.OptionsSelection.MultiSelect = true;
      this.viewContractLines.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
      this.viewContractLines.OptionsView.ColumnAutoWidth = false;
      this.viewContractLines.OptionsView.ShowDetailButtons = false;
      this.viewContractLines.OptionsView.ShowGroupPanel = false;
      // 
      // completionWizardPage1
      // 
      this.completionWizardPage1.Controls.Add(this.gridItemHist);
      this.completionWizardPage1.FinishText = "Você completou com sucesso o assistente";
      this.completionWizardPage1.Name = "completionWizardPage1";
      this.completionWizardPage1.ProceedText = "Para fechar este assistente, clique em Concluir";
      this.completionWizardPage1.Size = new System.Drawing.Size(492, 260);
      this.completionWizardPage1.Text = "Completando o assistente";
      // 
      // gridItemHist
      // 
      this.gridItemHist.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gridItemHist.DontSavePosition = false;
      this.gridItemHist.Font = new System.Drawing.Font("Tahoma", 7.25F);
      this.gridItemHist.Location = new System.Drawing.Point(2, 19);
      this.gridItemHist.MainView = this.viewItemHist;
      this.gridItemHist.Name = "gridItemHist";
      this.gridItemHist.Size = new System.Drawing.Size(489, 223);
      this.gridItemHist.TabIndex = 3;
      this.gridItemHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewItemHist});
      // 
      // viewItemHist
      // 
      this.viewItemHist.GridControl = this.gridItemHist;
      this.viewItemHist.Name = "viewItemHist";
      this.viewItemHist.OptionsView.ColumnAutoWidth = false;
      this.viewItemHist.OptionsView.ShowDetailButtons = false;
      this.viewItemHist.OptionsView.ShowGroupPanel = false;
      // 
      // wizardPageReplacement
      // 
      this.wizardPageReplacement.Controls.Add(this.gridReplacement);
      this.wizardPageReplacement.DescriptionText = "Informe o item de troca/substituição. Clique com o botão direito no item selecionado para visualizar seu histórico.";
      this.wizardPageReplacement.Name = "wizardPageReplacement";
      this.wizardPageReplacement.Size = new System.Drawing.Size(677, 248);
      this.wizardPageReplacement.Text = "Substituição";
      // 
      // gridReplacement
      // 
      this.gridReplacement.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridReplacement.DontSavePosition = false;
      this.gridReplacement.Font = new System.Drawing.Font("Tahoma", 7.25F);
      this.gridReplacement.Location = new System.Drawing.Point(0, 0);
      this.gridReplacement.MainView = this.viewReplacement;
      this.gridReplacement.Name = "gridReplacement";
      this.gridReplacement.Size = new System.Drawing.Size(677, 248);
      this.gridReplacement.TabIndex = 1;
      this.gridReplacement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewReplacement});
      // 
      // viewReplacement
      // 
      this.viewReplacement.GridControl = this.gridReplacement;
      this.viewReplacement.Name = "viewReplacement";
      this.viewReplacement.OptionsView.ShowDetailButtons = false;
      this.viewReplacement.OptionsView.ShowGroupPanel = false;
      // 
      // ItemReplacementWizard
      // 
      this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Appearance.Options.UseFont = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(709, 393);
      this.Controls.Add(this.wizardControl1);
      this.Name = "ItemReplacementWizard";
      this.Text = "Assistente de substituição de item de contrato";
      ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
      this.wizardControl1.ResumeLayout(false);
      this.wizardPageSelectLines.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtContractDesc.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridContractLines)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.viewContractLines)).EndInit();
      this.completionWizardPage1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridItemHist)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.viewItemHist)).EndInit();
      this.wizardPageReplacement.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridReplacement)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.viewReplacement)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
