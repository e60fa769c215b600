/*
 * Reads two decimal values, ValueToConsiderLowOfDecimalBalance and
 * ValueToConsiderLowOfDecimalQuantity, from the Setting table. The field names are borrowed from
 * Setting.FieldsName, and the fields have no captions. GetValueToConsiderLow selects only those
 * two columns from the Setting row with the highest Id and fills them into a new
 * ValueToConsiderLow.
 */
using ContractOne.DI.Factory;

using Obberel.DI;

using System.Data;
using System.Linq;

namespace ContractOne.DI.Settings.ValuesToConsiderLow
{
    public class ValueToConsiderLow : TableAdapter
    {
        /// <summary>
        /// Empty override with no base call, so the base Create logic is skipped for this type.
        /// </summary>
        public override void Create()
        {
        }

        private readonly TableAdapterField m_ValueToConsiderLowOfDecimalBalance = new TableAdapterField(FieldsName.ValueToConsiderLowOfDecimalBalance, null, DbType.Decimal);
        private readonly TableAdapterField m_ValueToConsiderLowOfDecimalQuantity = new TableAdapterField(FieldsName.ValueToConsiderLowOfDecimalQuantity, null, DbType.Decimal);

        public struct FieldsName
        {
            public static readonly string ValueToConsiderLowOfDecimalBalance = Setting.FieldsName.ValueToConsiderLowOfDecimalBalance;
            public static readonly string ValueToConsiderLowOfDecimalQuantity = Setting.FieldsName.ValueToConsiderLowOfDecimalQuantity;
        }

        public decimal ValueToConsiderLowOfDecimalBalance
        {
            get { return m_ValueToConsiderLowOfDecimalBalance.GetDecimal(); }
            set { m_ValueToConsiderLowOfDecimalBalance.Value = value; }
        }

        public decimal ValueToConsiderLowOfDecimalQuantity
        {
            get { return m_ValueToConsiderLowOfDecimalQuantity.GetDecimal(); }
            set { m_ValueToConsiderLowOfDecimalQuantity.Value = value; }
        }

        public static ValueToConsiderLow GetValueToConsiderLow()
        {
            var Instance = DBContractOne.CreateObject<ValueToConsiderLow>();

            var ValueToConsiderLowSetting = DBContractOne.CreateObject<Setting>();

            var query = new TableQuery(ValueToConsiderLowSetting, false);

            query.Top = 1;
            query.Fields.Add(ValueToConsiderLowSetting.Collumns[Setting.FieldsName.ValueToConsiderLowOfDecimalBalance]);
            query.Fields.Add(ValueToConsiderLowSetting.Collumns[Setting.FieldsName.ValueToConsiderLowOfDecimalQuantity]);
            // Top 1 with Id descending picks the row with the highest Id; with rows 3 and 7, row 7
            // is read.
            query.OrderBy.Add(new OrderBy(new QueryParam(ValueToConsiderLowSetting.Collumns[Setting.FieldsName.Id]), eOrder.Desc));

            // FirstOrDefault returns null when the Setting table has no rows.
            return Instance.FillCollection<ValueToConsiderLow>(query, null).FirstOrDefault();
        }
    }
}
