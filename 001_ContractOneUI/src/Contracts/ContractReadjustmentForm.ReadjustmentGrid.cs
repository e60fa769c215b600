/*
 * Sets up and drives the grid of contract lines shown for readjustment. FormatGridReadjustment
 * builds lookup parameters for billing type, recurrence type, five cost-center dimensions,
 * readjustment value type and line source, and passes them to FormatGrid. It then sets which
 * columns can be edited, along with captions, visibility, edit masks and footer summaries. Cell
 * edits go to ChangeFields, and the readjust button awaits ReadjustAsync. The bulk helpers read
 * the selected ReadjustmentContractLine rows, pass them to _readjustmentService, and refresh the
 * grid so the recalculated values appear.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Extentions;
using Obberel.UI.Helpers.Extentions;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts;

public partial class ContractReadjustmentForm : Obberel.UI.Form, IFormLanguage
{
    #region Grid
    private void FormatGridReadjustment()
    {
        // This single DBContractOne instance is shared by the four adapter-based lookups and by
        // FormatGrid.
        var tableAdapter = new DBContractOne();
        var dbName = Program.GetCompanyDb();
        var lstRecData = GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(
            tableAdapter,
            ContractLineAbstract.FieldsName.BillingType,
            TableAdapterDomain<BillingTypeEnum>.FieldsName.ID,
            TableAdapterDomain<BillingTypeEnum>.FieldsName.Description
        );

        var lstRecurrenceType = GridViewExtensionAdapter.CreateFormatGridParam<RecurrenceType>(
            tableAdapter,
            ContractLineAbstract.FieldsName.RecurrenceType,
            TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID,
            TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description
        );

        // The cost-center lookups are fetched from _dimensionService by dimension number 1 to 5.
        // Each one is bound to its own OcrCode column, so dimension 3 feeds OcrCode3.
        var lstCentroCusto1 = GridViewExtension.CreateGridParam(
            _dimensionService.GetCenterConst(1), ContractAdditiveLine.FieldsName.OcrCode
        );
        var lstCentroCusto2 = GridViewExtension.CreateGridParam(
           _dimensionService.GetCenterConst(2), ContractAdditiveLine.FieldsName.OcrCode2
        );
        var lstCentroCusto3 = GridViewExtension.CreateGridParam(
           _dimensionService.GetCenterConst(3), ContractAdditiveLine.FieldsName.OcrCode3
        );
        var lstCentroCusto4 = GridViewExtension.CreateGridParam(
           _dimensionService.GetCenterConst(4), ContractAdditiveLine.FieldsName.OcrCode4
        );
        var lstCentroCusto5 = GridViewExtension.CreateGridParam(
           _dimensionService.GetCenterConst(5), ContractAdditiveLine.FieldsName.OcrCode5
        );

        var lstReadjustmentType = GridViewExtensionAdapter.CreateFormatGridParam<ReadjustmentValueType>(
            tableAdapter,
            ContractLineAbstract.FieldsName.ReadjustmentValueType,
            TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.ID,
            TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.Description
        );

        var lstSource = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(
            tableAdapter,
            ContractLineAbstract.FieldsName.SourceId,
            TableAdapterDomain<LineSourceNum>.FieldsName.ID,
            TableAdapterDomain<LineSourceNum>.FieldsName.Description
        );

        // All nine lookup parameters are applied together when the ReadjustmentContractLine grid
        // is formatted. The column-by-column settings below come after this call.
        GridViewExtension.FormatGrid<ReadjustmentContractLine>(this.gridViewReadjustment, tableAdapter,
            lstRecData,
            lstRecurrenceType,
            lstCentroCusto1, lstCentroCusto2, lstCentroCusto3, lstCentroCusto4, lstCentroCusto5,
            lstReadjustmentType,
            lstSource
        );

        // The loop below sets every field in this list to either editable or read-only. Columns
        // left out of the list keep whatever FormatGrid gave them.
        var plstColumnsVisible = new List<string>() {
            ReadjustmentContractLine.FieldsName.GenerateReadjustmentDiff,
            ReadjustmentContractLine.FieldsName.ContractId,
            ReadjustmentContractLine.FieldsName.AlternateNumber,
            ReadjustmentContractLine.FieldsName.ContractTypeId,
            ReadjustmentContractLine.FieldsName.CardCode,
            ReadjustmentContractLine.FieldsName.CardName,
            ReadjustmentContractLine.FieldsName.State1,
            ReadjustmentContractLine.FieldsName.Id,
            ReadjustmentContractLine.FieldsName.ItemCode,
            ReadjustmentContractLine.FieldsName.ItemName,
            ReadjustmentContractLine.FieldsName.OcrCode,
            ReadjustmentContractLine.FieldsName.OcrCode2,
            ReadjustmentContractLine.FieldsName.OcrCode3,
            ReadjustmentContractLine.FieldsName.OcrCode4,
            ReadjustmentContractLine.FieldsName.OcrCode5,
            ReadjustmentContractLine.FieldsName.BillingType,
            ReadjustmentContractLine.FieldsName.RecurrenceType,
            ReadjustmentContractLine.FieldsName.DueDateBase,
            ReadjustmentContractLine.FieldsName.BirthdayDate,
            ReadjustmentContractLine.FieldsName.InstallmentsTotal,
            ReadjustmentContractLine.FieldsName.PriceUnit,
            ReadjustmentContractLine.FieldsName.LineTotal,
            ReadjustmentContractLine.FieldsName.QuantityBalance,
            ReadjustmentContractLine.FieldsName.LineTotalBalance,
            ReadjustmentContractLine.FieldsName.SourceId,
            ReadjustmentContractLine.FieldsName.ReadjustmentValueType,
            ReadjustmentContractLine.FieldsName.FinancialIndexId,
            ReadjustmentContractLine.FieldsName.Symbol,
            ReadjustmentContractLine.FieldsName.SuggestedPercentage,
            ReadjustmentContractLine.FieldsName.SuggestedReadJustment,
            ReadjustmentContractLine.FieldsName.ReadjustmentPercent,
            ReadjustmentContractLine.FieldsName.ReadjustmentValue,
            ReadjustmentContractLine.FieldsName.NewInstallmentTotal,
            ReadjustmentContractLine.FieldsName.NewDueDateBase,
            ReadjustmentContractLine.FieldsName.NewBirthdayDate,
            ReadjustmentContractLine.FieldsName.NewDateBillingBase,
            ReadjustmentContractLine.FieldsName.KeepApportionmentConfig,
            ReadjustmentContractLine.FieldsName.NewReferenceDate,
            ReadjustmentContractLine.FieldsName.Guaranteed,
            ReadjustmentContractLine.FieldsName.GuaranteedSeq,
            ReadjustmentContractLine.FieldsName.Quantity,
        };

        foreach (var column in plstColumnsVisible)
        {
            // Only eight fields are editable: the percent, the value, the four new dates, the
            // keep-apportionment flag and the diff flag. Every other listed field becomes
            // read-only. For example, SuggestedPercentage ends up read-only, so users see the
            // suggestion but change only ReadjustmentPercent.
            if (column == ReadjustmentContractLine.FieldsName.ReadjustmentPercent ||
                column == ReadjustmentContractLine.FieldsName.NewBirthdayDate ||
                column == ReadjustmentContractLine.FieldsName.NewDueDateBase ||
                column == ReadjustmentContractLine.FieldsName.NewDateBillingBase ||
                column == ReadjustmentContractLine.FieldsName.ReadjustmentValue ||
                        column == ReadjustmentContractLine.FieldsName.KeepApportionmentConfig ||
                        column == ReadjustmentContractLine.FieldsName.NewReferenceDate ||
                        column == ReadjustmentContractLine.FieldsName.GenerateReadjustmentDiff)
            {
                gridViewReadjustment.Columns[column].OptionsColumn.AllowEdit = true;
                // continue skips the ReadOnly assignment below, so the editable columns are not
                // locked.
                continue;
            }

            gridViewReadjustment.Columns[column].OptionsColumn.ReadOnly = true;
        }

        // These columns are hidden. FinancialIndexId is also in the list above, so it is marked
        // read-only but not shown.
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.FinancialIndexId].Visible = false;
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.DueDateBaseDay].Visible = false;
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.DateBillingBaseDay].Visible = false;


        // Single throws unless exactly one Dimension has the given DimCode. Dimensions 1 to 5 must
        // therefore each exist exactly once, or grid formatting fails with an exception.
        var dimensions = DBContractOne.GetAll<Obberel.DI.B1.CenterCosts.Dimension>();
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.OcrCode].Caption = dimensions.Single(p => p.DimCode == 1).DimDesc;
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.OcrCode2].Caption = dimensions.Single(p => p.DimCode == 2).DimDesc;
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.OcrCode3].Caption = dimensions.Single(p => p.DimCode == 3).DimDesc;
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.OcrCode4].Caption = dimensions.Single(p => p.DimCode == 4).DimDesc;
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.OcrCode5].Caption = dimensions.Single(p => p.DimCode == 5).DimDesc;

        // Visibility follows whether each dimension is active. An inactive dimension still gets
        // its caption above, but its column stays hidden.
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.OcrCode].Visible = _dimensionService.IsActive(1);
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.OcrCode2].Visible = _dimensionService.IsActive(2);
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.OcrCode3].Visible = _dimensionService.IsActive(3);
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.OcrCode4].Visible = _dimensionService.IsActive(4);
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.OcrCode5].Visible = _dimensionService.IsActive(5);

        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.ContractTypeId].Visible = false;

        // ContractId and ItemCode become link columns, so users can open the contract or the item
        // from the row.
        _lnkButtonHelper.SetContract(gridViewReadjustment, ReadjustmentContractLine.FieldsName.ContractId);
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Item);

        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.LineTotalBalance].Caption = "Saldo".i18n();
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.State1].Caption = ReadjustmentContractLine.FieldsDescription.State1;
        // Both percent columns display seven decimals. For example, 4.5 shows as 4.5000000, with
        // separators from the current culture.
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.SuggestedPercentage].DisplayFormat.FormatString = "{0:n7}";
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.ReadjustmentPercent].DisplayFormat.FormatString = "{0:n7}";

        gridViewReadjustment.CreateMenuLocalized();
        gridViewReadjustment.BestFitColumns();

        // SetColors is called here and again before the percent mask is applied.
        gridViewReadjustment.SetColors();

        var percentColumns = new List<string>() {
                    ReadjustmentContractLine.FieldsName.ReadjustmentPercent
        };

        gridViewReadjustment.SetColors();
        // ReadjustmentPercent gets a numeric editor that accepts six decimal places.
        EditColumn(gridViewReadjustment, percentColumns, 6);

        var numberColumns = new List<string>() {
                    ReadjustmentContractLine.FieldsName.ReadjustmentValue
        };

        // ReadjustmentValue gets a numeric editor with two decimal places, the same precision as
        // its footer sum.
        EditColumn(gridViewReadjustment, numberColumns, 2);

        // SummaryMode.Selection makes the footer cover only the selected rows. Id shows a count
        // and the money columns show sums with two decimals. For example, selecting rows with
        // LineTotalBalance of 100, 200 and 50 shows 350.00.
        GridViewFormatHelper.SetSummary(gridViewReadjustment, ReadjustmentContractLine.FieldsName.Id, DevExpress.Data.SummaryItemType.Count, DevExpress.Data.SummaryMode.Selection, "{0}");
        GridViewFormatHelper.SetSummary(gridViewReadjustment, ReadjustmentContractLine.FieldsName.PriceUnit, DevExpress.Data.SummaryItemType.Sum, DevExpress.Data.SummaryMode.Selection, "{0:n2}");
        GridViewFormatHelper.SetSummary(gridViewReadjustment, ReadjustmentContractLine.FieldsName.LineTotalBalance, DevExpress.Data.SummaryItemType.Sum, DevExpress.Data.SummaryMode.Selection, "{0:n2}");
        GridViewFormatHelper.SetSummary(gridViewReadjustment, ReadjustmentContractLine.FieldsName.SuggestedReadJustment, DevExpress.Data.SummaryItemType.Sum, DevExpress.Data.SummaryMode.Selection, "{0:n2}");
        GridViewFormatHelper.SetSummary(gridViewReadjustment, ReadjustmentContractLine.FieldsName.ReadjustmentValue, DevExpress.Data.SummaryItemType.Sum, DevExpress.Data.SummaryMode.Selection, "{0:n2}");
        GridViewFormatHelper.SetSummary(gridViewReadjustment, ReadjustmentContractLine.FieldsName.LineTotal, DevExpress.Data.SummaryItemType.Sum, DevExpress.Data.SummaryMode.Selection, "{0:n2}");

        // This runs last so the diff checkbox column ends up at visible index 1, after best-fit
        // and the other layout steps.
        gridViewReadjustment.Columns[ReadjustmentContractLine.FieldsName.GenerateReadjustmentDiff].VisibleIndex = 1;
    }

    /// <summary>
    /// One RepositoryItemTextEdit is created and shared by all listed columns. The numeric mask
    /// comes from numOfPlace: 6 gives "n6". Because the mask is also used as the display format,
    /// the cell shows that same precision.
    /// </summary>
    private void EditColumn(GridView view, List<string> columns, int numOfPlace)
    {
        var repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        repositoryItemTextEdit.Mask.UseMaskAsDisplayFormat = true;
        repositoryItemTextEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        repositoryItemTextEdit.Mask.EditMask = $"n{numOfPlace}";
        foreach (var column in columns)
            view.Columns[column].ColumnEdit = repositoryItemTextEdit;
    }

    /// <summary>
    /// Any exception from ChangeFields is caught and shown to the user instead of leaving the grid
    /// event.
    /// </summary>
    private void GridViewReadjustment_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        try
        {
            ChangeFields(e);
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    #endregion

    #region Buttons

    /// <summary>
    /// This is an async void handler, so the catch here is where ReadjustAsync failures are
    /// handled. It closes the wait form and restores the default cursor before showing the error,
    /// so the form is not left looking busy.
    /// </summary>
    private async void BtnReadjustment_Click(object sender, EventArgs e)
    {
        try
        {
            await ReadjustAsync();
        }
        catch (Exception ex)
        {
            CloseWaitForm();
            SetCursor(Cursors.Default);

            ShowMessageError(ex);
        }
    }

    #endregion

    #region Functions

    /// <summary>
    /// Works on the focused row only, not on the selection. That row is passed to the service to
    /// recalculate its new installment total.
    /// </summary>
    private void ChangeNewInstallmentTotal()
    {
        var row = gridViewReadjustment.GetFocusedRow() as ReadjustmentContractLine;
        _readjustmentService!.ChangeNewInstallmentTotal(row!);
    }

    /// <summary>
    /// Copies the percent from txtPerReadjustment into every selected row, then asks the service to
    /// recompute each row's readjustment value. For example, with three rows selected and "5"
    /// typed, each row's ReadjustmentPercent becomes 5 and ChangeReadjustmentValue runs three
    /// times.
    /// </summary>
    private void SetPercentageOfSelecteds()
    {
        var selecteds = GetSelectedsHelper.GetSelectedList<ReadjustmentContractLine>(gridViewReadjustment);
        // An empty selection throws a localized message. The caller is expected to catch it and
        // show it.
        if (selecteds.IsEmpty()) throw new Exception("Nenhuma linha selecionada.".i18n());

        foreach (var line in selecteds)
        {
            line.ReadjustmentPercent = txtPerReadjustment.Text.To<decimal>();
            _readjustmentService!.ChangeReadjustmentValue(line);
        }

        // The rows were changed directly on their objects, so the grid is refreshed to show the
        // new percent and value.
        gridViewReadjustment.RefreshData();
        ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
    }

    /// <summary>
    /// Applies one set of new dates, the apportionment choice and the rounding to every selected
    /// row in a single service call. An empty selection throws just as it does in
    /// SetPercentageOfSelecteds.
    /// </summary>
    private void SetDatesOfSelecteds()
    {
        var selecteds = GetSelectedsHelper.GetSelectedList<ReadjustmentContractLine>(gridViewReadjustment);
        if (selecteds.IsEmpty()) throw new Exception("Nenhuma linha selecionada.".i18n());

        // Empty rounding text becomes null, so no rounding value is passed. Otherwise EditValue is
        // converted to int, so "2" becomes 2.
        var roundingValue = string.IsNullOrEmpty(txtRounding.Text) ? null : txtRounding.EditValue?.To<int>();

        // The four date editors are read through DateTime and passed in this order: due date base,
        // billing date base, birthday base, reference date. The checkbox and the rounding value
        // follow.
        var readParams = new ReadjustmentParams(txtNewDueDateBase.DateTime,
                                                txtNewBillingDateBase.DateTime,
                                                txtNewBirthDayBase.DateTime,
                                                txtNewReferenceDate.DateTime,
                                                chkKeepApportionmentConfig.Checked,
                                                roundingValue);
        _readjustmentService!.SetDatesAndRound(readParams, selecteds);

        // SetDatesAndRound updates the selected rows in place, so the grid must be refreshed to
        // show the new dates. Unlike SetPercentageOfSelecteds, no success message follows.
        gridViewReadjustment.RefreshData();
    }
    #endregion
}
