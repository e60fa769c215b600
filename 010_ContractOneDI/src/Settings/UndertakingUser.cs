/*
 * Links a user name to a project code, with a Locked flag, and builds a query that lists the
 * projects a given user is linked to. GetQuery starts from the caller's ProjectCode table as T0
 * and joins this table as T1 where both PrjCode columns are equal. It keeps only T1 rows for the
 * requested user and marks the result distinct. It returns the TableQuery without running it, so
 * callers can add conditions or execute it themselves.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;

using Obberel.DI;
using Obberel.DI.B1.Projects;

using System;

using DbType = System.Data.DbType;
using JoinTable = Obberel.DI.Join;

namespace ContractOne.DI.Settings
{
    public class UndertakingUser : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private TableAdapterField m_Locked = new TableAdapterField(FieldsName.Locked, FieldsDescription.Locked, DbType.Boolean);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UndertakingUser");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string UserName = "UserName";
            public static readonly string Locked = "Locked";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string PrjCode = "Projeto".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string Locked = "Bloqueado".i18n();
        }

        public UndertakingUser() : base(Definition.TableName, false)
        { }

        public UndertakingUser(UndertakingUser pEntidadeUser) : this()
        {
            CopyBy(pEntidadeUser);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public string PrjCode
        {
            get { return m_PrjCode.GetString(); }
            set { m_PrjCode.Value = value; }
        }

        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }

        public bool Locked
        {
            get { return m_Locked.GetBool(); }
            set { m_Locked.Value = value; }
        }

        public static TableQuery GetQuery(ProjectCode projectCode, string pUserName)
        {
            TableQuery TableProjectCode = new TableQuery(projectCode, true, "T0");

            // A fresh UndertakingUser from DBContractOne.CreateObject is used only to reach its
            // column metadata for the join and the filter.
            UndertakingUser UndertakingUser = DBContractOne.CreateObject<UndertakingUser>();

            TableQuery TableUndertakingUser = new TableQuery(UndertakingUser, false, "T1");

            // Distinct keeps a project from appearing more than once when the user is linked to it
            // by several rows.
            TableProjectCode.Distinct = true;

            // The join compares a column with a column: Value1Column makes the right side
            // T1.PrjCode instead of a literal value.
            TableProjectCode.Joins.Add(
                new JoinTable(TableUndertakingUser, new WhereCollection(
                new QueryParam(projectCode.Collumns[ProjectCode.FieldsName.PrjCode])
                {
                    Value1Column = new QueryParam(UndertakingUser.Collumns[FieldsName.PrjCode])
                })));

            // Only UserName is filtered; Locked is not checked, so locked links are returned too.
            TableProjectCode.Where.Add(
                new QueryParam(UndertakingUser.Collumns[FieldsName.UserName], pUserName));

            return TableProjectCode;
        }
    }
}
