/*
 * Holds the link between one contract line and a delivery document, filled from a DataRow.
 * FillByDataRow reads each value through a DataRowHelper, looking columns up by the FieldsName
 * strings. Those strings must match the row's column names exactly.
 */
using System.Data;
using ContractOne.DI.Helpers.DataTableFunctions;

namespace ContractOne.DI.Contracts.ItemReplacement
{
    public class ContractLineDeliveryData
    {
        public int Id { get; set; }
        public int ContractId { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public int LineNum { get; set; }
        public int BaseEntry { get; set; }
        public int DocEntry { get; set; }

        /// <summary>
        /// Column names used as lookup keys in FillByDataRow, one per property. Renaming a column
        /// in the source query means changing the matching string here.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string LineNum = "LineNum";
            public static readonly string BaseEntry = "BaseEntry";
            public static readonly string DocEntry = "DocEntry";
        }

        /// <summary>
        /// Every property is overwritten on each call. Type conversion and missing or null cells
        /// are left to DataRowHelper.GetValue.
        /// </summary>
        public void FillByDataRow(DataRow row)
        {
            IDataRowHelper rowHelper = new DataRowHelper(row);

            Id = rowHelper.GetValue<int>(FieldsName.Id);
            ContractId = rowHelper.GetValue<int>(FieldsName.ContractId);
            ItemCode = rowHelper.GetValue<string>(FieldsName.ItemCode);
            ItemName = rowHelper.GetValue<string>(FieldsName.ItemName);
            LineNum = rowHelper.GetValue<int>(FieldsName.LineNum);
            BaseEntry = rowHelper.GetValue<int>(FieldsName.BaseEntry);
            DocEntry = rowHelper.GetValue<int>(FieldsName.DocEntry);

        }
    }
}
