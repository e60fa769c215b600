// Stand-in for the ERP's DI API (SAPbobsCOM), written from its callers: user tables, fields and objects made in the company database.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SAPbobsCOM
{
    /// <summary>A user table: the table "@NAME" (Code/Name, or DocEntry for document tables) and its OUTB registration.</summary>
    internal sealed class UserTablesMDObject : RowObject
    {
        internal UserTablesMDObject(Company company) : base(company, new ObjectTable
        {
            Table = "OUTB", Key = "TableName", TextKey = true, ObjectCode = "5",
            Map = ObjectTable.Pairs("TableDescription=Descr", "TableType=ObjectType"),
        }) { }

        internal override void Add()
        {
            // user table names are kept in upper case, as the callers look them up
            var name = Convert.ToString(Values["TableName"]).TrimStart('@').ToUpperInvariant();
            Values["TableName"] = name;
            var type = (BoUTBTableType)Data.To(Get("TableType"), typeof(BoUTBTableType));
            // These columns are fewer than the DI API creates for a user table: its document
            // tables also have, among others, Series, CreateTime and UpdateTime, and its
            // master-data tables also have CreateTime and UpdateTime, none of which exist here.
            var columns = type == BoUTBTableType.bott_Document
                ? "\"DocEntry\" INTEGER PRIMARY KEY, \"DocNum\" INTEGER, \"Canceled\" CHAR(1) DEFAULT 'N', \"Object\" VARCHAR(20), \"UserSign\" INTEGER, \"Status\" CHAR(1) DEFAULT 'O', \"CreateDate\" TIMESTAMP, \"UpdateDate\" TIMESTAMP, \"Remark\" TEXT"
                : type == BoUTBTableType.bott_NoObject
                    ? "\"Code\" VARCHAR(50) PRIMARY KEY, \"Name\" VARCHAR(100)"
                    : "\"Code\" VARCHAR(50) PRIMARY KEY, \"Name\" VARCHAR(100), \"DocEntry\" INTEGER, \"Canceled\" CHAR(1) DEFAULT 'N', \"Object\" VARCHAR(20), \"UserSign\" INTEGER, \"CreateDate\" TIMESTAMP, \"UpdateDate\" TIMESTAMP";
            if (Company.Columns("@" + name).Count > 0) throw new InvalidOperationException($"User table {name} already exists");
            Company.Execute($"CREATE TABLE {Data.Quote("@" + name)} ({columns})");
            Company.ForgetColumns("@" + name);
            base.Add();
        }

        internal override bool Read(object[] keys) => base.Read(new object[] { Convert.ToString(keys[0]).TrimStart('@').ToUpperInvariant() });

        internal override void Remove()
        {
            base.Remove();
            var name = "@" + Convert.ToString(Values["TableName"]).TrimStart('@').ToUpperInvariant();
            Company.Execute($"DROP TABLE IF EXISTS {Data.Quote(name)}");
            Company.Execute("DELETE FROM \"CUFD\" WHERE \"TableID\" = ?", name);
            Company.ForgetColumns(name);
        }
    }

    /// <summary>
    /// A user field: the column U_NAME of its table and the CUFD registration (valid values in UFD1). A field of a marketing
    /// document header or line table is made on every table of that kind, as the documents share their user fields.
    /// </summary>
    internal sealed class UserFieldsMDObject : RowObject
    {
        internal UserFieldsMDObject(Company company) : base(company, new ObjectTable
        {
            Table = "CUFD", Key = "TableID", ObjectCode = "152",
            Map = ObjectTable.Pairs("TableName=TableID", "Name=AliasID", "Description=Descr", "Type=TypeID", "SubType=EditType",
                "DefaultValue=Dflt", "Mandatory=NotNull", "LinkedTable=RTable", "FieldID=FieldID"),
        }) { }

        internal override string KeyWhere() => "\"TableID\" = ? AND \"FieldID\" = ?";

        internal override object[] KeyArgs() => new[] { Values["TableID"], Values["FieldID"] };

        internal override object Child(string property, Type type)
            => property == "ValidValues" ? DiProxy.Create<ValidValuesMD>(ValidValues) : base.Child(property, type);

        private LineSet _validValues;
        private LineSet ValidValues => _validValues ?? (_validValues = new LineSet(Company, ObjectTable.Pairs("Value=FldValue", "Description=Descr")));

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            if (name == "GetByKey")
            {
                var found = Read(new[] { (object)TableName(Convert.ToString(args[0])), Convert.ToInt32(args[1]) });
                if (found) ValidValues.Load(Rows("SELECT * FROM \"UFD1\" WHERE \"TableID\" = ? AND \"FieldID\" = ? ORDER BY \"IndexID\"", Values["TableID"], Values["FieldID"]));
                return found;
            }
            return base.Invoke(name, args, returnType);
        }

        /// <summary>The table a field goes to: user tables are "@NAME" whether or not the caller writes the "@".</summary>
        private string TableName(string table)
        {
            if (table.StartsWith("@", StringComparison.Ordinal)) return table.ToUpperInvariant();
            return Company.Columns(table).Count == 0 && Company.Columns("@" + table.ToUpperInvariant()).Count > 0 ? "@" + table.ToUpperInvariant() : table;
        }

        /// <summary>The tables that share a document table's user fields (all headers or all lines), else the table itself.</summary>
        private IEnumerable<string> Family(string table)
        {
            var prefixes = ObjectTable.DocumentPrefixes.Values;
            var header = prefixes.FirstOrDefault(p => table == "O" + p);
            var lines = prefixes.FirstOrDefault(p => table == p + "1");
            if (header != null) return prefixes.Select(p => "O" + p).Where(t => Company.Columns(t).Count > 0);
            if (lines != null) return prefixes.Select(p => p + "1").Where(t => Company.Columns(t).Count > 0);
            return new[] { table };
        }

        private string SqlType()
        {
            var size = Convert.ToInt32(Data.To(Get("EditSize"), typeof(int)));
            // Type and SubType read as kinds whether the caller set them or they were read back as their stored codes
            switch ((BoFieldTypes)Data.To(Get("Type"), typeof(BoFieldTypes)))
            {
                case BoFieldTypes.db_Memo: return "TEXT";
                case BoFieldTypes.db_Numeric: return size > 11 ? "BIGINT" : "INTEGER";
                case BoFieldTypes.db_Date: return (BoFldSubTypes)Data.To(Get("SubType"), typeof(BoFldSubTypes)) == BoFldSubTypes.st_Time ? "INTEGER" : "TIMESTAMP";
                case BoFieldTypes.db_Float: return "DECIMAL(19,6)";
                default: return $"VARCHAR({(size > 0 ? size : 10)})";
            }
        }

        internal override void Add()
        {
            var table = TableName(Convert.ToString(Values["TableID"]));
            var alias = Convert.ToString(Values["AliasID"]);
            if (Company.Columns(table).Count == 0) throw new InvalidOperationException($"Table {table} does not exist");
            if (Registered(table, alias)) throw new InvalidOperationException($"Field U_{alias} already exists in {table}");
            Values["TableID"] = table;
            Values["SizeID"] = Values.TryGetValue("EditSize", out var size) ? size : null;
            var sqlType = SqlType();
            var dflt = Values.TryGetValue("Dflt", out var d) && d != null && Convert.ToString(d).Length > 0 ? d : null;
            foreach (var type in new[] { "TypeID", "EditType" })
                if (Values.TryGetValue(type, out var value) && value is Enum e) Values[type] = FieldCode(e);
            foreach (var member in Family(table).OrderBy(t => t == table ? 1 : 0))
            {
                if (!Company.Columns(member).ContainsKey("U_" + alias))
                {
                    Company.Execute($"ALTER TABLE {Data.Quote(member)} ADD COLUMN {Data.Quote("U_" + alias)} {sqlType}");
                    if (dflt != null) Company.Execute($"UPDATE {Data.Quote(member)} SET {Data.Quote("U_" + alias)} = ?", Data.ToDb(dflt));
                    Company.ForgetColumns(member);
                }
                // every table of the family shows the field, so each gets its registration (the named table last: its values stay)
                if (Registered(member, alias)) continue;
                Values["TableID"] = member;
                Values["FieldID"] = Convert.ToInt32(Company.Scalar("SELECT COALESCE(MAX(\"FieldID\"), -1) + 1 FROM \"CUFD\" WHERE \"TableID\" = ?", member));
                Insert("CUFD", Values);
                WriteValidValues();
            }
            Loaded = true;
            Company.SetNewObject(Table.ObjectCode, Values["TableID"] + "\t" + Values["FieldID"]);
        }

        private bool Registered(string table, string alias)
            => Convert.ToInt32(Company.Scalar("SELECT COUNT(*) FROM \"CUFD\" WHERE \"TableID\" = ? AND \"AliasID\" = ?", table, alias)) > 0;

        private static string FieldCode(Enum value)
        {
            switch (value)
            {
                case BoFieldTypes.db_Alpha: return "A";
                case BoFieldTypes.db_Memo: return "M";
                case BoFieldTypes.db_Numeric: return "N";
                case BoFieldTypes.db_Date: return "D";
                case BoFieldTypes.db_Float: return "B";
                case BoFldSubTypes.st_Price: return "P";
                case BoFldSubTypes.st_Percentage: return "%";
                case BoFldSubTypes.st_Sum: return "S";
                case BoFldSubTypes.st_Time: return "T";
                case BoFldSubTypes.st_Address: return "?";
                case BoFldSubTypes.st_Image: return "I";
                case BoFldSubTypes.st_Link: return "B";
                case BoFldSubTypes.st_Measurement: return "M";
                case BoFldSubTypes.st_Phone: return "#";
                case BoFldSubTypes.st_Quantity: return "Q";
                case BoFldSubTypes.st_Rate: return "R";
                default: return null;
            }
        }

        internal override object Get(string property)
        {
            var value = base.Get(property);
            if (value is string code && (property == "Type" || property == "SubType"))
                foreach (Enum e in Enum.GetValues(property == "Type" ? typeof(BoFieldTypes) : typeof(BoFldSubTypes)))
                    if (FieldCode(e) == code) return e;
            return value;
        }

        private void WriteValidValues()
        {
            Company.Execute("DELETE FROM \"UFD1\" WHERE \"TableID\" = ? AND \"FieldID\" = ?", Values["TableID"], Values["FieldID"]);
            var index = 0;
            foreach (var row in ValidValues.Filled)
                Company.Execute("INSERT INTO \"UFD1\" (\"TableID\", \"FieldID\", \"IndexID\", \"FldValue\", \"Descr\") VALUES (?, ?, ?, ?, ?)",
                    Values["TableID"], Values["FieldID"], index++, row.TryGetValue("FldValue", out var v) ? v : null, row.TryGetValue("Descr", out var ds) ? ds : null);
        }

        internal override void Update()
        {
            foreach (var type in new[] { "TypeID", "EditType" })
                if (Values.TryGetValue(type, out var value) && value is Enum e) Values[type] = FieldCode(e);
            base.Update();
            var table = Convert.ToString(Values["TableID"]);
            var alias = Data.Quote("U_" + Values["AliasID"]);
            var sqlType = SqlType();
            foreach (var member in Family(table))
                Company.Execute($"ALTER TABLE {Data.Quote(member)} ALTER ({alias} {sqlType})"); // HANA's form, as the database client rewrites it
            WriteValidValues();
        }

        internal override void Remove()
        {
            if (!Loaded) throw new InvalidOperationException("The field has not been read (GetByKey)");
            var table = Convert.ToString(Values["TableID"]);
            foreach (var member in Family(table))
            {
                Company.Execute("DELETE FROM \"UFD1\" WHERE \"TableID\" = ? AND \"FieldID\" IN (SELECT \"FieldID\" FROM \"CUFD\" WHERE \"TableID\" = ? AND \"AliasID\" = ?)", member, member, Values["AliasID"]);
                Company.Execute("DELETE FROM \"CUFD\" WHERE \"TableID\" = ? AND \"AliasID\" = ?", member, Values["AliasID"]);
                Company.Execute($"ALTER TABLE {Data.Quote(member)} DROP COLUMN IF EXISTS {Data.Quote("U_" + Values["AliasID"])}");
                Company.ForgetColumns(member);
            }
            Loaded = false;
        }
    }

    /// <summary>A user-defined object: its OUDO registration and child tables (UDO1), find and form columns (UDO2/UDO3).</summary>
    internal sealed class UserObjectsMDObject : RowObject
    {
        private static readonly Dictionary<string, string> Children = new Dictionary<string, string>
        {
            ["ChildTables"] = "UDO1", ["FindColumns"] = "UDO2", ["FormColumns"] = "UDO3",
        };

        private readonly Dictionary<string, LineSet> _sets = new Dictionary<string, LineSet>();

        internal UserObjectsMDObject(Company company) : base(company, new ObjectTable
        {
            Table = "OUDO", Key = "Code", TextKey = true, ObjectCode = "206001", Map = ObjectTable.Pairs("ObjectType=TYPE"),
        }) { }

        private LineSet Set(string name) => _sets.TryGetValue(name, out var set) ? set : _sets[name] = new LineSet(Company);

        internal override object Child(string property, Type type)
            => Children.ContainsKey(property) ? Data.Create(type, Set(property)) : base.Child(property, type);

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            if (name == "GetByKey")
            {
                if (!Read(args)) return false;
                foreach (var child in Children)
                    Set(child.Key).Load(Rows($"SELECT * FROM \"{child.Value}\" WHERE \"Code\" = ? ORDER BY \"LineNum\"", Values["Code"]));
                return true;
            }
            return base.Invoke(name, args, returnType);
        }

        internal override void Add()
        {
            Values["TableName"] = Convert.ToString(Values["TableName"]).TrimStart('@').ToUpperInvariant();
            if (Company.Columns("@" + Values["TableName"]).Count == 0) throw new InvalidOperationException($"User table {Values["TableName"]} does not exist");
            base.Add();
            WriteChildren();
        }

        internal override void Update()
        {
            base.Update();
            WriteChildren();
        }

        internal override void Remove()
        {
            base.Remove();
            foreach (var child in Children) Company.Execute($"DELETE FROM \"{child.Value}\" WHERE \"Code\" = ?", Values["Code"]);
        }

        private void WriteChildren()
        {
            foreach (var child in Children)
            {
                Company.Execute($"DELETE FROM \"{child.Value}\" WHERE \"Code\" = ?", Values["Code"]);
                var lineNum = 0;
                foreach (var row in Set(child.Key).Filled)
                    Insert(child.Value, new Dictionary<string, object>(row, StringComparer.OrdinalIgnoreCase) { ["Code"] = Values["Code"], ["LineNum"] = lineNum++ });
            }
        }
    }

    /// <summary>Company.UserTables: a user table's rows by name.</summary>
    internal sealed class UserTablesObject : DiObject
    {
        internal UserTablesObject(Company company) : base(company) { }

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            if (name != "Item") return base.Invoke(name, args, returnType);
            var table = "@" + Convert.ToString(args[0]).TrimStart('@').ToUpperInvariant();
            return DiProxy.Create<DiUserTable>(new RowObject(Company, new ObjectTable { Table = table, Key = "Code", TextKey = true, ObjectCode = table }));
        }
    }
}
