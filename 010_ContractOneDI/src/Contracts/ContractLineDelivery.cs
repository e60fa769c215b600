/*
 * Maps one row of the contract line delivery table. Each database column is held in a
 * TableAdapterField that the TableAdapter base works with, and the typed properties read and write
 * those field objects. Column names come from FieldsName and display labels from
 * FieldsDescription, and both feed the field constructors when an instance is built. Definition
 * supplies the table name passed to the base constructor. DocStatus is a plain auto-property with
 * no field object behind it.
 */
using System;
using System.Data;

using Obberel.DI;

using ContractOne.Common;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts
{
    /// <summary>Entrega em linha de contrato.</summary>
    public class ContractLineDelivery : TableAdapter
    {
        /// <summary>
        /// Only the Id field gets the extra arguments 11, 0, true, true; the other fields use the
        /// shorter constructor with just name, description and type.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private TableAdapterField m_Date = new TableAdapterField(FieldsName.Date, FieldsDescription.Date, DbType.DateTime);
        private TableAdapterField m_SalesOrderId = new TableAdapterField(FieldsName.SalesOrderId, FieldsDescription.SalesOrderId, DbType.Int32);

        /// <summary>
        /// Construtor defalt para uso do dotNet.
        /// </summary>
        public ContractLineDelivery()
            : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// Construtor de cópia, copia tudo 
        /// </summary>
        /// <param name="pContractLineDelivery"></param>
        public ContractLineDelivery(ContractLineDelivery pContractLineDelivery)
            : this()
        {
            // Chaining to this() first runs the default setup with the same table name and fresh
            // field objects, and only then does CopyBy fill them from the source instance.
            this.CopyBy<ContractLineDelivery>(pContractLineDelivery);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public DateTime Date
        {
            get { return m_Date.GetDateTime(); }
            set { m_Date.Value = value; }
        }

        public int SalesOrderId
        {
            get { return m_SalesOrderId.GetInt32(); }
            set { m_SalesOrderId.Value = value; }
        }

        /// <summary>
        /// Unlike the properties above, this value lives in the object itself rather than in a
        /// TableAdapterField, so it sits outside the column set this class declares.
        /// </summary>
        public string DocStatus { get; set; }

        /// <summary>Defini o nome da tabela no SQL e seu respectivo nome popular</summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractLineDelivery");
        }

        /// <summary>Define os nomes dos campos da base de dados</summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string Date = "Date";
            public static readonly string SalesOrderId = "SalesOrderId";
        }

        /// <summary>Define a descrição dos campos</summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Each description is computed by i18n once, when the struct's static fields
            /// initialize, and that string is then shared by every instance.
            /// </summary>
            public static readonly string Id = "Código".i18n(); // ContractOne.Common.Localizations.LanguageExtension.i18n
            public static readonly string ContractId = "Nº contrato".i18n(); // ContractOne.Common.Localizations.LanguageExtension.i18n
            public static readonly string Date = "Data".i18n(); // ContractOne.Common.Localizations.LanguageExtension.i18n
            public static readonly string SalesOrderId = "Pedido de venda".i18n(); // ContractOne.Common.Localizations.LanguageExtension.i18n
        }
    }
}
