/*
 * Configures a DevExpress grid view for editing purchase request lines and returns the editable
 * wrapper built over it. It builds lookups for measure units and request status and wraps the view
 * with an empty line list. It then adds a stock-quantity column and sets column visibility, order,
 * editability, display formats and unit-to-quantity handling on the same view. The view is changed
 * in place, so the caller's grid keeps every setting.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Supply;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;


namespace ContractOne.UI.Supply
{
    public static class FormatHelper
    {
        public static GridViewEditable<RequestPurchaseLine> FormatRequestEditableLine(this GridView lineView,
            DBContractOne dbRequestPurchaseOne, DimensionHelper dimensionHelper)
        {

            var unitsMap = new UnitMeasurementService().GetUnits();
            // Pairs the unit field name with its unit map, the same way statusRequest pairs the
            // status field with the status table's ID and Description columns.
            var unitMeasure = new KeyValuePair<string, Dictionary<object, string>>(RequestPurchaseLine.FieldsName.MeasureUnitId, unitsMap);

            //Статус
            var statusRequest = GridViewExtension.CreateFormatGridParam<RequestStatus>(dbRequestPurchaseOne,
                RequestPurchaseLine.FieldsName.StatusId,
                TableAdapterDomain<RequestStatusEnum>.FieldsName.ID,
                TableAdapterDomain<RequestStatusEnum>.FieldsName.Description);

            // The wrapper starts with an empty list, so the grid shows no rows until lines are
            // supplied.
            var requestLineEditable = new GridViewEditable<RequestPurchaseLine>(
               lineView, new List<RequestPurchaseLine>(), unitMeasure, statusRequest);

            // Добавляем колонку склад.остатки
            GridColumn colRestQty = new()
            {
                FieldName = RequestPurchaseLine.FieldsName.QuantityOnStock,
                Caption = RequestPurchaseLine.FieldsDescription.QuantityOnStock
            };

            // The column has to exist before OrderByAndVisible below, because QuantityOnStock is
            // one of the fields it orders.
            lineView.Columns.Add(colRestQty);

            // Id and RequestId stay hidden.
            lineView.SetVisible(
                [
                    RequestPurchaseLine.FieldsName.Id,
                        RequestPurchaseLine.FieldsName.RequestId
                ], false);

            lineView.OrderByAndVisible([
                RequestPurchaseLine.FieldsName.ItemCode,
                RequestPurchaseLine.FieldsName.ItemName,
                RequestPurchaseLine.FieldsName.MeasureUnitId,
                RequestPurchaseLine.FieldsName.Quantity,
                RequestPurchaseLine.FieldsName.QuantityApproval,
                RequestPurchaseLine.FieldsName.QuantityOnStock,
                RequestPurchaseLine.FieldsName.Urgent,
                RequestPurchaseLine.FieldsName.AddInfo,
                RequestPurchaseLine.FieldsName.Mark,
                RequestPurchaseLine.FieldsName.DateNeed,
                RequestPurchaseLine.FieldsName.Comments,
                RequestPurchaseLine.FieldsName.StatusId
                ]);

            // The OcrCode fields are not in the ordering list above. SetEditable marks them
            // editable only after BindColumnBy has run on the view.
            dimensionHelper.BindColumnBy(lineView);
            lineView.SetEditable([
                RequestPurchaseLine.FieldsName.ItemCode,
                RequestPurchaseLine.FieldsName.ItemName,
                RequestPurchaseLine.FieldsName.MeasureUnitId,
                RequestPurchaseLine.FieldsName.Quantity,
                RequestPurchaseLine.FieldsName.Urgent,
                RequestPurchaseLine.FieldsName.Mark,
                RequestPurchaseLine.FieldsName.AddInfo,
                RequestPurchaseLine.FieldsName.Comments,
                RequestPurchaseLine.FieldsName.DateNeed,
                RequestPurchaseLine.FieldsName.OcrCode,
                RequestPurchaseLine.FieldsName.OcrCode2,
                RequestPurchaseLine.FieldsName.OcrCode3,
                RequestPurchaseLine.FieldsName.OcrCode4,
                RequestPurchaseLine.FieldsName.OcrCode5
                ],
                true);

            // Column widths are fitted after visibility and order are set, so only the final
            // layout is measured.
            lineView.BestFitColumns();
            lineView.Columns[RequestPurchaseLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.loItems);

            // The chained assignment gives both quantity columns six decimals, so 2.5 shows as
            // 2.500000.
            lineView.Columns[RequestPurchaseLine.FieldsName.Quantity].DisplayFormat.FormatString =
            lineView.Columns[RequestPurchaseLine.FieldsName.QuantityApproval].DisplayFormat.FormatString = "n6";

            // Two decimals with group separators, so 1234.5 shows as 1,234.50 in a culture that
            // uses commas.
            lineView.Columns[RequestPurchaseLine.FieldsName.QuantityOnStock].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            lineView.Columns[RequestPurchaseLine.FieldsName.QuantityOnStock].DisplayFormat.FormatString = "n2";
            // Stock quantity is left out of the SetEditable list and is also locked here, so it
            // stays read-only.
            lineView.Columns[RequestPurchaseLine.FieldsName.QuantityOnStock].OptionsColumn.AllowEdit = false;

            var unitMeasureGridHelper = new UnitMeasureGridHelper(lineView);
            unitMeasureGridHelper.SetUnitFieldName(RequestPurchaseLine.FieldsName.MeasureUnitId);
            unitMeasureGridHelper.SetQuantityFieldNames(RequestPurchaseLine.FieldsName.Quantity, RequestPurchaseLine.FieldsName.QuantityApproval);

            return requestLineEditable;
        }
    }
}
