using System.Data;
using System.Linq;
using Obberel.DI.SqlDialects;

namespace Obberel.DI
{
    /// <summary>
    /// A stored procedure of the add-on's database: its TableAdapterField fields are its
    /// parameters, by name; Execute calls it with their values and keeps what it returns in Result (its callers read
    /// it after Execute() as after Execute(true)).
    /// ScriptNames are the keys of the scripts that create it.
    /// </summary>
    public class StoredProcedure : TableAdapter
    {
        public StoredProcedure(string procedureName, string[] scriptNames = null) : base(procedureName, false)
        {
            ScriptNames = scriptNames ?? new string[0];
        }

        public StoredProcedure(string procedureName, string scriptName) : this(procedureName, new[] { scriptName })
        {
        }

        public string[] ScriptNames { get; }

        /// <summary>
        /// The procedure is only created when missing, never replaced.
        /// </summary>
        public bool OnlyCreate { get; set; }

        public DataTable Result { get; private set; }

        /// <summary>
        /// The procedure is not a table: nothing is created for it.
        /// </summary>
        public override void Create()
        {
        }

        public void Execute(bool withResult = true)
        {
            var generator = SqlDialectFactory.Generator;
            var isHana = generator.DbServerType == DbServerType.Hana;
            var fields = TableFields;
            var parameters = fields.Select((f, i) => new TableAdapterField(f) { ParameterName = generator.ParameterName(i) }).ToList();
            var name = string.IsNullOrEmpty(DBName) ? generator.Quote(TableName) : generator.Quote(DBName) + (isHana ? "." : ".dbo.") + generator.Quote(TableName);
            var sql = isHana
                ? $"CALL {name}({string.Join(", ", fields.Select((f, i) => generator.ParameterMarker(i)))})"
                : $"EXEC {name} {string.Join(", ", fields.Select((f, i) => "@" + f.Name + " = " + generator.ParameterMarker(i)))}";
            if (withResult)
                Result = Connection.Instance.SqlServerQuery(sql, parameters);
            else
                Connection.Instance.SqlServerExecute(sql, parameters);
        }
    }

    /// <summary>
    /// The size of the column a property is stored in.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field)]
    public class SizeFieldAttribute : System.Attribute
    {
        public SizeFieldAttribute(int size)
        {
            Size = size;
        }

        public int Size { get; }
    }

    /// <summary>
    /// Marks a property whose column is never written by an update.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field)]
    public class NoUpdateFieldsAttribute : System.Attribute
    {
    }
}
