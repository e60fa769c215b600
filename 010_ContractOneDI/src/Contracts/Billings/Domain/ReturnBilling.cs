/*
 * Maps rows of the ReturnBilling table, each holding a contract, a billing number, a user name, a
 * document entry, the date added and a total. Each column is a TableAdapterField built from
 * FieldsName and FieldsDescription, and the typed properties read and write those fields. Unlike
 * CondominiumMeasurement, it registers no add or update handlers, so no checks run before a write
 * in this class.
 */
namespace ContractOne.DI.Contracts.Billings.Domain
{
    using System;
    using System.Data;

    using Obberel.DI;

    using ContractOne.Common.Localizations;
    using static ContractOne.Domain.Prefix;

    public class ReturnBilling : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ReturnBilling");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string BillingId = "BillingId";
            public static readonly string UserName = "UserName";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string DocTotal = "DocTotal";
        }

        /// <summary>
        /// These labels are Portuguese strings localized with i18n when the struct's statics are
        /// first initialized, so they keep the language that was active at that moment.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string AlternateNumber = "Nº Alternativo".i18n();
            public static readonly string BillingId = "Numero do faturamento";
            public static readonly string UserCode = "Nº Usuario".i18n();
            public static readonly string UserName = "Nome".i18n();
            public static readonly string DocEntry = "Nº da Nota".i18n();
            public static readonly string DateAdd = "Data de Adição".i18n();
            public static readonly string DocTotal = "Total do Faturamento".i18n();
        }

        /// <summary>
        /// Id uses the same longest overload as CondominiumMeasurement's Id, with 11, 0 and two
        /// true flags after its type.
        /// </summary>
        private Obberel.DI.TableAdapterField m_Id = new Obberel.DI.TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private Obberel.DI.TableAdapterField m_ContractId = new Obberel.DI.TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, System.Data.DbType.Int32);
        private Obberel.DI.TableAdapterField m_BillingId = new Obberel.DI.TableAdapterField(FieldsName.BillingId, FieldsDescription.BillingId, System.Data.DbType.Int32);
        private Obberel.DI.TableAdapterField m_UserName = new Obberel.DI.TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 200);
        private Obberel.DI.TableAdapterField m_DocEntry = new Obberel.DI.TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, System.Data.DbType.Int32);
        private Obberel.DI.TableAdapterField m_DateAdd = new Obberel.DI.TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, System.Data.DbType.DateTime);
        private Obberel.DI.TableAdapterField m_DocTotal = new Obberel.DI.TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, System.Data.DbType.Decimal, 18, 6);

        /// <summary>
        /// Passes true as the second base argument, where CondominiumMeasurement passes false, and
        /// attaches no event handlers.
        /// </summary>
        public ReturnBilling() : base(Definition.TableName, true) { }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }
        /// <summary>
        /// AlternateNumber is a plain auto-property with no TableAdapterField behind it, so its
        /// value lives only on the object and is not among the mapped fields.
        /// </summary>
        public string AlternateNumber { get; set; }
        public int BillingId { get => m_BillingId.GetInt32(); set => m_BillingId.Value = value; }
        public DateTime DateAdd { get => m_DateAdd.GetDateTime(); set => m_DateAdd.Value = value; }
        public string UserName { get => m_UserName.GetString(); set => m_UserName.Value = value; }
        public int DocEntry { get => m_DocEntry.GetInt32(); set => m_DocEntry.Value = value; }
        /// <summary>
        /// DocTotal is read as a decimal through GetDecimal, over a Decimal field given 18 and 6.
        /// </summary>
        public decimal DocTotal { get => m_DocTotal.GetDecimal(); set => m_DocTotal.Value = value; }
    }
}
