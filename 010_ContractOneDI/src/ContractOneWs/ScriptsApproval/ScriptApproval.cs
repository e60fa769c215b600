/*
 * Maps one named script row onto its table through TableAdapter. Four TableAdapterFields hold the
 * id, the name, the script text and an enabled flag, and the public properties forward to them.
 * Column names come from FieldsName through nameof, and the labels come from FieldsDescription.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.ContractOneWs.ScriptsApproval
{
    public class ScriptApproval : TableAdapter
    {

        /// <summary>
        /// Id is built with the long constructor ending in true, true, the form every Id field in
        /// these adapters uses.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 200);

        /// <summary>
        /// The script text is given size 4000, the largest number any field in these adapters
        /// receives.
        /// </summary>
        private readonly TableAdapterField m_Script = new TableAdapterField(FieldsName.Script, FieldsDescription.Script, 4000);

        private readonly TableAdapterField m_Enabled = new TableAdapterField(FieldsName.Enabled, FieldsDescription.Enabled, DbType.Boolean);

        public ScriptApproval() : base(Definition.TableName, false)
        {
        }

        public struct Definition
        {
            /// <summary>
            /// Unlike DocumentTemp's TableName, this one is not readonly. The constructor reads it
            /// on each construction, so an instance binds to whatever value it holds at that
            /// moment.
            /// </summary>
            public static string TableName = Prefix.DefaultTableName(nameof(ScriptApproval));
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string Name = nameof(Name);
            public static readonly string Script = nameof(Script);
            public static readonly string Enabled = nameof(Enabled);
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Only Id gets a Portuguese label; the other labels repeat their column names.
            /// </summary>
            public static readonly string Id = "Código";
            public static readonly string Name = nameof(Name);
            public static readonly string Script = nameof(Script);
            public static readonly string Enabled = nameof(Enabled);
        }

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public string Name { get { return m_Name.GetString(); } set { m_Name.Value = value; } }
        public string Script { get { return m_Script.GetString(); } set { m_Script.Value = value; } }
        /// <summary>
        /// Enabled is read through GetBoolean, and no code here checks it before the script text is
        /// used.
        /// </summary>
        public bool Enabled { get { return m_Enabled.GetBoolean(); } set { m_Enabled.Value = value; } }
    }
}
