/*
 * Records each change of a contract's status in its own table: the nested structs hold the table
 * name, column names and translated column captions, the private fields bind those columns to the
 * typed properties, and AddIfChanged writes a history row straight through SQL. The insert reads
 * the contract's current status as the previous value. Callers must therefore run it before the
 * contract's own status is saved. If they run it after, the two values match and no row is
 * written.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;
using System;
using System.Data;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.ContractStatusChanges
{
    public class ContractStatusChange : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractStatusChange");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string PreviousStatusId = "PreviousStatusId";
            public static readonly string NewStatusId = "NewStatusId";
            public static readonly string ChangeDate = "ChangeDate";
            public static readonly string UserName = "UserName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = i18n("Código");
            public static readonly string ContractId = i18n("Código do Contrato");
            public static readonly string PreviousStatusId = i18n("Status Anterior");
            public static readonly string NewStatusId = i18n("Novo Status");
            public static readonly string ChangeDate = i18n("Data da Alteração");
            public static readonly string UserName = i18n("Nome do Usuário");
        }

        /// <summary>
        /// Only the Id column passes the extra arguments 11, 0, true and true; the other columns
        /// use the shorter overloads.
        /// </summary>
        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        readonly TableAdapterField m_PreviousStatusId = new TableAdapterField(FieldsName.PreviousStatusId, FieldsDescription.PreviousStatusId, DbType.Int32);
        readonly TableAdapterField m_NewStatusId = new TableAdapterField(FieldsName.NewStatusId, FieldsDescription.NewStatusId, DbType.Int32);
        readonly TableAdapterField m_ChangeDate = new TableAdapterField(FieldsName.ChangeDate, FieldsDescription.ChangeDate, DbType.DateTime);
        readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 200);

        public ContractStatusChange() :
            base(Definition.TableName, false) { }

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

        public int PreviousStatusId
        {
            get { return m_PreviousStatusId.GetInt32(); }
            set { m_PreviousStatusId.Value = value; }
        }

        public int NewStatusId
        {
            get { return m_NewStatusId.GetInt32(); }
            set { m_NewStatusId.Value = value; }
        }

        public DateTime ChangeDate
        {
            get { return m_ChangeDate.GetDateTime(); }
            set { m_ChangeDate.Value = value; }
        }

        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }

        /// <summary>
        /// Inserts through INSERT…SELECT, so a row is written only when the contract exists and its
        /// stored status differs from newStatus. For example, if contract 5 holds status 2 and
        /// newStatus is 3, the row (5, 2, 3, server time, user) is added. If newStatus is 2, or no
        /// contract 5 exists, nothing is inserted and nothing is reported.
        /// </summary>
        public static void AddIfChanged(int contractId, ContractStatusEnum newStatus)
        {
            int newStatusId = (int)newStatus;
            // Single quotes in the connection's user name are doubled so the name fits inside the
            // quoted SQL literal below.
            string escapedUserName = Connection.Instance.ConnectionParameter.UserName.Replace("'", "''");
            // ChangeDate comes from the database's CURRENT_TIMESTAMP rather than the client clock,
            // and PreviousStatusId is copied from the contract row in the same statement.
            string insertQuery = $@"INSERT INTO [{Definition.TableName}]
                               ([{FieldsName.ContractId}], [{FieldsName.PreviousStatusId}], [{FieldsName.NewStatusId}], [{FieldsName.ChangeDate}], [{FieldsName.UserName}])
                           SELECT [{Contract.FieldsName.Id}], [{Contract.FieldsName.ContractStatusId}], {newStatusId}, CURRENT_TIMESTAMP, '{escapedUserName}'
                           FROM [{Contract.Definition.TableName}]
                           WHERE [{Contract.FieldsName.Id}] = {contractId}
                             AND [{Contract.FieldsName.ContractStatusId}] <> {newStatusId}".FormatQuery();

            Connection.Instance.SqlServerExecute(insertQuery);
        }
    }
}
