/*
 * Links a warehouse code to a project code, with a Default flag, and builds a query that finds the
 * projects tied to a given warehouse. GetQuery creates the ProjectCode table for the given company
 * database as T0, joins this table as T1 on equal PrjCode columns and filters on WhsCode. The
 * TableQuery is returned without being run.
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
    public class UndertakingWarehouse : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        private TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);
        private TableAdapterField m_Default = new TableAdapterField(FieldsName.Default, FieldsDescription.Default, DbType.Boolean);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UndertakingWarehouse");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string Default = "Default";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string PrjCode = "Projeto".i18n();
            public static readonly string WhsCode = "Depósito".i18n();
            public static readonly string Default = "Padrão".i18n();
        }

        public UndertakingWarehouse() : base(Definition.TableName, false)
        { }

        /// <summary>
        /// this() runs before CopyBy so the table name is set before the other instance's values
        /// are copied.
        /// </summary>
        public UndertakingWarehouse(UndertakingWarehouse pEntidadeUser) : this()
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

        public string WhsCode
        {
            get { return m_WhsCode.GetString(); }
            set { m_WhsCode.Value = value; }
        }

        public bool Default
        {
            get { return m_Default.GetBool(); }
            set { m_Default.Value = value; }
        }

        public static TableQuery GetQuery(string companyDb, string pWhsCode)
        {
            // Unlike UndertakingUser.GetQuery, which takes a ProjectCode from the caller, this
            // method builds its own from companyDb.
            ProjectCode ProjectCode = new ProjectCode(companyDb);

            TableQuery TableProjectCode = new TableQuery(ProjectCode, true, "T0");

            // This instance only supplies the column metadata used in the join and the filter.
            UndertakingWarehouse UndertakingWarehouse = DBContractOne.CreateObject<UndertakingWarehouse>();

            TableQuery TableUndertakingWarehouse = new TableQuery(UndertakingWarehouse, false, "T1");

            // Value1Column turns the right side of the condition into T1.PrjCode, so the join
            // matches column to column.
            TableProjectCode.Joins.Add(
                new JoinTable(TableUndertakingWarehouse, new WhereCollection(
                new QueryParam(ProjectCode.Collumns[ProjectCode.FieldsName.PrjCode])
                {
                    Value1Column = new QueryParam(UndertakingWarehouse.Collumns[FieldsName.PrjCode])
                })));

            // No Distinct is set here, so a project linked to the same warehouse by several rows
            // can come back more than once; the Default flag is not filtered either.
            TableProjectCode.Where.Add(
                new QueryParam(UndertakingWarehouse.Collumns[FieldsName.WhsCode], pWhsCode));

            return TableProjectCode;
        }
    }
}
