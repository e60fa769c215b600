/*
 * Table adapter for item serial number rows that also builds a lookup from internal serial number
 * to a localized stock status label. GetStatus loads rows through GetSerialNumbers, which queries
 * through a fresh adapter from DBContractOne.CreateObject with a filter of Status equal to 0.
 * GetStatus then turns each row's Status into a label through GetDescription.
 */
using System.Collections.Generic;
using System.Data;
using ContractOne.Common.Localizations;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Sbo.SerialNumbers
{
    public class SerialNumbersForItems : Obberel.DI.TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OSRI";
        }

        public struct FieldsName
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string IntrSerial = "IntrSerial";
            public static readonly string Status = "Status";
            public static readonly string SuppSerial = "SuppSerial";
        }

        public struct FieldsDescription
        {
            public static readonly string ItemCode = "Código";
            public static readonly string IntrSerial = "Nº de série".i18n();
            public static readonly string Status = "Status no estoque".i18n();
            public static readonly string SuppSerial = "Nº de série do fabricante";
        }

        /// <summary>
        /// Create is overridden with an empty body, so calling it on this adapter does nothing.
        /// </summary>
        public override void Create() { }

        readonly TableAdapterField m_ItemCode = new(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        readonly TableAdapterField m_IntrSerial = new(FieldsName.IntrSerial, FieldsDescription.IntrSerial, 36);
        readonly TableAdapterField m_Status = new(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        readonly TableAdapterField m_SuppSerial = new(FieldsName.SuppSerial, FieldsDescription.SuppSerial, DbType.Int32);
        public SerialNumbersForItems() : base(Definition.TableName) { }

        public string ItemCode
        {
            get => m_ItemCode.GetString();
            set => m_ItemCode.Value = value;
        }

        public string IntrSerial
        {
            get => m_IntrSerial.GetString();
            set => m_IntrSerial.Value = value;
        }

        public int Status
        {
            get => m_Status.GetInt32();
            set => m_Status.Value = value;
        }

        public string SuppSerial
        {
            get => m_SuppSerial.GetString();
            set => m_SuppSerial.Value = value;
        }

        public Dictionary<object, string> GetStatus()
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            Dictionary<object, string> serialNumbersForItemStatus = new();

            var serialNumbers = this.GetSerialNumbers();

            foreach (SerialNumbersForItems serialNumber in serialNumbers)
            {
                // Dictionary.Add throws ArgumentException if two returned rows share an
                // IntrSerial, so serial numbers must be unique within the result.
                serialNumbersForItemStatus.Add(serialNumber.IntrSerial, this.GetDescription(serialNumber.Status));
            }

            return serialNumbersForItemStatus;
        }
        
        /// <summary>
        /// Queries through a new adapter instance rather than this one, so the current object's
        /// field values play no part in the filter.
        /// </summary>
        List<SerialNumbersForItems> GetSerialNumbers()
        {
            SerialNumbersForItems serialNumbersForItems = DBContractOne.CreateObject<SerialNumbersForItems>();
            TableQuery query = new(serialNumbersForItems);

            // Only rows whose Status equals 0 are requested.
            query.Where.Add(new(serialNumbersForItems.Collumns[FieldsName.Status], Obberel.DI.eCondition.Equals, 0));

            var dialect = SqlDialectFactory.Generator.GetSelectStatment(query);
            return serialNumbersForItems.FillCollection<SerialNumbersForItems>(query);
        }

        string GetDescription(int status)
        {
            // A status of 0 is changed to 2 before the switch, so 0 gets the same label as 2. A
            // status of 1 gets its own label, and any other value falls to the default arm.
            if (status == 0)
                status = 2;

            return status switch
            {
                0 => "Não Definido".i18n(),
                1 => "Alocado".i18n(),
                2 => "Disponível".i18n(),
                _ => "Não Definido".i18n()
            };
        }
    }
}
