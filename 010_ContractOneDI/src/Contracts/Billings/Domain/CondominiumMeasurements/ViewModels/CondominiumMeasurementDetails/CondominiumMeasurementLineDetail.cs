/*
 * Holds one line of a condominium measurement as typed properties over TableAdapterField objects,
 * following the same pattern as the header record: each field carries a column name from
 * FieldsName and a label from FieldsDescription, getters read through typed getters and setters
 * write Value. The two decimal fields pass extra numeric arguments to their constructor, and an
 * enum property gives a typed view over the index type id.
 */
using ContractOne.Common.Localizations;
using System.Data;
using TableAdapter = Obberel.DI.TableAdapter;
using TableAdapterField = Obberel.DI.TableAdapterField;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels.CondominiumMeasurementDetails
{
    public class CondominiumMeasurementLineDetail : TableAdapter
    {
        /// <summary>
        /// Empty override, so no additional setup runs for this adapter when Create is called.
        /// </summary>
        public override void Create()
        {

        }
        /// <summary>
        /// The field is created per instance by its initializer, reading the static name and label
        /// strings; the property below is the only public way to reach it.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementLineId = new TableAdapterField(FieldsName.CondominiumMeasurementLineId, FieldsDescription.CondominiumMeasurementLineId, DbType.Int32);
        public int CondominiumMeasurementLineId
        {
            get { return m_CondominiumMeasurementLineId.GetInt32(); }
            set { m_CondominiumMeasurementLineId.Value = value; }
        }

        private readonly TableAdapterField m_DocLineId = new TableAdapterField(FieldsName.DocLineId, FieldsDescription.DocLineId, DbType.Int32);
        public int DocLineId
        {
            get { return m_DocLineId.GetInt32(); }
            set { m_DocLineId.Value = value; }
        }

        private readonly TableAdapterField m_MeasurementDocLineId = new TableAdapterField(FieldsName.MeasurementDocLineId, FieldsDescription.MeasurementDocLineId, DbType.Int32);
        public int MeasurementDocLineId
        {
            get { return m_MeasurementDocLineId.GetInt32(); }
            set { m_MeasurementDocLineId.Value = value; }
        }

        /// <summary>
        /// ItemCode and ItemName use the overload with an integer (50 and 200) in place of a DbType
        /// and are read back through GetString.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }

        /// <summary>
        /// PriceUnit and MeasurementValue both pass DbType.Decimal followed by 18 and 6, which the
        /// header's DocTotal field does not supply.
        /// </summary>
        private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal, 18, 6);
        public decimal PriceUnit
        {
            get { return m_PriceUnit.GetDecimal(); }
            set { m_PriceUnit.Value = value; }
        }

        private readonly TableAdapterField m_MeasurementValue = new TableAdapterField(FieldsName.MeasurementValue, FieldsDescription.MeasurementValue, DbType.Decimal, 18, 6);
        public decimal MeasurementValue
        {
            get { return m_MeasurementValue.GetDecimal(); }
            set { m_MeasurementValue.Value = value; }
        }

        private readonly TableAdapterField m_CondominiumIndexTypeId = new TableAdapterField(FieldsName.CondominiumIndexTypeId, FieldsDescription.CondominiumIndexTypeId, DbType.Int32);
        public int CondominiumIndexTypeId
        {
            get { return m_CondominiumIndexTypeId.GetInt32(); }
            set { m_CondominiumIndexTypeId.Value = value; }
        }

        /// <summary>
        /// Reads cast CondominiumIndexTypeId to the enum and writes cast back, so no separate state
        /// exists; an integer with no matching enum member still casts without error.
        /// </summary>
        public CondominiumIndexTypeEnum CondominiumIndexTypeEnum
        {
            get { return (CondominiumIndexTypeEnum)CondominiumIndexTypeId; }
            set { CondominiumIndexTypeId = (int)value; }
        }

        /// <summary>
        /// Literal names identical to the property names; keep them in step by hand when renaming.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string CondominiumMeasurementLineId = "CondominiumMeasurementLineId";
            public static readonly string DocLineId = "DocLineId";
            public static readonly string MeasurementDocLineId = "MeasurementDocLineId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string MeasurementValue = "MeasurementValue";
            public static readonly string CondominiumIndexTypeId = "CondominiumIndexTypeId";
        }

        /// <summary>
        /// Each label is the result of i18n on a literal, evaluated once when the struct's static
        /// fields initialise and then shared.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string CondominiumMeasurementLineId = "Linha Med. de Cond.".i18n();
            public static readonly string DocLineId = "Linha de Origem".i18n();
            public static readonly string MeasurementDocLineId = "Linha Medição".i18n();
            public static readonly string ItemCode = "Código Item".i18n();
            public static readonly string ItemName = "Nome Item".i18n();
            public static readonly string PriceUnit = "Preço Unitário".i18n();
            public static readonly string MeasurementValue = "Valor da Medição".i18n();
            public static readonly string CondominiumIndexTypeId = "Índice de Cál. do Condomínio".i18n();
        }
    }
}
