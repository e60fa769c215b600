/*
 * Maps one row of an import table holding equipment data for a document import: contract link,
 * item, monetary values, dates, status and external references. Each of the twenty data properties
 * reads its private TableAdapterField through a typed getter and writes by assigning Value, so the
 * fields are the only storage. StatusEnum has no field of its own. It is a cast view over Status,
 * and the constructor uses it to give every new sheet the None status. Column names come from
 * FieldsName, labels from FieldsDescription and the table name from Definition.
 */
namespace ContractOne.DI.Importations.ImportatinSheet
{
    using Contracts.Equipments;
    using Obberel.DI;
    using Common;
    using System;
    using System.Data;
    using Common.Localizations;

    public class EquipmentSheet : TableAdapter
    {
        /// <summary>
        /// Field initializers run before the base constructor, so these objects exist by the time
        /// the constructor body sets the status. Id is the only field flagged as primary key and
        /// auto-number. ContractId passes the same 11, 0 pair but without those flags.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, isPrimaryKey: true, isAutoNumber: true);
        private TableAdapterField m_DocumentImportId = new TableAdapterField(FieldsName.DocumentImportID, FieldsDescription.DocumentImportID, DbType.Int32);
        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32, 11, 0);
        /// <summary>
        /// Here the column text differs from the FieldsName member names. FieldsName.ItemCode holds
        /// "Item" and FieldsName.ItemName holds "ItemDescription", so the stored columns match the
        /// property names Item and ItemDescription rather than the member names.
        /// </summary>
        private TableAdapterField m_Item = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.Item, 50);
        private TableAdapterField m_ItemDescription = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemDescription, 200);
        private TableAdapterField m_BusinessLine = new TableAdapterField(FieldsName.BusinessLine, FieldsDescription.BusinessLine, 50);
        /// <summary>
        /// The three value fields share one Decimal definition with 18 and 6 as the trailing
        /// arguments. Changing one of them without the others would make these columns disagree.
        /// </summary>
        private TableAdapterField m_InitialValue = new TableAdapterField(FieldsName.InitialValue, FieldsDescription.InitialValue, DbType.Decimal, 18, 6);
        private TableAdapterField m_CurrentValue = new TableAdapterField(FieldsName.CurrentValue, FieldsDescription.CurrentValue, DbType.Decimal, 18, 6);
        private TableAdapterField m_InvoicedValue = new TableAdapterField(FieldsName.InvoicedValue, FieldsDescription.InvoicedValue, DbType.Decimal, 18, 6);
        /// <summary>
        /// Text fields use the overload that takes a number in place of a DbType. The number
        /// differs per column, for example 200 for Model and 40 for SerialNumber.
        /// </summary>
        private TableAdapterField m_Model = new TableAdapterField(FieldsName.Model, FieldsDescription.Model, 200);
        private TableAdapterField m_SLA = new TableAdapterField(FieldsName.SLA, FieldsDescription.SLA, 100);
        private TableAdapterField m_SerialNumber = new TableAdapterField(FieldsName.SerialNumber, FieldsDescription.SerialNumber, 40);
        private TableAdapterField m_MachineLocation = new TableAdapterField(FieldsName.MachineLocation, FieldsDescription.MachineLocation, 200);
        private TableAdapterField m_Base = new TableAdapterField(FieldsName.Base, FieldsDescription.Base, 40);
        /// <summary>
        /// The three date fields use DbType.DateTime, while GrouperItemSheet uses DbType.Date for
        /// its BirthdayDate.
        /// </summary>
        private TableAdapterField m_StartDate = new TableAdapterField(FieldsName.StartDate, FieldsDescription.StartDate, DbType.DateTime);
        private TableAdapterField m_EndDate = new TableAdapterField(FieldsName.EndDate, FieldsDescription.EndDate, DbType.DateTime);
        private TableAdapterField m_BillingStartDate = new TableAdapterField(FieldsName.BillingStartDate, FieldsDescription.BillingStartDate, DbType.DateTime);
        private TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        private TableAdapterField m_ServiceCallNumber = new TableAdapterField(FieldsName.ServiceCallNumber, FieldsDescription.ServiceCallNumber, 40);
        private TableAdapterField m_SalesforceId = new TableAdapterField(FieldsName.SalesforceId, FieldsDescription.SalesforceId, 40);

        /// <summary>
        /// The body runs after the field initializers and the base constructor, so setting
        /// StatusEnum here writes straight into m_Status.
        /// </summary>
        public EquipmentSheet() : base(Definition.TableName, false)
        {
            // Assigning StatusEnum casts None to int and stores it through the Status setter. On a
            // new sheet, Status therefore reads back as (int)StatusEnum.None before anything else
            // sets it.
            StatusEnum = StatusEnum.None;
        }

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public int DocumentImportId { get { return m_DocumentImportId.GetInt32(); } set { m_DocumentImportId.Value = value; } }
        public int ContractId { get { return m_ContractId.GetInt32(); } set { m_ContractId.Value = value; } }
        public string Item { get { return m_Item.GetString(); } set { m_Item.Value = value; } }
        public string ItemDescription { get { return m_ItemDescription.GetString(); } set { m_ItemDescription.Value = value; } }
        public string BusinessLine { get { return m_BusinessLine.GetString(); } set { m_BusinessLine.Value = value; } }
        public decimal InitialValue { get { return m_InitialValue.GetDecimal(); } set { m_InitialValue.Value = value; } }
        public decimal CurrentValue { get { return m_CurrentValue.GetDecimal(); } set { m_CurrentValue.Value = value; } }
        public decimal InvoicedValue { get { return m_InvoicedValue.GetDecimal(); } set { m_InvoicedValue.Value = value; } }
        public string Model { get { return m_Model.GetString(); } set { m_Model.Value = value; } }
        public string SLA { get { return m_SLA.GetString(); } set { m_SLA.Value = value; } }
        public string SerialNumber { get { return m_SerialNumber.GetString(); } set { m_SerialNumber.Value = value; } }
        public string MachineLocation { get { return m_MachineLocation.GetString(); } set { m_MachineLocation.Value = value; } }
        public string Base { get { return m_Base.GetString(); } set { m_Base.Value = value; } }
        public DateTime StartDate { get { return m_StartDate.GetDateTime(); } set { m_StartDate.Value = value; } }
        public DateTime EndDate { get { return m_EndDate.GetDateTime(); } set { m_EndDate.Value = value; } }
        public DateTime BillingStartDate { get { return m_BillingStartDate.GetDateTime(); } set { m_BillingStartDate.Value = value; } }
        public int Status { get { return m_Status.GetInt32(); } set { m_Status.Value = value; } }
        /// <summary>
        /// Casts in both directions without checking, as C# enum casts do. A Status of 99 reads
        /// back as (StatusEnum)99 even if no member has that value. Setting StatusEnum updates
        /// m_Status through the Status setter.
        /// </summary>
        public StatusEnum StatusEnum { get { return (StatusEnum)Status; } set { Status = (int)value; } }
        public string ServiceCallNumber { get { return m_ServiceCallNumber.GetString(); } set { m_ServiceCallNumber.Value = value; } }
        public string SalesforceId { get { return m_SalesforceId.GetString(); } set { m_SalesforceId.Value = value; } }

        public struct Definition
        {
            /// <summary>
            /// Evaluated once per process, when Definition's statics are first used, and shared by
            /// all instances.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("EquipmentSheet");
        }

        /// <summary>
        /// The string values, not the member names, are the column names. The field initializers
        /// above read them each time a sheet is created.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DocumentImportID = "DocumentImportID";
            public static readonly string ContractId = "ContractId";
            public static readonly string ItemCode = "Item";
            public static readonly string ItemName = "ItemDescription";
            public static readonly string BusinessLine = "BusinessLine";
            public static readonly string InitialValue = "InitialValue";
            public static readonly string CurrentValue = "CurrentValue";
            public static readonly string InvoicedValue = "InvoicedValue";
            public static readonly string Model = "Model";
            public static readonly string SLA = "SLA";
            public static readonly string SerialNumber = "SerialNumber";
            public static readonly string MachineLocation = "MachineLocation";
            public static readonly string Base = "Base";
            public static readonly string StartDate = "StartDate";
            public static readonly string EndDate = "EndDate";
            public static readonly string BillingStartDate = "BillingStartDate";
            public static readonly string Status = "Status";
            public static readonly string ServiceCallNumber = "ServiceCallNumber";
            public static readonly string SalesforceId = "SalesforceId";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Each label is passed through i18n once, when FieldsDescription's statics are first
            /// used, and the result is kept for the life of the process.
            /// </summary>
            public static readonly string Id = "Nº do Equipamento".i18n();
            /// <summary>
            /// This is the one description in this struct not passed through i18n.
            /// </summary>
            public static readonly string DocumentImportID = "Nº Doc import";
            public static readonly string ContractId = "ContractId".i18n();
            public static readonly string Item = "Nº do Item".i18n();
            public static readonly string ItemDescription = "Descrição".i18n();
            public static readonly string BusinessLine = "Linha de Negócio".i18n();
            public static readonly string InitialValue = "Valor Inicial".i18n();
            public static readonly string CurrentValue = "Valor Atual".i18n();
            public static readonly string InvoicedValue = "Valor Faturado".i18n();
            public static readonly string Model = "Modelo".i18n();
            public static readonly string SLA = "SLA".i18n();
            public static readonly string SerialNumber = "Nº de Série".i18n();
            public static readonly string MachineLocation = "Local da Máquina".i18n();
            public static readonly string Base = "Base".i18n();
            public static readonly string StartDate = "Data de Início".i18n();
            public static readonly string EndDate = "Data de Término".i18n();
            public static readonly string BillingStartDate = "Data de Início de Faturamento".i18n();
            public static readonly string Status = "Status".i18n();
            public static readonly string ServiceCallNumber = "Nº de Chamado de Serviço".i18n();
            public static readonly string SalesforceId = "ID Salesforce".i18n();
        }
    }
}
