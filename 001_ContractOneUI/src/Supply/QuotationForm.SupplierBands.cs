/*
 * Builds and styles the quotation's banded grid. FormatControls creates the item and last-purchase
 * bands, registers the economical-purchase supplier on the quotation and hooks the view's events.
 * AddBandSupplier adds one band per supplier, whose columns and ItensData columns are named by
 * prefixing the supplier id to each supplier-line field name. ViewRowCellStyle later splits that
 * prefix off a column's field name to find the same supplier's other values in the row. The _binds
 * map links quotation header fields to controls, so SetBinds must run before FillControls or
 * FillClass.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Supply.Quotations;
using ContractOne.UI.ExtentionsUI;
using DevExpress.Data;
using DevExpress.Printing.Core;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime;

namespace ContractOne.UI.Supply
{
    public partial class QuotationForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Bold font for accepted offers, created on first use in ViewRowCellStyle and then reused
        /// for every later cell.
        /// </summary>
        private Font _boldFont;

        /// <summary>
        /// Adds a band for the supplier and one grid column per supplier-line field. Field and
        /// column names are the supplier id followed by the field name, e.g. supplier "F001" and
        /// field "PriceUnit" give "F001PriceUnit". This keeps several suppliers' values apart in
        /// the one ItensData row for each item. The supplier whose id equals
        /// EconomicalPurchaseBandedName gets a read-only band fixed on the right instead of the
        /// alternating colours.
        /// </summary>
        private GridBand AddBandSupplier(QuotationSupplier supplier)
        {
            GridBand bandSupplier = QuotationAdvBandedGridView.Bands.Add(
                new GridBand()
                {
                    Name = supplier.SupplierId,
                    Caption = supplier.SupplierName
                });

            bandSupplier.AppearanceHeader.Font = new Font(bandSupplier.AppearanceHeader.Font, FontStyle.Bold);
            var collumns = DBContractOne.CreateObject<QuotationSupplierLine>().Collumns;
            collumns.Reverse();
            foreach (var column in collumns)
            {
                // Tag holds the bare supplier id, so other code can get a column's supplier
                // without parsing its name.
                var c = new BandedGridColumn()
                {
                    Caption = column.Description,
                    FieldName = supplier.SupplierId + column.Name,
                    Name = supplier.SupplierId + column.Name
                };
                bandSupplier.Columns.Add(c);
                c.Tag = supplier.SupplierId;

                c.Visible = true;
                // The data column is added only if it is missing, so adding a band again for a
                // supplier already in ItensData reuses that supplier's existing values.
                if (!ItensData.Columns.Contains(supplier.SupplierId + column.Name))
                    ItensData.Columns.Add(supplier.SupplierId + column.Name, column.GetDbType());
            }
            // Runs after the loop, once all of this supplier's prefixed columns exist in
            // ItensData.
            SetQuantityRequestedInRowSupplier(supplier.SupplierId);

            // Each lookup below assumes the field is among the supplier-line columns just created;
            // the name must match the prefixed form exactly.
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.QuotationSupplierId].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.QuotationId].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.Id].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.QuotationLineId].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.DiscountPercent].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.QuotationSupplierName].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.ItemCode].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.ItemName].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.Comments].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.DiscountValue].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.BestOffer].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.AdditionalExpenses].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.ProductsTotalValue].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.FreightProrated].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.DiscountProrated].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.PriceUnitAfterDisc].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.LineTotal].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.DocEntry].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.LineNum].Visible = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.ObjType].Visible = false;

            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.Quantity].DisplayFormat.FormatType = FormatType.Numeric;
            // "{0:n2}" shows two decimals with group separators, e.g. 1234.5 becomes "1,234.50"
            // under an English culture.
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.Quantity].DisplayFormat.FormatString = "{0:n2}";

            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.PriceUnit].DisplayFormat.FormatType = FormatType.Numeric;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.PriceUnit].DisplayFormat.FormatString = "{0:n2}";

            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.PriceAnalysis].DisplayFormat.FormatType = FormatType.Numeric;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.PriceAnalysis].DisplayFormat.FormatString = "{0:n2}";
            // PriceAnalysis and LineTotalOfAnalysis are shown but cannot be edited in the grid.
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.PriceAnalysis].OptionsColumn.AllowEdit = false;

            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.LineTotalOfAnalysis].DisplayFormat.FormatType = FormatType.Numeric;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.LineTotalOfAnalysis].DisplayFormat.FormatString = "{0:n2}";
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.LineTotalOfAnalysis].OptionsColumn.AllowEdit = false;

            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.DocEntry].OptionsColumn.AllowEdit = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.LineNum].OptionsColumn.AllowEdit = false;
            bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.ObjType].OptionsColumn.AllowEdit = false;

            var discountFooterColumn = QuotationAdvBandedGridView.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.PriceUnit];
            // With a Custom summary the grid does not compute the value itself. The display text
            // has no {0} placeholder, so only the label is shown.
            discountFooterColumn.SummaryItem.SummaryType = SummaryItemType.Custom;
            discountFooterColumn.SummaryItem.DisplayFormat = "Subtotal:".i18n();

            var totalDiscountColumn = QuotationAdvBandedGridView.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.DiscountValue];
            totalDiscountColumn.SummaryItem.SummaryType = SummaryItemType.Sum;
            // Sums the supplier's discount values over all rows, e.g. 10 and 2.5 display as
            // "Desc.: 12.50".
            totalDiscountColumn.SummaryItem.DisplayFormat = "Desc.: {0:n2}".i18n();

            var c2 = QuotationAdvBandedGridView.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.LineTotalOfAnalysis];
            c2.SummaryItem.SummaryType = SummaryItemType.Custom;
            c2.SummaryItem.DisplayFormat = "{0:n2}";

            // Second column bound to the same LineTotal field, here with a Max summary. Its name
            // includes the translated "Sel" text, so it differs from the hidden LineTotal column's
            // name.
            BandedGridColumn lineTotalColumn = new BandedGridColumn();
            lineTotalColumn.Name = supplier.SupplierId + "Sel".i18n() + QuotationSupplierLine.FieldsName.LineTotal;
            lineTotalColumn.Tag = supplier.SupplierId;
            lineTotalColumn.Visible = false;
            lineTotalColumn.UnboundType = UnboundColumnType.Bound;
            lineTotalColumn.SummaryItem.SummaryType = SummaryItemType.Max;
            lineTotalColumn.FieldName = supplier.SupplierId + QuotationSupplierLine.FieldsName.LineTotal;
            bandSupplier.Columns.Add(lineTotalColumn);


            // Leaves the newly added supplier's unit price as the focused column.
            QuotationAdvBandedGridView.FocusedColumn = QuotationAdvBandedGridView.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.PriceUnit];
            if (supplier.SupplierId != EconomicalPurchaseBandedName)
                SetColorBand(bandSupplier);

            if (supplier.SupplierId == EconomicalPurchaseBandedName)
            {
                bandSupplier.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
                EconomicalPurchaseBand = bandSupplier;
                EconomicalPurchaseBand.AppearanceHeader.ForeColor = System.Drawing.Color.DarkOrange;



                // Runs after lineTotalColumn was added, so that column is made read-only as well.
                foreach (BandedGridColumn column in bandSupplier.Columns)
                {
                    column.OptionsColumn.AllowEdit = false;
                }
                bandSupplier.Columns[supplier.SupplierId + QuotationSupplierLine.FieldsName.Accept].Visible = false;

            }
            return bandSupplier;
        }

        /// <summary>
        /// Colours a supplier band green with honeydew cells when the view's band count is even.
        /// The count already includes the band just added, so bands added one after another
        /// alternate: a count of 4 gets green, 5 keeps the default look.
        /// </summary>
        private void SetColorBand(GridBand band)
        {

            if (QuotationAdvBandedGridView.Bands.Count % 2 == 0)
            {
                band.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
                foreach (BandedGridColumn column in band.Columns)
                {
                    column.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
                    column.AppearanceCell.BackColor = System.Drawing.Color.Honeydew;
                }
            }
        }

        /// <summary>
        /// Colours cells by which supplier-line field the column holds. The supplier id is taken
        /// back out of the column's field name to read that supplier's related values in the same
        /// row.
        /// </summary>
        private void ViewRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            try
            {
                // Invalid handles, such as handles that do not belong to a data row, are skipped
                // before GetDataRow is called.
                if (!QuotationAdvBandedGridView.IsValidRowHandle(e.RowHandle))
                    return;

                if (e.Column.FieldName.EndsWith(QuotationSupplierLine.FieldsName.PriceAnalysis))
                {
                    // Removes the field name from the column name, e.g. "F001PriceAnalysis" gives
                    // "F001". Replace removes every occurrence of the field name.
                    string supplierId = e.Column.FieldName.Replace(QuotationSupplierLine.FieldsName.PriceAnalysis, string.Empty);
                    DataRow row = QuotationAdvBandedGridView.GetDataRow(e.RowHandle);
                    string field = supplierId + QuotationSupplierLine.FieldsName.BestOffer;
                    string supplierAccept = supplierId + QuotationSupplierLine.FieldsName.Accept;
                    // The IsNull checks come first because Field<bool> throws on a DBNull value; a
                    // null flag counts as false.
                    if (!row.IsNull(field) && row.Field<bool>(field))
                    {
                        e.Appearance.ForeColor = System.Drawing.Color.MediumBlue;
                        e.Appearance.BackColor = System.Drawing.Color.LightSkyBlue;
                    }

                    if (!row.IsNull(supplierAccept) && row.Field<bool>(supplierAccept))
                    {
                        // The font is built from the first accepted cell's appearance font and
                        // then reused, so later cells get that same font.
                        e.Appearance.Font = _boldFont ??= new Font(e.Appearance.Font, FontStyle.Bold);
                    }

                }
                else if (e.Column.FieldName.EndsWith(QuotationLine.FieldsName.MeasureUnitIdLastPrice) || e.Column.FieldName.EndsWith(QuotationLine.FieldsName.MeasureUnitId))
                {
                    DataRow row = QuotationAdvBandedGridView.GetDataRow(e.RowHandle);
                    // Both units come from the item's own columns, which carry no supplier prefix.
                    // A DBNull value converts to an empty string. The comparison ignores case, so
                    // "KG" and "kg" match.
                    string meausrementLastPurchase = row[QuotationLine.FieldsName.MeasureUnitIdLastPrice].ToString().ToLower();
                    string measurementQuotation = row[QuotationLine.FieldsName.MeasureUnitId].ToString().ToLower();
                    // Marks the row only when a last-purchase unit exists and differs from the
                    // quotation's unit. An empty last-purchase unit means no highlight.
                    if (!measurementQuotation.Equals(meausrementLastPurchase) && !string.IsNullOrEmpty(meausrementLastPurchase))
                    {
                        e.Appearance.ForeColor = System.Drawing.Color.White;
                        e.Appearance.BackColor = System.Drawing.Color.DarkRed;
                    }
                }
                else if (
                    e.Column.FieldName.EndsWith(QuotationSupplierLine.FieldsName.PriceUnitAfterDisc)
                    || e.Column.FieldName.EndsWith(QuotationSupplierLine.FieldsName.PriceUnitAfterDisc)
                )
                {
                    string supplierId = e.Column.FieldName.Replace(QuotationSupplierLine.FieldsName.PriceUnitAfterDisc, string.Empty);
                    DataRow row = QuotationAdvBandedGridView.GetDataRow(e.RowHandle);
                    // Any non-zero discounted unit price turns the cell green. Zero, including a
                    // value that converts to zero, keeps the default look.
                    var valueDiscount = row[supplierId + QuotationSupplierLine.FieldsName.PriceUnitAfterDisc].To<decimal>();
                    if (valueDiscount != 0)
                    {
                        e.Appearance.ForeColor = System.Drawing.Color.Green;
                        e.Appearance.BackColor = System.Drawing.Color.LightGreen;
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors while styling are shown to the user rather than thrown out of the paint
                // event.
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Maps quotation header fields to their controls. FillControls and FillClass both copy
        /// values through these pairs, so this must run before either of them.
        /// </summary>
        private void SetBinds()
        {
            _binds.Add(Quotation.FieldsName.Comments, this.commentsTxt);
            _binds.Add(Quotation.FieldsName.DateLimit, this.dateLimitTxt);
            _binds.Add(Quotation.FieldsName.StatusId, this.QuotationStatusComboBox);
            _binds.Add(Quotation.FieldsName.Id, this.QuotationIdTxt);
        }

        private void FillControls()
        {
            // Copies _quotation's mapped fields into the controls.
            _binds.FillControls(_quotation, null);
        }

        private void FillClass()
        {
            // Writes the controls' current values back into _quotation; this is the reverse of
            // FillControls.
            _binds.FillClass(_quotation);
        }

        /// <summary>
        /// Builds the fixed part of the grid: the item band, the right-fixed last-purchase band and
        /// the economical-purchase supplier entry. It also fills the status combo and subscribes
        /// the view's handlers. Each call adds bands and subscribes handlers again, so it is meant
        /// to run once per form.
        /// </summary>
        private void FormatControls()
        {
            var dbContractOne = new DBContractOne();

            GridBand itemBand = QuotationAdvBandedGridView.Bands.Add();
            itemBand.Caption = "Itens".i18n();

            GridBand itemPurchaseBand = QuotationAdvBandedGridView.Bands.Add();
            itemPurchaseBand.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            itemPurchaseBand.Caption = "DADOS DA ÚLTIMA COMPRA".i18n();
            itemPurchaseBand.Name = "itemPurchaseBand";
            itemPurchaseBand.AppearanceHeader.Assign(new DevExpress.Utils.AppearanceDefault()
            {
                HAlignment = DevExpress.Utils.HorzAlignment.Center,
                VAlignment = DevExpress.Utils.VertAlignment.Center,
            });
            itemPurchaseBand.AppearanceHeader.Font = new Font(itemPurchaseBand.AppearanceHeader.Font, FontStyle.Bold);
            itemPurchaseBand.AppearanceHeader.ForeColor = Color.CornflowerBlue;
            var collumns = DBContractOne.CreateObject<QuotationLine>().Collumns;
            // List.Reverse works in place. Both column builders below get this same reversed list,
            // so their columns follow the reversed field order.
            collumns.Reverse();

            CreateColumnsItems(itemBand, collumns);
            CreateColumnsLastPurchaseData(itemPurchaseBand, collumns);

            // Requires _quotation to be set already, since the economical supplier is added to its
            // Suppliers.
            CreateBandEconomicalPurchase();
            QuotationAdvBandedGridView.SetColors();
            QuotationStatusComboBox.FillValuesBy<QuotationStatus>(dbContractOne, TableAdapterDomain<QuotationStatusEnum>.FieldsName.ID, TableAdapterDomain<QuotationStatusEnum>.FieldsName.Description, 2);

            // Pushes pending grid values back to the data source whenever the view loses focus.
            QuotationAdvBandedGridView.LostFocus += QuotationAdvBandedGridView_LostFocus;

            QuotationAdvBandedGridView.RowCellStyle += ViewRowCellStyle;
            // The footer handler marks every footer draw as handled, so the view skips its own
            // footer painting.
            QuotationAdvBandedGridView.CustomDrawFooter += QuotationAdvBandedGridView_CustomDrawFooter;
            toolStripMenuItemBestFit.Click += toolStripMenuItemBestFit_Click;

            this.QuotationAdvBandedGridView.LeftCoordChanged += QuotationAdvBandedGridView_LeftCoordChanged;

        }

        /// <summary>
        /// Refreshes the view's data on every horizontal scroll.
        /// </summary>
        private void QuotationAdvBandedGridView_LeftCoordChanged(object? sender, EventArgs e)
        {
            QuotationAdvBandedGridView.RefreshData();
        }

        private void QuotationAdvBandedGridView_CustomDrawFooter(object sender, RowObjectCustomDrawEventArgs e)
        {
            e.Handled = true;
        }

        private void QuotationAdvBandedGridView_LostFocus(object? sender, EventArgs e)
        {
            QuotationAdvBandedGridView.GridControl.RefreshDataSource();
        }

        /// <summary>
        /// Adds no band itself. It appends a supplier entry in the Add state to
        /// _quotation.Suppliers, with id EconomicalPurchaseBandedName, which AddBandSupplier treats
        /// as the read-only right-fixed band. The BusinessPartner only carries the code and name
        /// copied into the supplier.
        /// </summary>
        private void CreateBandEconomicalPurchase()
        {
            BusinessPartner top = new BusinessPartner()
            {
                CardCode = EconomicalPurchaseBandedName,
                CardName = "COMPRA ECONÔMICA".i18n()
            };
            QuotationSupplier supplier = DBContractOne.CreateObject<QuotationSupplier>();
            supplier.StateRecord = eState.Add;
            supplier.EconomicalSupplier = true;
            supplier.SupplierId = top.CardCode;
            supplier.SupplierName = top.CardName;
            supplier.ConditionPayment = -1;
            // The entry takes the quotation's current Id, so _quotation must be loaded before this
            // runs.
            supplier.QuotationId = _quotation.Id;
            _quotation.Suppliers.Add(supplier);
        }

        private void toolStripMenuItemBestFit_Click(object sender, System.EventArgs e)
        {
            try
            {
                BestFitColumns();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Adds one read-only item column, plus its typed ItensData column, for each QuotationLine
        /// field not listed in _purchaseColumnNames. Fields in that list are left for the
        /// last-purchase band. DocTypeId instead gets a lookup column backed by an untyped
        /// ItensData column.
        /// </summary>
        private void CreateColumnsItems(GridBand itemBand, List<TableAdapterField> columnsQuotation)
        {
            var columnsItem = columnsQuotation
                .Where(c => !_purchaseColumnNames
                    .Select(l => l).Contains(c.Name));

            foreach (TableAdapterField columnName in columnsItem)
            {
                if (columnName.Name != QuotationLine.FieldsName.DocTypeId)
                {
                    var column = new BandedGridColumn()
                    {
                        Caption = columnName.Description,
                        FieldName = columnName.Name,
                        Name = columnName.Name
                    };
                    itemBand.Columns.Add(column);

                    column.Visible = true;
                    // Added without a Contains check, so ItensData must not already hold a column
                    // of this name; DataColumnCollection.Add throws on a duplicate name.
                    ItensData.Columns.Add(columnName.Name, columnName.GetDbType());
                    column.OptionsColumn.AllowEdit = false;
                }
                else if (columnName.Name == QuotationLine.FieldsName.DocTypeId)
                {
                    ItensData.Columns.Add(columnName.Name);
                    var GridColumnDocType = new BandedGridColumnLookUp
                    {
                        Caption = columnName.Description,
                        FieldName = columnName.Name,
                        Name = columnName.Name
                    };
                    itemBand.Columns.Add(GridColumnDocType);

                    GridColumnDocType.Visible = true;
                    CreateLookupTypeColumn(GridColumnDocType);

                }
            }

            // AllowEdit is on together with ReadOnly so the link button's editor can be used while
            // the value itself cannot be changed.
            itemBand.Columns[QuotationLine.FieldsName.DocEntry].SetLinkedButton((Obberel.UI.BoLinkedObject)lf_PurchaseRequest);
            itemBand.Columns[QuotationLine.FieldsName.DocEntry].OptionsColumn.AllowEdit = true;
            itemBand.Columns[QuotationLine.FieldsName.DocEntry].OptionsColumn.ReadOnly = true;

            itemBand.Columns[QuotationLine.FieldsName.ItemCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_Items);
            itemBand.Columns[QuotationLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
            itemBand.Columns[QuotationLine.FieldsName.Quantity].SetLinkedButton(ShowQuantityDetails, false);

            itemBand.Columns[QuotationLine.FieldsName.Id].Visible = false;
            itemBand.Columns[QuotationLine.FieldsName.QuotationId].Visible = false;
            itemBand.Columns[QuotationLine.FieldsName.StatusId].Visible = false;

            itemBand.Columns[QuotationLine.FieldsName.Quantity].DisplayFormat.FormatType = FormatType.Numeric;
            // "F2" gives two decimals without group separators, e.g. 1234.5 shows as "1234.50",
            // unlike the "{0:n2}" used on supplier quantities.
            itemBand.Columns[QuotationLine.FieldsName.Quantity].DisplayFormat.FormatString = "F2";
            itemBand.Columns[QuotationLine.FieldsName.Quantity].OptionsColumn.ReadOnly = true;
            itemBand.Columns[QuotationLine.FieldsName.LineNum].Visible = false;
            itemBand.Columns[QuotationLine.FieldsName.ObjType].Visible = false;
        }

    }
}
