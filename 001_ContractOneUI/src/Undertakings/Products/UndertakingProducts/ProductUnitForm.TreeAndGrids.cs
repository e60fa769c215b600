/*
 * Sets up the product-unit form's tree of undertaking products and its property, period, owner and
 * beneficiary grids, and keeps the detail controls in step with the node focused in the tree.
 * FillProducts loads the undertaking's products from _prodUnitService, fills each product's
 * quantities, periods and period lines, and then binds the list to the tree. When focus moves,
 * FocuseNodeChange puts the form in view mode, fills the controls and enables them according to
 * the unit's own state. Before focus leaves a node, or on a click, the user is asked to confirm
 * unless the form is read-only. Edits in the property grid, and lines added or removed through its
 * editable wrapper, all switch the form to edit mode. SetGridViewSeries must run before
 * CleanControls, because CleanControls uses the wrapper it creates.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using static Obberel.UI.Helpers.GridViewEditable<ContractOne.DI.Undertakings.Products.UndertakingProducts.UndertakingProductPropertyQuantity>;
using CellValueChangedEventArgs = DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs;

namespace ContractOne.UI.Undertakings.Products.UndertakingProducts;

public partial class ProductUnitForm : Obberel.UI.Form, IFormLanguage
{
    #region Constants / Variables


    #endregion

    #region Methods

    private void SetGridUndertakingProduct(DBContractOne db)
    {
        // Clearing first lets FormatGrid rebuild the columns from scratch, so calling this method
        // again does not stack duplicate columns.
        treeViewProductsUnit.Columns.Clear();

        // The Status field name travels with the service's status dictionary, so FormatGrid gets
        // the field and its value-to-text pairs together.
        var dic = new KeyValuePair<string, Dictionary<object, string>>(UndertakingProduct.FieldsName.Status, _prodUnitService.GetStatusDic());

        treeViewProductsUnit.FormatGrid<UndertakingProduct>(db, dic);
        // Visibility is set before removal. Id and Postable survive RemoveProductColumns but stay
        // hidden, and SetTreeViewStyle later looks up the Postable column by name to build its
        // rule.
        SetProductColumnsVisible();
        RemoveProductColumns();
    }

    private void SetProductColumnsVisible()
    {
        var _visibleColumns = new List<string> { UndertakingProduct.FieldsName.Code, UndertakingProduct.FieldsName.Name, UndertakingProduct.FieldsName.Status };

        foreach (TreeListColumn col in treeViewProductsUnit.Columns)
        {
            treeViewProductsUnit.Columns[col.FieldName].Visible = _visibleColumns.Contains(col.FieldName);
        }
    }

    private void RemoveProductColumns()
    {
        var _exceptColumns = new List<string>
            {
                UndertakingProduct.FieldsName.Id
                , UndertakingProduct.FieldsName.Code
                , UndertakingProduct.FieldsName.Name
                , UndertakingProduct.FieldsName.Status
                , UndertakingProduct.FieldsName.Postable
            };

        // Columns are gathered first and removed in a second loop, because changing the collection
        // while foreach walks it would break the enumerator.
        List<TreeListColumn> columnsToRemove = new List<TreeListColumn>();

        foreach (TreeListColumn col in treeViewProductsUnit.Columns)
        {
            if (!_exceptColumns.Contains(col.FieldName))
                columnsToRemove.Add(col);
        }

        foreach (var item in columnsToRemove)
            treeViewProductsUnit.Columns.Remove(item);
    }

    private void SetTreeViewStyle()
    {
        // The condition compares the Postable column with false and applies to the whole row. In
        // the shown code, Postable false marks a title node (see FocuseNodeChange), so title rows
        // are drawn in bold blue Arial 10.
        var rule = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition(
        DevExpress.XtraGrid.FormatConditionEnum.Equal,
        treeViewProductsUnit.Columns[UndertakingProduct.FieldsName.Postable],
        false, false, false, true);

        rule.Appearance.Font = new Font(new FontFamily("Arial"), 10, FontStyle.Bold);
        rule.Appearance.ForeColor = Color.RoyalBlue;
        treeViewProductsUnit.FormatConditions.Add(rule);
    }

    private void FormaTreeViewProduct()
    {
        //Id
        TreeListColumn columnID = treeViewProductsUnit.Columns.Add();
        // The Id caption uses the field name, not a field description, because the column is
        // hidden anyway.
        columnID.FieldName = UndertakingProduct.FieldsName.Id;
        columnID.Caption = UndertakingProduct.FieldsName.Id;
        columnID.Width = 50;
        columnID.Visible = false;

        //Code
        TreeListColumn columnCode = treeViewProductsUnit.Columns.Add();
        columnCode.FieldName = UndertakingProduct.FieldsName.Code;
        columnCode.Caption = UndertakingProduct.FieldsDescription.Code;
        columnCode.Width = 50;
        columnCode.Visible = true;

        //Name
        TreeListColumn columnName = treeViewProductsUnit.Columns.Add();
        columnName.FieldName = UndertakingProduct.FieldsName.Name;
        columnName.Caption = UndertakingProduct.FieldsDescription.Name;
        columnName.Visible = true;

        //Status
        TreeListColumn columnStatus = treeViewProductsUnit.Columns.Add();
        columnStatus.FieldName = UndertakingProduct.FieldsName.Status;
        columnStatus.Caption = UndertakingProduct.FieldsDescription.Status;
        columnStatus.Visible = true;

        //Postable
        TreeListColumn columnPostable = treeViewProductsUnit.Columns.Add();
        columnPostable.FieldName = UndertakingProduct.FieldsName.Postable;
        columnPostable.Caption = UndertakingProduct.FieldsDescription.Postable;
        columnPostable.Visible = false;

        // An extra hidden column is bound to StateRecord, the same record state that the owner and
        // beneficiary row filters test for deletion.
        TreeListColumn colDemo = treeViewProductsUnit.Columns.Add();
        colDemo.FieldName = "StateRecord";
        colDemo.Caption = "Estado";
        colDemo.Visible = false;
    }

    private void SigntreeViewProductEvents()
    {
        // BeforeFocusNode can cancel a focus move, FocusedNodeChanged reloads the controls after a
        // move, and Click covers clicks on the node that already has focus.
        treeViewProductsUnit.BeforeFocusNode += new BeforeFocusNodeEventHandler(TreeViewProductsUnit_BeforeFocusNode);
        treeViewProductsUnit.FocusedNodeChanged += new FocusedNodeChangedEventHandler(TreeViewProductsUnit_FocusedNodeChanged);
        treeViewProductsUnit.Click += new EventHandler(TreeViewProductsUnit_Click);
    }

    void TreeViewProductsUnit_Click(object sender, EventArgs e)
    {
        // A click does not change focus, so the reload is called directly here. The null arguments
        // are harmless because the handler does not read them. In read-only mode, or if the user
        // declines, nothing happens.
        if (!Verify.IsFormReadOnly(this.FormMode) && FormHelper.UserConfirm(this, "As alterações serão perdidas. Deseja continuar?".i18n()))
            TreeViewProductsUnit_FocusedNodeChanged(sender, null);
    }

    void TreeViewProductsUnit_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
    {
        try
        {
            FocusedNodeChange = true;

            // If the user declines, CanFocus false keeps the current node, so FocusedNodeChanged
            // does not fire and the pending edits stay in the controls.
            if (!Verify.IsFormReadOnly(this.FormMode) && !FormHelper.UserConfirm(this, "As alterações serão perdidas. Deseja continuar?".i18n()))
                e.CanFocus = false;

        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    void TreeViewProductsUnit_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
    {
        try
        {
            // The flag is raised around the reload and lowered only after FocuseNodeChange returns
            // normally.
            FocusedNodeChange = true;

            FocuseNodeChange();

            FocusedNodeChange = false;
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// An empty tree or no focused row returns early, which leaves the controls as they were.
    /// Otherwise the form is switched to view mode first, and only then filled. Enabling depends
    /// on the unit's own state: unavailable units become read-only, and adding a period is allowed
    /// only when the unit says so.
    /// </summary>
    private void FocuseNodeChange()
    {
        // Passing false makes a missing selection come back as null instead of throwing, so the
        // early return below handles it quietly.
        var unit = GetSelectedProduct(false);

        if (unit == null)
            return;

        SetUpdateFormMode(BoFormMode.View);
        SetInfoVisible(unit.Postable); //Show if not is Title

        // This also disables Save and its menu item, because SetTitleFieldsEnable passes the same
        // flag to SetBtnSaveEnable.
        SetTitleFieldsEnable(false);
        FillControls(unit);
        SetEnableControls(unit.IsAvailable());
        btnAddPeriod.Enabled = unit.CanAddNewPeriod();
    }

    private UndertakingProduct GetSelectedProduct(bool showException = false)
    {
        // The as cast gives null both when nothing is focused and when the focused row is not an
        // UndertakingProduct.
        var selecRow = treeViewProductsUnit.GetFocusedRow() as UndertakingProduct;

        // The exception is thrown only when the caller asks for it. Otherwise a null result is
        // returned.
        if (selecRow == null && showException)
            throw new Exception("Nenhuma linha selecionada".i18n());

        return selecRow;
    }

    private void FormatGridViewProperties(DBContractOne db)
    {
        SetGridViewSeries(db);
        SetVisiblePropertiesColumns();
        SetEditablePropertiesColumns();
    }

    private void SetGridViewSeries(DBContractOne db)
    {
        // Builds the lookup for the PropertyTypeId column, which shows ProductProperty Description
        // for a matching ProductProperty Id.
        var gridPropertyQtd = GridViewExtension.CreateFormatGridParam<ProductProperty>(db, UndertakingProductPropertyQuantity.FieldsName.PropertyTypeId,
                                                                        ProductProperty.FieldsName.Id, ProductProperty.FieldsName.Description);

        // The wrapper starts on an empty list. CleanControls later clears its Lines and calls
        // FillAll to show the emptied grid.
        _gridViewEditPropertyQtd = new GridViewEditable<UndertakingProductPropertyQuantity>(gridViewProperties, new List<UndertakingProductPropertyQuantity>(), gridPropertyQtd);

        // Adding a line, removing a line, or editing a cell all end in SetForModeEdit, so any
        // change to the properties marks the form as edited.
        _gridViewEditPropertyQtd.OnAddList += _gridViewEditPropertyQtd_OnAddList;
        _gridViewEditPropertyQtd.OnRemoveList += _gridViewEditPropertyQtd_OnRemoveList;

        gridViewProperties.CellValueChanged += GridViewProperties_CellValueChanged;
    }

    private void GridViewProperties_CellValueChanged(object sender, CellValueChangedEventArgs e)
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

    void _gridViewEditPropertyQtd_OnRemoveList(object sender, GridViewEditableEventArgs e)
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

    void _gridViewEditPropertyQtd_OnAddList(object sender, GridViewEditableEventArgs e)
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

    private void SetVisiblePropertiesColumns()
    {
        var columnsOnly = new List<string> 
        { 
            UndertakingProductPropertyQuantity.FieldsName.PropertyTypeId
            , UndertakingProductPropertyQuantity.FieldsName.Quantity
        };

        // The visible columns and the editable columns are the same pair, so every column the user
        // can see in this grid can also be edited.
        gridViewProperties.SetVisbleOnly(columnsOnly);
    }

    private void SetEditablePropertiesColumns()
    {
        var columnsOnly = new List<string> 
        { 
            UndertakingProductPropertyQuantity.FieldsName.PropertyTypeId
            , UndertakingProductPropertyQuantity.FieldsName.Quantity
        };

        gridViewProperties.SetEditableOnly(columnsOnly);
    }

    private void FormatGridPeriod(DBContractOne db)
    {
        // The period Status column is looked up in the period-status domain table through its ID
        // and Description fields.
        var dic = GridViewExtension.CreateFormatGridParam<UndertakingProductPeriodStatus>(db, UndertakingProductPeriod.FieldsName.Status
                                                                                          , TableAdapterDomain<UndertakingProductPeriodStatusEnum>.FieldsName.ID
                                                                                          , TableAdapterDomain<UndertakingProductPeriodStatusEnum>.FieldsName.Description);
        viewPeriod.FormatGrid<UndertakingProductPeriod>(db, dic);

        var columnsOnly = new List<string> { UndertakingProductPeriod.FieldsName.EffectiveDateInitial,
                                             UndertakingProductPeriod.FieldsName.EffectiveDateFinal,
                                             UndertakingProductPeriod.FieldsName.Status};

        // Only the two effective dates and the status stay visible.
        viewPeriod.SetVisbleOnly(columnsOnly);
    }

    private void FormatGridOwner(DBContractOne db)
    {
        var columnsOnly = new List<string> { 
            UndertakingProductOwner.FieldsName.CardCode
            ,UndertakingProductOwner.FieldsName.CardName
            ,UndertakingProductOwner.FieldsName.PercentageParticipationProduct
        };

        viewOwner.FormatGrid<UndertakingProductOwner>(db);
        viewOwner.SetVisbleOnly(columnsOnly);
        // CardCode is read-only, while the name and participation columns stay open for edit.
        viewOwner.SetReadOnlyColumns(new List<string> { UndertakingProductOwner.FieldsName.CardCode});
        // "n6" shows six decimal places. PercentageParticipationRent is formatted too, though it
        // is not in the visible list.
        viewOwner.FormatNumericColumn("n6", UndertakingProductOwner.FieldsName.PercentageParticipationProduct
                                          , UndertakingProductOwner.FieldsName.PercentageParticipationRent);
        viewOwner.CustomRowFilter += ViewOwner_CustomRowFilter;
    }

    private void ViewOwner_CustomRowFilter(object sender, RowFilterEventArgs e)
    {
        try
        {
            // The filter receives a list-source index, so the row is fetched from the data
            // controller. If it is not an owner, Handled stays false and the grid's default
            // filtering applies.
            var row = ((sender as GridView).DataController.GetListSourceRow(e.ListSourceRow)) as UndertakingProductOwner;

            if (row == null)
                return;

            // Handled true makes the grid use this Visible value. Rows marked Delete are hidden
            // but stay in the data source.
            e.Handled = true;
            e.Visible = row.StateRecord != eState.Delete;

        }
        catch (Exception ex)
        {
            // The filter runs per row, so a failure is shown on the status bar and not in a
            // message box, and that row keeps default filtering.
            SetTextOnStatusBar(ex.Message);
        }
    }

    private void FormatGridBeneficiary(DBContractOne db)
    {
        var columnsOnly = new List<string> { UndertakingProductBeneficiary.FieldsName.CardCode
                                            ,UndertakingProductBeneficiary.FieldsName.CardName
                                            ,UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent
                                            ,UndertakingProductBeneficiary.FieldsName.CntctPrsnName
                                            ,UndertakingProductBeneficiary.FieldsName.BankCode
                                            ,UndertakingProductBeneficiary.FieldsName.BankAccount
                                            ,UndertakingProductBeneficiary.FieldsName.BankAccountName
                                            ,UndertakingProductBeneficiary.FieldsName.BankBranch
       };

        viewBeneficiary.FormatGrid<UndertakingProductBeneficiary>(db);
        viewBeneficiary.SetVisbleOnly(columnsOnly);
        viewBeneficiary.SetReadOnlyColumns(new List<string> { UndertakingProductBeneficiary.FieldsName.CardCode});
        viewBeneficiary.FormatNumericColumn("n6", UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent);
        viewBeneficiary.CustomRowFilter += ViewBeneficiary_CustomRowFilter;
    }

    private void ViewBeneficiary_CustomRowFilter(object sender, RowFilterEventArgs e)
    {
        try
        {
            var row = ((sender as GridView).DataController.GetListSourceRow(e.ListSourceRow)) as UndertakingProductBeneficiary;

            if (row == null)
                return;

            e.Handled = true;
            e.Visible = row.StateRecord != eState.Delete;

        }
        catch (Exception ex)
        {
            SetTextOnStatusBar(ex.Message);
        }
    }

    private void FillPostableProducts()
    {
        // The result replaces _postableProducts as a whole, loaded for the current undertaking's
        // Id.
        _postableProducts = _prodUnitService.GetLevelTitlesDictionary(_undertaking.Id);
    }

    private void FillProducts()
    {
        var data = _prodUnitService.GetByUndertaking(_undertaking.Id);

        // Quantities, periods and each period's lines are loaded before binding, so they are
        // already on each product when FillControls runs for a focused node.
        data.ForEach(c =>
        { 
            c.FillQuantities();
            c.FillPeriods();
            c.Periods.ForEach(p => p.FillAllLines());
        });

        // Setting null first drops the old binding before the new list is assigned.
        treeViewProductsUnit.DataSource = null;
        treeViewProductsUnit.DataSource = data;
        // The tree is fully expanded and its columns are fitted to the new content.
        treeViewProductsUnit.ExpandAll();
        treeViewProductsUnit.BestFitColumns();
    }

    private void SetFocusedTreeNode(UndertakingProduct product)
    {
        // The node is looked up using the product's Code as its key.
        TreeListNode node = treeViewProductsUnit.FindNodeByKeyID(product.Code);
        treeViewProductsUnit.FocusedNode = node;
    }

    private void SetBtnSaveEnable(bool enable)
    {
        // One flag drives both the Save button and the Save menu item, so they cannot disagree.
        btnSave.Enabled = menuItemSave.Enabled = enable;
    }

    private void SetTitleFieldsEnable(bool enable)
    {
        bool haveValue;
        // The chained assignment gives the title option, the active option and the code box the
        // same enabled state.
        optBtnTitle.Enabled = optBtnActive.Enabled = haveValue = txtCode.Enabled = enable;
        SetBtnSaveEnable(enable);

        // With no data bound, the active option ends disabled and unchecked whatever enable was.
        if (treeViewProductsUnit.DataSource == null)
            optBtnActive.Enabled = optBtnActive.Checked = haveValue = false;
    }

    private void CleanControls()
    {
        // Every detail text box, including the five OCR code and name pairs, is set to an empty
        // string in a single assignment chain.
        txtCode.Text = txtName.Text = txtAreaId.Text = txtAreaDesc.Text
            = txtProdTypeId.Text = txtProdTypeDesc.Text = txtGroupActId.Text = txtGroupActDesc.Text
            = txtPlace.Text = txtComments.Text
            = txtLeftLand.Text = txtRightLand.Text = txtFundLand.Text = txtFreightLand.Text = txtAreaTotal.Text
            = txtCalculationFactor.Text
            = txtWeight.Text
            = txtCommonCharges.Text
            = txtCondominiumFee.Text
            = txtPrjCode.Text = txtPrjName.Text
            = txtOcrCode.Text = txtOcrCode2.Text = txtOcrCode3.Text = txtOcrCode4.Text = txtOcrCode5.Text
            = txtOcrCodeName.Text = txtOcrCodeName2.Text = txtOcrCodeName3.Text = txtOcrCodeName4.Text = txtOcrCodeName5.Text = string.Empty;

        // The creation date is reset to the date from the database server.
        dtDateCreate.EditValue = DataBaseAdapter.GetServerDate();

        // This requires SetGridViewSeries to have run already; otherwise _gridViewEditPropertyQtd
        // is unset here.
        _gridViewEditPropertyQtd.Lines.Clear();
        _gridViewEditPropertyQtd.FillAll();

        // The periods grid is left with no data source, not with an empty list.
        gridPeriod.DataSource = null;
    }

    #endregion
}
