/*
 * Shows a dialog for picking products to link to a contract: the top grid lists the given products
 * with check-box row selection, and the bottom grid shows the property quantities of the product
 * that the top grid's `GetSelected` returns. The constructor must run its steps in order: the
 * designer builds the controls, the columns are formatted, both grids are filled, rows whose Id is
 * in the given ids are checked, and only then is the focus-change handler attached. OK copies the
 * checked rows into `Selecteds` and closes with `DialogResult.OK`. Cancel closes with
 * `DialogResult.Cancel` and leaves `Selecteds` empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Undertakings.Products;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using DBContractOne = ContractOne.DI.Factory.DBContractOne;

namespace ContractOne.UI.Undertakings.Products.UndertakingProducts;

public partial class UndertakingProductSelectionForm : Obberel.UI.Form, IFormLanguage
{
    private ContractOne.DI.Undertakings.Products.UndertakingProducts.Services.IUndertakingProductService _prodUnitService;
    /// <summary>
    /// A new list sorted by Id, so the caller's list keeps its order; the items are the caller's
    /// own objects, so filling their quantities changes them for the caller too.
    /// </summary>
    private List<UndertakingProduct> _productUnits;
    /// <summary>
    /// Ids of products to check when the dialog opens; ids that match no product are ignored.
    /// </summary>
    private  IEnumerable<int> _idsSelecteds;

    #region Components

    private Obberel.UI.Button cmdOk;
    private Obberel.UI.Button cmdCancel;
    private Obberel.UI.GroupBox groupBox1;
    private DevExpress.XtraGrid.Views.Grid.GridView viewProductUnit;
    private Obberel.UI.DataGrid gridProductUnit;
    private SpliContainer spliContainer1;
    private Obberel.UI.DataGrid gridProdUnitPropertyQuantity;
    private DevExpress.XtraGrid.Views.Grid.GridView viewProdUnitPropertyQuantity;
    private Obberel.UI.GroupBox groupBox2;

    #endregion

    public UndertakingProductSelectionForm(List<UndertakingProduct> prodUnitSource, IEnumerable<int> idsSelecteds)
    {
        InitializeComponent();
        var db = new DBContractOne();
        _prodUnitService = new UndertakingProductService();
        // Rows later get selected by their index in this list, so the grid is bound to this exact
        // list.
        _productUnits = prodUnitSource.OrderBy(c => c.Id).ToList();
        _idsSelecteds = idsSelecteds;
        Selecteds = new List<UndertakingProduct>();
        SetAllText();
        FormatControls(db);
        FillGrids();
        SelectRows();
        // Attached after `SelectRows`, so checking rows at startup does not refill the bottom
        // grid; `FillGrids` has already filled it once.
        SignEvents();
    }

    /// <summary>
    /// Empty until OK is pressed; the caller reads it after the dialog closes with
    /// `DialogResult.OK`.
    /// </summary>
    public List<UndertakingProduct> Selecteds { get; }

    private void SignEvents()
    {
        viewProductUnit.FocusedRowChanged += ViewProductUnit_FocusedRowChanged;
    }

    private void ViewProductUnit_FocusedRowChanged(object? sender, FocusedRowChangedEventArgs e)
    {
        try
        {
            FillGridPropertyQuantity();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void FormatControls(DBContractOne db)
    {
        FormatGridProductUnit(db);
        FormatGridPropertyQuantity(db);
    }

    private void FillGrids()
    {
        FillGridProductUnit();
        FillGridPropertyQuantity();
    }


    private void FormatGridProductUnit(DBContractOne db)
    {
        // Status values come from the service's dictionary, while area, type and activity group
        // ids are shown through descriptions looked up in the database.
        var status = new KeyValuePair<string, Dictionary<object, string>>(UndertakingProduct.FieldsName.Status, _prodUnitService.GetStatusDic());
        var areaType = db.CreateFormatGridParam<ProductArea>(UndertakingProduct.FieldsName.AreaTypeId, ProductArea.FieldsName.Id, ProductArea.FieldsName.Description);
        var prodUnitType = db.CreateFormatGridParam<ProductType>(UndertakingProduct.FieldsName.ProductUnitTypeId, ProductType.FieldsName.Id, ProductType.FieldsName.Description);
        var activityGroup = db.CreateFormatGridParam<ProductActivityGroup>(UndertakingProduct.FieldsName.ActivityGroupId, ProductActivityGroup.FieldsName.Id, ProductActivityGroup.FieldsName.Description);
        viewProductUnit.FormatGrid<UndertakingProduct>(db, status, areaType, prodUnitType, activityGroup);
        // Of all the formatted columns, only these are left visible.
        viewProductUnit.SetVisbleOnly(GetVisibleProductColumns());
    }

    private List<string> GetVisibleProductColumns()
    {
        return new List<string>
        {
            UndertakingProduct.FieldsName.Code,
            UndertakingProduct.FieldsName.Name,
            UndertakingProduct.FieldsName.AreaTypeId,
            UndertakingProduct.FieldsName.ProductUnitTypeId,
            UndertakingProduct.FieldsName.ActivityGroupId,
            UndertakingProduct.FieldsName.Status,
            UndertakingProduct.FieldsName.Place,
            UndertakingProduct.FieldsName.Comments,
            UndertakingProduct.FieldsName.LeftLand,
            UndertakingProduct.FieldsName.RightLand,
            UndertakingProduct.FieldsName.FundLand,
            UndertakingProduct.FieldsName.FreightLand,
            UndertakingProduct.FieldsName.AreaTotal
        };
    }

    private void FormatGridPropertyQuantity(DBContractOne db)
    {
        SetGrigPropertyQuantity(db);
        viewProdUnitPropertyQuantity.SetVisbleOnly(GetVisiblePropertyQuantityColumns());
    }

    private void SetGrigPropertyQuantity(DBContractOne db)
    {
        var propertyType = db.CreateFormatGridParam<ProductProperty>(UndertakingProductPropertyQuantity.FieldsName.PropertyTypeId, ProductProperty.FieldsName.Id, ProductProperty.FieldsName.Description);
        viewProdUnitPropertyQuantity.FormatGrid<UndertakingProductPropertyQuantity>(db, propertyType);
    }
    private List<string> GetVisiblePropertyQuantityColumns()
    {
        return new List<string>
        {
            UndertakingProductPropertyQuantity.FieldsName.Id,
            UndertakingProductPropertyQuantity.FieldsName.PropertyTypeId,
            UndertakingProductPropertyQuantity.FieldsName.Quantity
        };
    }

    private void FillGridProductUnit()
    {
        // Clearing the source first makes binding the same list again refresh the grid.
        gridProductUnit.DataSource = null;
        gridProductUnit.DataSource = _productUnits;
        viewProductUnit.BestFitColumns();
    }

    private void FillGridPropertyQuantity()
    {
        var prodUnit = viewProductUnit.GetSelected<UndertakingProduct>();
        // With no product to show, the bottom grid keeps whatever it showed before.
        if(prodUnit is null) return;
        FillPropertyQuantityFromProduct(prodUnit);
        gridProdUnitPropertyQuantity.DataSource = null;
        gridProdUnitPropertyQuantity.DataSource = prodUnit.PropertyQuantities;
        viewProdUnitPropertyQuantity.BestFitColumns();

    }

    /// <summary>
    /// Quantities are generated only when the product has none, so a product that already has
    /// quantities keeps them, including any edited values.
    /// </summary>
    private void FillPropertyQuantityFromProduct(UndertakingProduct? product)
    {
        if (product is not null && 0m.Equals(product.PropertyQuantities.Count))
            product.FillQuantities();
    }

    private void SelectRows()
    {
        // Each product's Id is checked against every given id. The list index is used as the grid
        // row, which relies on the grid showing rows in list order. For example, with products
        // sorted as Ids 3, 5, 9 and given ids {9}, row 2 is selected.
        for (var i = 0; i < _productUnits.Count; i++)
        {
            var product = _productUnits[i];

            foreach (var id in _idsSelecteds)
                if (id.Equals(product.Id))
                    viewProductUnit.SelectRow(i);
        }
    }
    /// <summary>
    /// Clears the list before adding, so pressing OK again replaces the earlier selection instead
    /// of adding duplicates.
    /// </summary>
    private void SetSelecteds(GridView view)
    {
        var selecteds = GetSelectedsHelper.GetSelectedList<UndertakingProduct>(view);
        Selecteds.Clear();
        Selecteds.AddRange(selecteds);
    }

    private void Ok()
    {
        SetSelecteds(viewProductUnit);
        // The result is set before closing, so the caller sees OK when the dialog returns.
        DialogResult = DialogResult.OK;
        Close();
        SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso."));
    }

    #region Events

    private void cmdOk_Click(object sender, EventArgs e)
    {
        try
        {
            // Any error while collecting the selection is shown to the user and the dialog stays
            // open.
            Ok();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
        try
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    #endregion

    #region IFormLanguage

    /// <summary>
    /// Translates the form caption, both group titles and both button captions.
    /// </summary>
    public void SetAllText()
    {
        LanguageExtensionUI.SetText(this);
        LanguageExtensionUI.SetText(this.groupBox2);
        LanguageExtensionUI.SetText(this.groupBox1);
        LanguageExtensionUI.SetText(this.cmdCancel);
        LanguageExtensionUI.SetText(this.cmdOk);
    }

    #endregion
}
