/*
 * Represents one line of a measurement import, tied to its header by MeasurementImportId. It
 * carries the partner (code, name, Cnpj), the contract and contract line, the item, the imported
 * quantity and value, the line's quantity and value balances, and the measurement id. Status holds
 * the import state as an integer, which StatusEnum presents as MeasurementImportStatusEnum. The
 * IsStatus predicates read that state, and the two setters move a line to Imported or Error.
 * Validate requires the partner code and the item code. CardCodeSource records, through its enum,
 * which source supplied the partner code.
 */
using System;
using System.Data;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.MeasurementImports
{
    public class MeasurementImportLine : TableAdapter
    {
        public MeasurementImportLine() : base(Definition.TableName) { }

        /// <summary>
        /// Builds a copy of another line through CopyBy.
        /// </summary>
        public MeasurementImportLine(MeasurementImportLine measurementImportLine)
        {
            CopyBy(measurementImportLine);
        }

        #region Methods
        /// <summary>
        /// Each predicate compares the enum view of Status. A stored integer with no matching enum
        /// member makes all four predicates return false.
        /// </summary>
        public bool IsStatusNone() => MeasurementImportStatusEnum.None.Equals(StatusEnum);
        public bool IsStatusWaintingImportation() => MeasurementImportStatusEnum.WaintingImportation.Equals(StatusEnum);
        public bool IsStatusImported() => MeasurementImportStatusEnum.Imported.Equals(StatusEnum);
        public bool IsStatusError() => MeasurementImportStatusEnum.Error.Equals(StatusEnum);

        /// <summary>
        /// Sets the value through StatusEnum, which writes (int)Imported into the Status field, so
        /// Status and StatusEnum stay in step.
        /// </summary>
        public void SetStatusImported() => StatusEnum = MeasurementImportStatusEnum.Imported;
        public void SetStatusError() => StatusEnum = MeasurementImportStatusEnum.Error;

        /// <summary>
        /// Throws a plain Exception at the first empty value. CardCode is checked before ItemCode,
        /// so a line missing both reports only the partner code. The contract, quantity and value
        /// are not checked here.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(CardCode)) throw new Exception("Código do parceiro não informado");
            if (string.IsNullOrEmpty(ItemCode)) throw new Exception("Código do item não informado");
        }
        #endregion

        #region Fields
        /// <summary>
        /// Id passes the same extra arguments (11, 0, true, true) as the Id of MeasurementImport.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// Holds the Id of the owning MeasurementImport header.
        /// </summary>
        private readonly TableAdapterField m_MeasurementImportId = new TableAdapterField(FieldsName.MeasurementImportId, FieldsDescription.MeasurementImportId, DbType.Int32);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        /// <summary>
        /// Text column of length 15, the first value checked by Validate.
        /// </summary>
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_Cnpj = new TableAdapterField(FieldsName.Cnpj, FieldsDescription.Cnpj, 20);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        /// <summary>
        /// The balance and amount columns are declared as decimals without the extra numeric
        /// arguments that MeasurementCalculation passes for its value.
        /// </summary>
        private readonly TableAdapterField m_QuantityBalance = new TableAdapterField(FieldsName.QuantityBalance, FieldsDescription.QuantityBalance, DbType.Decimal);
        private readonly TableAdapterField m_LineTotalBalance = new TableAdapterField(FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance, DbType.Decimal);
        /// <summary>
        /// Length 40 here, while MeasurementCalculation declares its ItemCode with 200.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        private readonly TableAdapterField m_Value = new TableAdapterField(FieldsName.Value, FieldsDescription.Value, DbType.Decimal);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        /// <summary>
        /// Stored as an integer. CardCodeSourceEnum below presents it as
        /// MeasurementImportCardCodeSourceEnum, whose rows are supplied by
        /// MeasurementImportCardCodeSource.
        /// </summary>
        private readonly TableAdapterField m_CardCodeSource = new TableAdapterField(FieldsName.CardCodeSource, FieldsDescription.CardCodeSource, DbType.Int32);

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public int MeasurementImportId { get { return m_MeasurementImportId.GetInt32(); } set { m_MeasurementImportId.Value = value; } }
        public int Status { get { return m_Status.GetInt32(); } set { m_Status.Value = value; } }
        /// <summary>
        /// The getter casts the stored integer. The setter writes the enum's integer back into
        /// Status, so reading StatusEnum after SetStatusError gives Error.
        /// </summary>
        public MeasurementImportStatusEnum StatusEnum { get { return (MeasurementImportStatusEnum)Status; } set { Status = (Int32)value; } }
        public int ContractId { get { return m_ContractId.GetInt32(); } set { m_ContractId.Value = value; } }
        public string CardCode { get { return m_CardCode.GetString(); } set { m_CardCode.Value = value; } }
        public string CardName { get { return m_CardName.GetString(); } set { m_CardName.Value = value; } }
        public string Cnpj { get { return m_Cnpj.GetString(); } set { m_Cnpj.Value = value; } }
        public int ContractLineId { get { return m_ContractLineId.GetInt32(); } set { m_ContractLineId.Value = value; } }
        public decimal QuantityBalance { get { return m_QuantityBalance.GetDecimal(); } set { m_QuantityBalance.Value = value; } }
        public decimal LineTotalBalance { get { return m_LineTotalBalance.GetDecimal(); } set { m_LineTotalBalance.Value = value; } }
        public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }
        public string ItemName { get { return m_ItemName.GetString(); } set { m_ItemName.Value = value; } }
        public decimal Quantity { get { return m_Quantity.GetDecimal(); } set { m_Quantity.Value = value; } }
        public decimal Value { get { return m_Value.GetDecimal(); } set { m_Value.Value = value; } }
        public int MeasurementId { get { return m_MeasurementId.GetInt32(); } set { m_MeasurementId.Value = value; } }
        public int CardCodeSource { get { return m_CardCodeSource.GetInt32(); } set { m_CardCodeSource.Value = value; } }
        /// <summary>
        /// Uses the same cast pattern as StatusEnum, backed by CardCodeSource.
        /// </summary>
        public MeasurementImportCardCodeSourceEnum CardCodeSourceEnum { get { return (MeasurementImportCardCodeSourceEnum)CardCodeSource; } set { CardCodeSource = (Int32)value; } }
        #endregion Fields

        #region Header
        /// <summary>
        /// The table is named through Prefix.DefaultTableName, like the header table.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementImportLine");
        }

        /// <summary>
        /// Column names, equal to the property names.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementImportId = "MeasurementImportId";
            public static readonly string Status = "Status";
            public static readonly string ContractId = "ContractId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string Cnpj = "Cnpj";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string QuantityBalance = "QuantityBalance";
            public static readonly string LineTotalBalance = "LineTotalBalance";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string Quantity = "Quantity";
            public static readonly string Value = "Value";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string CardCodeSource = "CardCodeSource";
        }

        /// <summary>
        /// Plain labels, not passed through i18n().
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string MeasurementImportId = "Cód. Importação";
            public static readonly string Status = "Status";
            public static readonly string ContractId = "Contrato";
            public static readonly string CardCode = "Parceiro";
            public static readonly string CardName = "Nome do Parceiro";
            public static readonly string Cnpj = "Cnpj";
            public static readonly string ContractLineId = "Cód. Linha";
            public static readonly string QuantityBalance = "Saldo (Quantidade)";
            public static readonly string LineTotalBalance = "Saldo ($)";
            public static readonly string ItemCode = "Nº do Item";
            public static readonly string ItemName = "Descrição";
            public static readonly string Quantity = "Quantidade";
            public static readonly string Value = "Valor";
            public static readonly string MeasurementId = "Medição";
            public static readonly string CardCodeSource = "Origem do Cód. Parceiro";
        }
        #endregion Header
    }
}
