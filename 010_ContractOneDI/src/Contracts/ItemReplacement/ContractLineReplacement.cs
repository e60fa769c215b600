/*
 * Carries a contract line as a candidate for item replacement, together with the delivery document
 * it is tied to. It can be filled in two ways. FillByRow reads a DataRow whose column names come
 * from this class, ContractLineAbstract.FieldsName and Line.FieldsName. FillByContractLine copies
 * a stored ContractLine and zeroes the delivery-related keys. Description holds the display label
 * for the one column named here.
 */
using System.Data;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.Framework;

namespace ContractOne.DI.Contracts.ItemReplacement
{
    public class ContractLineReplacement
    {
        public int DeliveryDocEntry { get; set; }
        public int LineNum { get; set; }
        public int ContractId { get; set; }
        public int Id { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public decimal Quantity { get; set; }
        public decimal PriceUnit { get; set; }
        public decimal LineTotal { get; set; }
        public string MeasureUnitId { get; set; }
        public int BillingType { get; set; }
        public int RecurrenceType { get; set; }
        public int MeasurementById { get; set; }
        public DateTime DueDateBase { get; set; }
        public DateTime BirthdayDate { get; set; }
        public int InstallmentsTotal { get; set; }
        public decimal QuantityBalance { get; set; }
        public decimal LineTotalBalance { get; set; }
        public string PrjCode { get; set; }
        public string WhsCode { get; set; }
        public int BaseEntry { get; set; }

        /// <summary>
        /// Only the delivery column name is defined here. Every other column FillByRow reads comes
        /// from ContractLineAbstract.FieldsName or Line.FieldsName, so the row must carry columns
        /// from all of these.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string DeliveryDocEntry = "DeliveryDocEntry";
        }

        /// <summary>
        /// Display label paired with the column of the same name in FieldsName.
        /// </summary>
        public struct Description
        {
            public static readonly string DeliveryDocEntry = "Nº Entrega";
        }

        /// <summary>
        /// A DBNull cell in most numeric columns becomes 0 or decimal.Zero, and MeasureUnitId
        /// becomes string.Empty. So a row with no delivery yields DeliveryDocEntry 0 rather than
        /// failing. For example, a DBNull Quantity with PriceUnit 12.5 gives Quantity 0 and
        /// PriceUnit 12.5.
        /// </summary>
        public void FillByRow(DataRow row)
        {
            DeliveryDocEntry = !DBNull.Value.Equals(row[FieldsName.DeliveryDocEntry]) ? row[FieldsName.DeliveryDocEntry].To<int> () : 0;
            LineNum = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.LineNum]) ? row[ContractLineAbstract.FieldsName.LineNum].To<int>() : 0;
            ContractId = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.ContractId]) ? row[ContractLineAbstract.FieldsName.ContractId].To<int>() : 0;
            Id = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.Id]) ? row[ContractLineAbstract.FieldsName.Id].To<int> () : 0;
            // Unlike the numeric columns, ItemCode, ItemName, PrjCode and WhsCode are converted
            // with no DBNull check. Whatever To<string> returns for DBNull is what they get.
            ItemCode = row[ContractLineAbstract.FieldsName.ItemCode].To<string>();
            ItemName = row[ContractLineAbstract.FieldsName.ItemName].To<string>();
            Quantity = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.Quantity]) ? row[ContractLineAbstract.FieldsName.Quantity].To<decimal>() : decimal.Zero;
            PriceUnit = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.PriceUnit]) ? row[ContractLineAbstract.FieldsName.PriceUnit].To<decimal> () : decimal.Zero;
            LineTotal = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.LineTotal]) ? row[ContractLineAbstract.FieldsName.LineTotal].To<decimal> () : decimal.Zero;
            MeasureUnitId = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.MeasureUnitId]) ? row[ContractLineAbstract.FieldsName.MeasureUnitId].To<string> () : string.Empty;
            BillingType = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.BillingType]) ? row[ContractLineAbstract.FieldsName.BillingType].To<int>() : 0;
            RecurrenceType = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.RecurrenceType]) ? row[ContractLineAbstract.FieldsName.RecurrenceType].To<int>() : 0;
            MeasurementById = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.MeasurementById]) ? row[ContractLineAbstract.FieldsName.MeasurementById].To<int>() : 0;
            InstallmentsTotal = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.InstallmentsTotal]) ? row[ContractLineAbstract.FieldsName.InstallmentsTotal].To<int>() : 0;
            QuantityBalance = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.QuantityBalance]) ? row[ContractLineAbstract.FieldsName.QuantityBalance].To<decimal>() : decimal.Zero;
            LineTotalBalance = !DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.LineTotalBalance]) ? row[ContractLineAbstract.FieldsName.LineTotalBalance].To<decimal>() : decimal.Zero;
            PrjCode = row[ContractLineAbstract.FieldsName.PrjCode].To<string> ();
            WhsCode = row[ContractLineAbstract.FieldsName.WhsCode].To<string> ();

            // The two dates are assigned only when present. A DBNull date leaves the property as
            // it was before the call (DateTime.MinValue on a new object), rather than resetting
            // it.
            if (!DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.DueDateBase])) DueDateBase = row[ContractLineAbstract.FieldsName.DueDateBase].To<DateTime>();
            if (!DBNull.Value.Equals(row[ContractLineAbstract.FieldsName.BirthdayDate])) BirthdayDate = row[ContractLineAbstract.FieldsName.BirthdayDate].To<DateTime>();

            // BaseEntry takes its column name from Line.FieldsName, not from
            // ContractLineAbstract.FieldsName, so the row must also contain that document-line
            // column.
            BaseEntry = !DBNull.Value.Equals(row[Line.FieldsName.BaseEntry]) ? row[Line.FieldsName.BaseEntry].To<int> () : 0;
        }

        /// <summary>
        /// Builds a replacement from a contract line that has no delivery. DeliveryDocEntry,
        /// LineNum and BaseEntry are forced to 0, and every other value is copied field by field
        /// from the contract line.
        /// </summary>
        public void FillByContractLine(ContractLine contractLine)
        {
            DeliveryDocEntry = 0;
            LineNum = 0;
            BaseEntry = 0;
            ContractId = contractLine.ContractId;
            Id = contractLine.Id;
            ItemCode = contractLine.ItemCode;
            ItemName = contractLine.ItemName;
            Quantity = contractLine.Quantity;
            PriceUnit = contractLine.PriceUnit;
            LineTotal = contractLine.LineTotal;
            MeasureUnitId = contractLine.MeasureUnitId;
            BillingType = contractLine.BillingType;
            RecurrenceType = contractLine.RecurrenceType;
            MeasurementById = contractLine.MeasurementById;
            InstallmentsTotal = contractLine.InstallmentsTotal;
            QuantityBalance = contractLine.QuantityBalance;
            LineTotalBalance = contractLine.LineTotalBalance;
            PrjCode = contractLine.PrjCode;
            WhsCode = contractLine.WhsCode;
            DueDateBase = contractLine.DueDateBase;
            // BirthdayDate is nullable on the contract line. A value is taken as is, and a null is
            // passed through To<DateTime>().
            BirthdayDate = contractLine.BirthdayDate ?? contractLine.BirthdayDate.To<DateTime>();
        }
    }
}
