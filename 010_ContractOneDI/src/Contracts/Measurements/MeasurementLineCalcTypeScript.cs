/*
 * Maps one row of the measurement line calculation type script table onto typed properties, using
 * the same field-plus-property pattern as the other tables. A row ties a MeasurementLineId to a
 * CalculationTypeId and carries a Description, two long text columns (Query and QueryFinal) and
 * two decimals (DocTotal and BaseValue). Each property reads its TableAdapterField with a typed
 * getter and writes through Value.
 */
using System;
using System.Data;
using System.Text;
using ContractOne.Common.Localizations;
using Obberel.DI;
using ContractOne.Common;

namespace ContractOne.DI.Contracts.Measurements
{
    public class MeasurementLineCalcTypeScript : TableAdapter
    {
        private readonly TableAdapterField m_Id =
            new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_MeasurementLineId =
            new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
        private readonly TableAdapterField m_CalculationTypeId =
            new TableAdapterField(FieldsName.CalculationTypeId, FieldsDescription.CalculationTypeId, DbType.Int32);
        private readonly TableAdapterField m_Description =
            new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        /// <summary>
        /// Query and QueryFinal take 4000 as the third argument, far above the 200 of Description.
        /// The class never reads or runs either text; it only stores it.
        /// </summary>
        private readonly TableAdapterField m_Query =
            new TableAdapterField(FieldsName.Query, FieldsDescription.Query, 4000);
        private readonly TableAdapterField m_QueryFinal =
            new TableAdapterField(FieldsName.QueryFinal, FieldsDescription.QueryFinal, 4000);
        /// <summary>
        /// DocTotal and BaseValue pass nothing after DbType.Decimal, unlike the Quantity column of
        /// MeasurementLineExpense, which passes 18 and 2.
        /// </summary>
        private readonly TableAdapterField m_DocTotal =
            new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
        private readonly TableAdapterField m_BaseValue =
            new TableAdapterField(FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineCalcTypeScript");
        }
  
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementLineId = "MeasurementLineId";
            public static readonly string CalculationTypeId = "CalculationTypeId";
            public static readonly string Description = "Description";
            public static readonly string Query = "Query";
            public static readonly string QueryFinal = "QueryFinal";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string BaseValue = "BaseValue";
        }

        /// <summary>
        /// These labels are resolved once at static initialization and stay fixed afterwards.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string MeasurementLineId = LanguageExtension.i18n("Linha da Medição");
            public static readonly string CalculationTypeId = LanguageExtension.i18n("Tipo de Cálculo");
            public static readonly string Description = LanguageExtension.i18n("Nome");
            public static readonly string Query = LanguageExtension.i18n("Consulta");
            public static readonly string QueryFinal = LanguageExtension.i18n("Consulta Final");
            public static readonly string DocTotal = LanguageExtension.i18n("Total");
            public static readonly string BaseValue = LanguageExtension.i18n("Valor Base");
        }

        /// <summary>
        /// Field initializers run before this base call, and the table name comes from
        /// DefaultTableName applied to the class name string.
        /// </summary>
        public MeasurementLineCalcTypeScript() : base(Definition.TableName, false)
        {

        }

        /// <summary>
        /// CopyBy fills the fresh instance built by this(), so the copy and its source never share
        /// TableAdapterField objects.
        /// </summary>
        public MeasurementLineCalcTypeScript(MeasurementLineCalcTypeScript measurementLineCalcTypeScript) : this()
        {                       
            this.CopyBy(measurementLineCalcTypeScript);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public int MeasurementLineId
        {
            get { return m_MeasurementLineId.GetInt32(); }
            set { m_MeasurementLineId.Value = value; }
        }
        public int CalculationTypeId
        {
            get { return m_CalculationTypeId.GetInt32(); }
            set { m_CalculationTypeId.Value = value; }
        }
        public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }
        public string Query
        {
            get { return m_Query.GetString(); }
            set { m_Query.Value = value; }
        }
        public string QueryFinal
        {
            get { return m_QueryFinal.GetString(); }
            set { m_QueryFinal.Value = value; }
        }
        /// <summary>
        /// Both decimals return whatever GetDecimal yields, and nothing here ties DocTotal to
        /// BaseValue.
        /// </summary>
        public decimal DocTotal
        {
            get { return m_DocTotal.GetDecimal(); }
            set { m_DocTotal.Value = value; }
        }
        public decimal BaseValue
        {
            get { return m_BaseValue.GetDecimal(); }
            set { m_BaseValue.Value = value; }
        }
    }
}
