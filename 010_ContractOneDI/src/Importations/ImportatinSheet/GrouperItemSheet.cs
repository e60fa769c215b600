/*
 * Maps one row of an import table for grouper items. Each row is linked to an import document and
 * holds an item code and name, a measure unit, a birthday date and a usage id. Each property reads
 * its private TableAdapterField through a typed getter and writes by assigning Value. The
 * parameterless constructor only passes the table name from Definition to the base, so there is no
 * setup beyond the field initializers.
 */
namespace ContractOne.DI.Importations.ImportatinSheet
{
    using Common;
    using Obberel.DI;
    using System;
    using System.Data;
    using Common.Localizations;

    public class GrouperItemSheet : TableAdapter
    {
        /// <summary>
        /// Id is the only field here flagged as primary key and auto-number.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, isPrimaryKey: true, isAutoNumber: true);
        private TableAdapterField m_DocumentImportId = new TableAdapterField(FieldsName.DocumentImportID, FieldsDescription.DocumentImportID, DbType.Int32);
        private TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        private TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        /// <summary>
        /// MeasureUnitId is stored as text through the overload that takes a number in place of a
        /// DbType. It is therefore read with GetString rather than as an integer, despite its name.
        /// </summary>
        private TableAdapterField m_MeasureUnitId = new TableAdapterField(FieldsName.MeasureUnitId, FieldsDescription.MeasureUnitId, 20);
        /// <summary>
        /// This field uses DbType.Date, unlike the DateTime columns of EquipmentSheet, yet the
        /// property still returns a DateTime through GetDateTime.
        /// </summary>
        private TableAdapterField m_BirthdayDate = new TableAdapterField(FieldsName.BirthdayDate, FieldsDescription.BirthdayDate, DbType.Date);
        private TableAdapterField m_UsageId = new TableAdapterField(FieldsName.UsageId, FieldsDescription.UsageId, DbType.Int32);

        public GrouperItemSheet() : base(Definition.TableName, false) { }

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public int DocumentImportId { get { return m_DocumentImportId.GetInt32(); } set { m_DocumentImportId.Value = value; } }
        public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }
        public string ItemName { get { return m_ItemName.GetString(); } set { m_ItemName.Value = value; } }
        public string MeasureUnitId { get { return m_MeasureUnitId.GetString(); } set { m_MeasureUnitId.Value = value; } }
        public DateTime BirthdayDate { get { return m_BirthdayDate.GetDateTime(); } set { m_BirthdayDate.Value = value; } }
        public int UsageId { get { return m_UsageId.GetInt32(); } set { m_UsageId.Value = value; } }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("GrouperItemSheet");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DocumentImportID = "DocumentImportID";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string MeasureUnitId = "MeasureUnitId";
            public static readonly string BirthdayDate = "BirthdayDate";
            public static readonly string UsageId = "UsageId";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Id and DocumentImportID keep literal labels. The remaining labels go through i18n
            /// once, when the struct's statics are first used.
            /// </summary>
            public static readonly string Id = "Id";
            public static readonly string DocumentImportID = "Nº Doc import";
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string MeasureUnitId = "Unidade".i18n();
            public static readonly string BirthdayDate = "Aniversário da linha".i18n();
            public static readonly string UsageId = "Utilização Padrão".i18n();
        }
    }
}
