/*
 * Sets up the four DevExpress grids of the distribution calculation list: calculations
 * (viewDistribCalc), their releases (viewDistRelease), units (viewDistReleaseUnit) and
 * beneficiaries (viewDistReleaseBeneficiary). Each format method reads the column metadata of its
 * record type, keeps only a whitelist of field names, rebuilds the view's columns from it, then
 * adds date formats, linked buttons, focus handlers and an export menu. A focus change on the unit
 * grid refills the beneficiary grid, and the calculation and release grids hand focus changes to
 * ViewDistribCalcOnFocusedRowChanged and ViewDistReleaseOnFocusedRowChanged. FormatReleaseGrid can
 * be called again with a calculation to add one value column per undertaking found in its first
 * release. Every handler catches its own exceptions and reports them through ShowMessageError.
 */
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Drawing;
using ContractOne.DI.Contracts;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.Factory;
using Ds = ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using Cursors = System.Windows.Forms.Cursors;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation;

public partial class DistributionCalculationFormList : Form
{
    #region Grid Unit

    private void FormatGridDistributionCalculationUnit(DBContractOne db)
    {
        // The column metadata comes from a fresh DistributionCalculationUnit object, not from
        // loaded rows, so the grid can be formatted before any data is bound.
        var collumns = DBContractOne.CreateObject<Ds.DistributionCalculationUnit>().Collumns;
        // Whitelist of field names to show; any field of the unit record that is not listed here
        // gets no grid column.
        List<string> visibleColumns = new()
        {
            Ds.DistributionCalculationUnit.FieldsName.UndertakingId,
            Ds.DistributionCalculationUnit.FieldsName.UndertakingName,
            Ds.DistributionCalculationUnit.FieldsName.UndertakingBplName,
            Ds.DistributionCalculationUnit.FieldsName.UndertakingProductCode,
            Ds.DistributionCalculationUnit.FieldsName.CalculationWeight,
            Ds.DistributionCalculationUnit.FieldsName.WeightValue,
            Ds.DistributionCalculationUnit.FieldsName.DistributionValue,
            Ds.DistributionCalculationUnit.FieldsName.DistributionTaxAmount,
            Ds.DistributionCalculationUnit.FieldsName.DistributionNetValue,
            Ds.DistributionCalculationUnit.FieldsName.AddToIrrfBase,
            Ds.DistributionCalculationUnit.FieldsName.DateChange,
            Ds.DistributionCalculationUnit.FieldsName.UserChange
        };

        TableAdapterFieldCollection viewVisibleColumn = new();
        // The filter walks the metadata, so shown columns keep the metadata order, not the order
        // of the whitelist; a whitelisted name with no matching field is skipped silently.
        collumns.ForEach(f => { if (visibleColumns.Contains(f.Name)) viewVisibleColumn.Add(f); });

        // Existing columns are cleared first so that only the filtered fields are shown after
        // FormatGrid builds the columns again.
        viewDistReleaseUnit.Columns.Clear();
        viewDistReleaseUnit.FormatGrid(viewVisibleColumn);
        viewDistReleaseUnit.Columns[Ds.DistributionCalculationUnit.FieldsName.DateChange].ComoDataHora();
        
        // The UndertakingId cells get a button that runs the local handler below and opens the
        // undertaking whose id is in the cell.
        viewDistReleaseUnit.Columns[Ds.DistributionCalculationUnit.FieldsName.UndertakingId].SetLinkedButton(OnClickLinkedButtonUndertakingId);
        // Selecting a unit row drives the beneficiary grid; see
        // ViewDistReleaseUnitOnFocusedRowChanged.
        viewDistReleaseUnit.FocusedRowChanged += ViewDistReleaseUnitOnFocusedRowChanged;
        viewDistReleaseUnit.CreateMenuExportLocalized();
        // Ends the setup; the local function after it runs only when the UndertakingId button is
        // pressed.
        return;
        
        void OnClickLinkedButtonUndertakingId(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // The wait cursor is reset in the finally block, so it is restored after an early
                // return or an error as well.
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
            
                // The direct cast throws for a sender that is not a ButtonEdit, and the catch
                // reports that; the null check covers only a null sender.
                var bEdit = (ButtonEdit)sender;
                if(bEdit == null) return;
            
                // visitorCode is the undertaking id taken from the editor's value; zero or a
                // negative value opens nothing.
                var visitorCode = bEdit.EditValue.To<int>();
                if (visitorCode > 0) ShowUndertaking(visitorCode);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
    }

    #endregion
    
    
    #region Grid Beneficiary
    
     private void FormatGridDistributionCalculationBeneficiary(DBContractOne db)
     {
         // Same pattern as the unit grid: metadata from a fresh object, filtered by the whitelist
         // below, keeping metadata order.
         var collumns = DBContractOne.CreateObject<Ds.DistributionCalculationBeneficiary>().Collumns;
         List<string> visibleColumns = new()
         {
             Ds.DistributionCalculationBeneficiary.FieldsName.PropertyCode,
             Ds.DistributionCalculationBeneficiary.FieldsName.PropertyName,
             Ds.DistributionCalculationBeneficiary.FieldsName.PropertyPercent,
             Ds.DistributionCalculationBeneficiary.FieldsName.PropertyValue,
             Ds.DistributionCalculationBeneficiary.FieldsName.BeneficiaryCode,
             Ds.DistributionCalculationBeneficiary.FieldsName.BeneficiaryName,
             Ds.DistributionCalculationBeneficiary.FieldsName.BenefIsPhysicalPerson,
             Ds.DistributionCalculationBeneficiary.FieldsName.BeneficiaryPercent,
             Ds.DistributionCalculationBeneficiary.FieldsName.BeneficiaryValue,
             Ds.DistributionCalculationBeneficiary.FieldsName.ReserveFundValue,
             Ds.DistributionCalculationBeneficiary.FieldsName.FixedMinimumRent,
             Ds.DistributionCalculationBeneficiary.FieldsName.IrrfOrigin,
             Ds.DistributionCalculationBeneficiary.FieldsName.AddToIrrfBase,
             Ds.DistributionCalculationBeneficiary.FieldsName.IrrfBaseValue,
             Ds.DistributionCalculationBeneficiary.FieldsName.IrrfExemptAmount,
             Ds.DistributionCalculationBeneficiary.FieldsName.IrrfRate,
             Ds.DistributionCalculationBeneficiary.FieldsName.IrrfAmount,
             Ds.DistributionCalculationBeneficiary.FieldsName.DeductionsValue,
             Ds.DistributionCalculationBeneficiary.FieldsName.AccrualsValues,
             Ds.DistributionCalculationBeneficiary.FieldsName.NetValue,
             Ds.DistributionCalculationBeneficiary.FieldsName.DocEntry,
             Ds.DistributionCalculationBeneficiary.FieldsName.OrderEntry,
             Ds.DistributionCalculationBeneficiary.FieldsName.DateChange,
             Ds.DistributionCalculationBeneficiary.FieldsName.UserChange
        };

         TableAdapterFieldCollection viewVisibleColumn = new();
         collumns.ForEach(f => { if (visibleColumns.Contains(f.Name)) viewVisibleColumn.Add(f); });

         // Clearing before FormatGrid rebuilds the beneficiary columns from the filtered list
         // alone.
         viewDistReleaseBeneficiary.Columns.Clear();
         viewDistReleaseBeneficiary.FormatGrid(viewVisibleColumn);
         viewDistReleaseBeneficiary.Columns[Ds.DistributionCalculationBeneficiary.FieldsName.DateChange].ComoDataHora();
        
         // PropertyCode and BeneficiaryCode both link to business partners through
         // ComoSetaLaranja, so both codes are treated as business partner codes.
         viewDistReleaseBeneficiary.Columns[Ds.DistributionCalculationBeneficiary.FieldsName.PropertyCode].ComoSetaLaranja(BoLinkedObject.oBusinessPartners);
         viewDistReleaseBeneficiary.Columns[Ds.DistributionCalculationBeneficiary.FieldsName.BeneficiaryCode].ComoSetaLaranja(BoLinkedObject.oBusinessPartners);
         // The three buttons below run local handlers that read the focused row of the grid, not
         // the value of the pressed editor.
         viewDistReleaseBeneficiary.Columns[Ds.DistributionCalculationBeneficiary.FieldsName.OrderEntry].SetLinkedButton(OnClickLinkedButtonOrderEntry);
         viewDistReleaseBeneficiary.Columns[Ds.DistributionCalculationBeneficiary.FieldsName.DocEntry].SetLinkedButton(OnClickLinkedButtonDocEntry);
         viewDistReleaseBeneficiary.Columns[Ds.DistributionCalculationBeneficiary.FieldsName.IrrfOrigin].SetLinkedButton(OnClickLinkedButtonIrrfOrigin);
         viewDistReleaseBeneficiary.CreateMenuExportLocalized();
         return;
         
         void OnClickLinkedButtonIrrfOrigin(object sender, ButtonPressedEventArgs e)
         {
             try
             {
                 // With no valid focused row, for example in an empty grid, nothing opens.
                 if (!viewDistReleaseBeneficiary.IsValidRowHandle(viewDistReleaseBeneficiary.FocusedRowHandle)) return;
                 var row = viewDistReleaseBeneficiary.GetRow(viewDistReleaseBeneficiary.FocusedRowHandle) as Ds.DistributionCalculationBeneficiary;
                 if(row == null) return;
                 // IrrfOrigin works as a key here; zero or a negative value means there is no
                 // origin to show.
                 if (row.IrrfOrigin <= 0) return;
                 // The dialog is modal and owned by this form, so the list waits until it is
                 // closed.
                 DistributionCalculationIrrfBaseValue form = new (row.IrrfOrigin);
                 form.ShowDialog(this);
             }
             catch (Exception ex)
             {
                 ShowMessageError(ex);
             }
         }
         
         void OnClickLinkedButtonDocEntry(object sender, ButtonPressedEventArgs e)
         {
             try
             {
                 if (!viewDistReleaseBeneficiary.IsValidRowHandle(viewDistReleaseBeneficiary.FocusedRowHandle)) return;
                 var row = viewDistReleaseBeneficiary.GetRow(viewDistReleaseBeneficiary.FocusedRowHandle) as Ds.DistributionCalculationBeneficiary;
                 if(row == null) return;
                 // Zero or a negative DocEntry means no document is attached, so nothing opens.
                 if (row.DocEntry <= 0) return;
                 // The row's DocType is cast to BoLinkedObject and picks which kind of object the
                 // platform opens, with DocEntry as its key; rows of different document types thus
                 // open different screens.
                 LinkedButtonEventArgs eventArgs = new()
                 {
                     LinkedObjectType = (BoLinkedObject)row.DocType,
                     Values = new List<object>() { row.DocEntry }
                 };
                 Application.GetInstance().PeformLinkedButton(this, eventArgs);
             }
             catch (Exception ex)
             {
                 ShowMessageError(ex);
             }
         }
         
         void OnClickLinkedButtonOrderEntry(object sender, ButtonPressedEventArgs e)
         {
             try
             {
                 if (!viewDistReleaseBeneficiary.IsValidRowHandle(viewDistReleaseBeneficiary.FocusedRowHandle)) return;
                 var row = viewDistReleaseBeneficiary.GetRow(viewDistReleaseBeneficiary.FocusedRowHandle) as Ds.DistributionCalculationBeneficiary;
                 if(row == null) return;
                 if (row.OrderEntry <= 0) return;
                 // Same as the document link, but the OrderType and OrderEntry pair picks and
                 // identifies the order to open.
                 LinkedButtonEventArgs eventArgs = new()
                 {
                     LinkedObjectType = (BoLinkedObject)row.OrderType,
                     Values = new List<object>() {row.OrderEntry}
                 };
                 Application.GetInstance().PeformLinkedButton(this, eventArgs);
             }
             catch (Exception ex)
             {
                 ShowMessageError(ex);
             }
         }
     }

     #endregion


    #region Grid

    private void ViewDistReleaseUnitOnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        try
        {
            // Invalid handles, such as the one reported when the grid loses all rows, are ignored.
            if (!viewDistReleaseUnit.IsValidRowHandle(e.FocusedRowHandle)) return;
            var distUnit =
                viewDistReleaseUnit.GetRow(e.FocusedRowHandle) as Ds.DistributionCalculationUnit;
            
            // A valid handle can still belong to a row that is not a unit, such as a group row;
            // then the beneficiary grid is emptied instead of keeping the previous unit's
            // beneficiaries.
            if (distUnit != null)
            {
                FillGridDistributionReleaseBeneficiary(distUnit);
            }
            else
            {
                // An empty list rather than null is bound, so the grid keeps its columns and shows
                // no rows.
                viewDistReleaseBeneficiary.GridControl.DataSource = new List<Ds.DistributionCalculationBeneficiary>();
            }
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }
    
    private void FormatGridDistributionCalculation(DBContractOne db)
    {
        // Lookup parameters for FormatGrid: the Status id column shows the status Description, and
        // ClassificationId shows the classification Name.
        var distributionsCalculationStatus = GridViewExtension.CreateFormatGridParam<Ds.DistributionCalculationStatus>(
            db, Ds.DistributionCalculation.FieldsName.Status, Ds.DistributionCalculationStatus.FieldsName.ID,
            Ds.DistributionCalculationStatus.FieldsName.Description);
        
        var classification = GridViewExtension.CreateFormatGridParam<Classification>(
            db, Ds.DistributionCalculation.FieldsName.ClassificationId, Classification.FieldsName.Id,
            Classification.FieldsName.Name);
        
        var collumns = DBContractOne.CreateObject<Ds.DistributionCalculation>().Collumns;
        // Menu options are reset before formatting, so settings from the designer or an earlier
        // call do not carry over.
        viewDistribCalc.OptionsMenu.Reset();
        viewDistribCalc.FormatGrid(collumns, distributionsCalculationStatus, classification);
        // The ContractId column is wired as a contract link by the shared link helper field.
        _lnkButtonHelper.SetContract(viewDistribCalc, Ds.DistributionCalculation.FieldsName.ContractId);
        viewDistribCalc.Columns[Ds.DistributionCalculation.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.oBusinessPartners);
        // The TransactionId arrow runs onClickOrangeArrowAccounting, which may open a list of
        // accounting entries or a single journal entry.
        viewDistribCalc.Columns[Ds.DistributionCalculation.FieldsName.TransactionId]
            .ComSetaLaranja(onClickOrangeArrowAccounting);
        viewDistribCalc.Columns[Ds.DistributionCalculation.FieldsName.CalculationDate].ComoDataHora();
        // ContractLineId is created by FormatGrid from the metadata and then taken out of the
        // view.
        viewDistribCalc.Columns.Remove(viewDistribCalc.Columns[Ds.DistributionCalculation.FieldsName.ContractLineId]);
        viewDistribCalc.FocusedRowChanged += ViewDistribCalcOnFocusedRowChanged;
        viewDistribCalc.CustomDrawCell += ViewDistribCalcOnCustomDrawCell;
        viewDistribCalc.CreateMenuExportLocalized();
        // Called without a calculation, the release grid gets only its fixed columns; undertaking
        // value columns are added when it is formatted again for a calculation.
        FormatReleaseGrid();
    }
    
    private void onClickOrangeArrowAccounting(object sender, ButtonPressedEventArgs e)
    {
        try
        {
            // Uses the focused calculation; a focused row that is not a calculation makes the cast
            // throw, and the catch reports it.
            var distrib = (Ds.DistributionCalculation)viewDistribCalc.GetRow(viewDistribCalc.FocusedRowHandle);
            var accountings =
                DBContractOne.GetAll<Ds.DistributionCalculationAccounting>(
                    new KeyValuePair<string, object>(Ds.DistributionCalculationAccounting.FieldsName.DistributionId, distrib.Id));

            // With more than one accounting record, for example 3, the list form opens; with 0 or
            // 1, only the calculation's own TransactionId is used.
            if (accountings.Count > 1)
            {
                var form = new ViewDistributionAccountingForm(accountings);
                form.ShowDialog(this);
            }
            else
            {
                // Zero or a negative TransactionId means there is no journal entry to open.
                if (distrib.TransactionId <= 0)
                {
                    return;
                }

                var eventArgs = new LinkedButtonEventArgs
                {
                    LinkedObjectType = BoLinkedObject.oJournalPosting,
                    Values = new List<object> { distrib.TransactionId }
                };
                Application.GetInstance().PeformLinkedButton(this, eventArgs);
            }
        }
        catch (Exception exception)
        {
            ShowMessageError(exception);
        }
    }
    
    private void ViewDistribCalcOnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
        try
        {
            // Runs for every cell drawn, so the colors below tint the whole row of each
            // calculation.
            if (!viewDistribCalc.IsValidRowHandle(e.RowHandle)) return;
            var distrib = viewDistribCalc.GetRow(e.RowHandle) as Ds.DistributionCalculation;
            if (distrib == null) return;
            
            // Canceled calculations are drawn OrangeRed with a regular font; released ones with
            // ExistErrorHist above zero are drawn Tomato, black and bold; all others are drawn
            // white and regular.
            if (distrib.StatusEnum == DistributionCalculationStatusEnum.Canceled)
            {
                e.Appearance.BackColor = Color.OrangeRed;
                // A new Font is built from the current one so that only the style changes while
                // family and size stay the same.
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Regular);
            }
            else if (distrib.StatusEnum == DistributionCalculationStatusEnum.Released && distrib.ExistErrorHist > 0)
            {
                e.Appearance.BackColor = Color.Tomato;
                e.Appearance.ForeColor = Color.Black;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }
            else
            {
                // The else branch also sets white and regular explicitly, so rows drawn earlier in
                // red or bold do not keep that look.
                e.Appearance.BackColor = Color.White;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Regular);
            }
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void FormatReleaseGrid(Ds.DistributionCalculation? distributionCalculation = null)
    {
        // Rebuilt on every call, so the undertaking columns of a previously shown calculation are
        // removed before the new ones are added.
        var collumns = DBContractOne.CreateObject<Ds.DistributionCalculationRelease>().Collumns;
        var visibleColumns = new List<string>
        {
            Ds.DistributionCalculationRelease.FieldsName.ReleaseTypeOrder,
            Ds.DistributionCalculationRelease.FieldsName.ReleaseTypeDescription,
            Ds.DistributionCalculationRelease.FieldsName.DistributionPercent,
            Ds.DistributionCalculationRelease.FieldsName.AddToIrrfBase,
            Ds.DistributionCalculationRelease.FieldsName.Accumulated
        };
        // The two lists are kept in step: index k holds the name and the formatted percent of
        // undertaking slot k+1.
        var undertakings = new List<string>();
        var undertakingsPercent = new List<string>();

        if (distributionCalculation != null)
        {
            // Every release of a calculation holds the same undertakings in its slots
            // UndertakingId{n}/UndertakingPercent{n} (n = 1..10, filled from 1 on), so the first
            // release gives the undertaking columns; the first empty slot ends them.
            var dcr = distributionCalculation.DistributionCalculationsRelease.FirstOrDefault();
            // The loop also ends when a slot property does not exist, its value is not an int, or
            // the calculation has no releases; for example, slots 1=12, 2=7 and 3=0 give two
            // undertakings.
            for (var n = 1; dcr?.GetType().GetProperty($"UndertakingId{n}")?.GetValue(dcr) is int undertakingId && undertakingId != 0; n++)
            {
                // One lookup per undertaking slot.
                var undertaking = DBContractOne.GetAll<ContractOne.DI.Undertakings.Undertaking>(
                    new KeyValuePair<string, object>(ContractOne.DI.Undertakings.Undertaking.FieldsName.Id, undertakingId)).FirstOrDefault();
                // An unknown undertaking id still adds an empty name, so the name and percent
                // lists stay aligned.
                undertakings.Add(undertaking?.Name ?? "");
                // The cast unboxes the slot value and needs a decimal property; "n2" uses the
                // current culture, so 25 becomes "25.00" or "25,00" depending on the machine.
                undertakingsPercent.Add(((decimal)dcr.GetType().GetProperty($"UndertakingPercent{n}").GetValue(dcr)).ToString("n2"));
            }
            // The dynamic column names are 1-based and follow the undertaking slots, e.g. three
            // undertakings give UndertakingValue1, UndertakingValue2 and UndertakingValue3. They are
            // shown only if fields with these names exist in the release columns.
            for (var i = 1; i <= undertakings.Count; i++)
            {
                var propertyValue = $"UndertakingValue{i}";
                visibleColumns.Add(propertyValue);
            }
        }
        
        // DateChange and UserChange are added last, but the shown order still follows the metadata
        // order.
        visibleColumns.Add(Ds.DistributionCalculationRelease.FieldsName.DateChange);
        visibleColumns.Add(Ds.DistributionCalculationRelease.FieldsName.UserChange);

        TableAdapterFieldCollection viewVisibleColumn = new();
        // Only whitelisted names that exist in the release metadata become columns, including the
        // UndertakingValue names added above.
        collumns.ForEach(f => { if (visibleColumns.Contains(f.Name)) viewVisibleColumn.Add(f); });

        viewDistRelease.Columns.Clear();
        viewDistRelease.FormatGrid(viewVisibleColumn);

        // Index i-1 maps column UndertakingValue{i} back to the i-th undertaking's name and
        // percent.
        for (var i = 1; i <= undertakings.Count; i++)
        {
            var propertyValue = $"UndertakingValue{i}";
            var percent = undertakingsPercent[i-1];
            var undertaking = undertakings[i-1];
            var column = viewDistRelease.Columns[propertyValue];
            // The caption joins the undertaking's name and percent; for example, name "North" with
            // percent "25.00" gives "North (25.00%)".
            column.Caption = $"{undertaking} ({percent}%)";
            column.DisplayFormat.FormatType = FormatType.Numeric;
            column.DisplayFormat.FormatString = "N2";
            // The values use a fixed format with a comma for decimals and a dot for groups, so
            // 1234.5 is shown as 1.234,50 whatever the machine culture is, while the caption
            // percent follows the current culture.
            column.DisplayFormat.Format = new System.Globalization.NumberFormatInfo
            {
                NumberDecimalDigits = 2,
                NumberDecimalSeparator = ",",
                NumberGroupSeparator = "."
            };
        }

        viewDistRelease.Columns[Ds.DistributionCalculationRelease.FieldsName.DateChange].ComoDataHora();
        // ReleaseTypeOrder cells get a button that runs SetLinkedButtonReleaseTypeOrdem.
        viewDistRelease.Columns[Ds.DistributionCalculationRelease.FieldsName.ReleaseTypeOrder].SetLinkedButton(SetLinkedButtonReleaseTypeOrdem);
        viewDistRelease.FocusedRowChanged += ViewDistReleaseOnFocusedRowChanged;
        // The export menu is created only when the grid control has no context menu strip yet, so
        // calling this method again for a calculation does not build a second menu.
        if (viewDistRelease.GridControl.ContextMenuStrip?.Items.Find("Excel", false) == null)
            viewDistRelease.CreateMenuExportLocalized();
    }

    
    /// <summary>
    /// Chama rotina para exibir release
    /// </summary>
    private void SetLinkedButtonReleaseTypeOrdem(object sender, ButtonPressedEventArgs e)
    {
        try
        {
            // Sender and event arguments are not used; ShowDistributionReleaseTypeForm decides
            // what to show.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            ShowDistributionReleaseTypeForm();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
        finally
        {
            // Restores the cursor whether the form opened normally or an error was reported.
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    #endregion
}
