// Stand-in for the ERP's DI API (SAPbobsCOM), written from its callers: the company services over the company tables.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SAPbobsCOM
{
    /// <summary>
    /// Service calls arrive by name at Invoke overrides and are answered from the company tables.
    /// CompanyServiceObject builds a ServiceObject over one ObjectTable (table, key,
    /// property-to-column map, optional lines table) per supported business service, or a
    /// GeneralServiceObject whose table and child tables come from OUDO and UDO1. GetDataInterface
    /// hands out an empty row or a ParamsObject holding just the key, which Add, Update, Delete and
    /// Get then use. Line collections go through CollectionObject and RowView over a LineSet, and a
    /// UDO row deletes and rewrites its child rows, numbering LineId from 1, on each add or update.
    /// </summary>
    internal sealed class CompanyServiceObject : DiObject
    {
        internal CompanyServiceObject(Company company) : base(company) { }

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            switch (name)
            {
                case "GetGeneralService": return DiProxy.Create<GeneralService>(new GeneralServiceObject(Company, Convert.ToString(args[0])));
                case "GetBusinessService":
                    switch ((ServiceTypes)args[0])
                    {
                        case ServiceTypes.ProjectsService:
                            return DiProxy.Create<ProjectsService>(new ServiceObject(Company, new ObjectTable
                            {
                                Table = "OPRJ", Key = "PrjCode", TextKey = true, ObjectCode = "63", Map = ObjectTable.Pairs("Code=PrjCode", "Name=PrjName"),
                            }, typeof(Project), typeof(ProjectParams)));
                        case ServiceTypes.ApprovalTemplatesService:
                            return DiProxy.Create<ApprovalTemplatesService>(new ServiceObject(Company, new ObjectTable
                            {
                                Table = "OWTM", Key = "WtmCode", ObjectCode = "117", Map = ObjectTable.Pairs("Code=WtmCode", "IsActive=Active"),
                            }, typeof(ApprovalTemplate), typeof(ApprovalTemplateParams)));
                        case ServiceTypes.ApprovalRequestsService:
                            return DiProxy.Create<ApprovalRequestsService>(new ServiceObject(Company, new ObjectTable
                            {
                                Table = "OWDD", Key = "WddCode", ObjectCode = "121", Map = ObjectTable.Pairs("Code=WddCode"),
                            }, null, typeof(ApprovalRequestParams)));
                        case ServiceTypes.UnitOfMeasurementsService:
                            return DiProxy.Create<UnitOfMeasurementsService>(new ServiceObject(Company, new ObjectTable
                            {
                                Table = "OUOM", Key = "UomEntry", ObjectCode = "10000199", Map = ObjectTable.Pairs("AbsEntry=UomEntry", "Code=UomCode", "Name=UomName"),
                            }, typeof(UnitOfMeasurement), typeof(UnitOfMeasurementParams)));
                        case ServiceTypes.UnitOfMeasurementGroupsService:
                            return DiProxy.Create<UnitOfMeasurementGroupsService>(new ServiceObject(Company, new ObjectTable
                            {
                                Table = "OUGP", Key = "UgpEntry", ObjectCode = "10000197", LinesTable = "UGP1", LineKey = "LineNum",
                                Map = ObjectTable.Pairs("AbsEntry=UgpEntry", "Code=UgpCode", "Name=UgpName", "BaseUoM=BaseUom"),
                                LineMap = ObjectTable.Pairs("AlternateUoM=UomEntry", "BaseQuantity=BaseQty", "AlternateQuantity=AltQty"),
                            }, typeof(UnitOfMeasurementGroup), typeof(UnitOfMeasurementGroupParams)));
                    }
                    // Only five service types are built here, and any other falls through to the
                    // base Invoke; the real CompanyService supplies many more business services.
                    break;
            }
            return base.Invoke(name, args, returnType);
        }
    }

    /// <summary>The key of a service's object (its params); GetProperty/SetProperty reach any value.</summary>
    internal sealed class ParamsObject : DiObject
    {
        private readonly ObjectTable _table;
        internal ParamsObject(Company company, ObjectTable table) : base(company) => _table = table;

        internal override string Column(string property) => _table.Map.TryGetValue(property, out var column) ? column : property;

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            switch (name)
            {
                case "GetProperty": return Get(Convert.ToString(args[0]));
                case "SetProperty": Set(Convert.ToString(args[0]), args[1]); return null;
                default: return base.Invoke(name, args, returnType);
            }
        }
    }

    /// <summary>A service over one kind of row: GetDataInterface hands out the object or its params; Add/Update/Delete/Get write and read it.</summary>
    internal class ServiceObject : DiObject
    {
        protected readonly ObjectTable Table;
        private readonly Type _dataType, _paramsType;

        internal ServiceObject(Company company, ObjectTable table, Type dataType, Type paramsType) : base(company)
        {
            Table = table;
            _dataType = dataType;
            _paramsType = paramsType;
        }

        protected virtual RowObject NewData() => new ServiceRow(Company, Table);

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            if (name == "GetDataInterface")
                return args[0].ToString().EndsWith("Params", StringComparison.Ordinal)
                    ? Data.Create(_paramsType ?? returnType, new ParamsObject(Company, Table))
                    : Data.Create(_dataType, NewData());
            if (name == "GetApprovalTemplateList")
            {
                var list = new ListObject(Company);
                foreach (var code in new RowObject(Company, Table).Rows($"SELECT {Data.Quote(Table.Key)} FROM {Data.Quote(Table.Table)} ORDER BY 1"))
                {
                    var item = new ParamsObject(Company, Table);
                    item.Values[Table.Key] = code[Table.Key];
                    list.Items.Add(DiProxy.Create<ApprovalTemplateParams>(item));
                }
                return DiProxy.Create<ApprovalTemplatesParams>(list);
            }
            if (name == "CancelApprovalRequest")
            {
                Company.Execute("UPDATE \"OWDD\" SET \"Status\" = 'C', \"ProcesStat\" = 'C' WHERE \"WddCode\" = ?", Key(args[0]));
                return null;
            }
            var target = args.Length == 1 && args[0] is DiProxy proxy ? proxy.Target : null;
            if (name.StartsWith("Add", StringComparison.Ordinal) && target is RowObject added)
            {
                Check(added.Guard(added.Add));
                var result = new ParamsObject(Company, Table);
                result.Values[Table.Key] = added.Values[Table.Key];
                return _paramsType == null ? null : Data.Create(_paramsType, result);
            }
            if (name.StartsWith("Update", StringComparison.Ordinal) && target is RowObject updated)
            {
                // a fresh object that carries the key of a stored one replaces it, lines and all
                Check(updated.Guard(() =>
                {
                    if (!updated.Loaded && NewData().Read(updated.KeyArgs()))
                    {
                        if (Table.LinesTable != null) Company.Execute($"DELETE FROM {Data.Quote(Table.LinesTable)} WHERE {Data.Quote(Table.Key)} = ?", updated.KeyArgs());
                        updated.Loaded = true;
                    }
                    updated.Update();
                }));
                return null;
            }
            if (name.StartsWith("Delete", StringComparison.Ordinal))
            {
                var row = NewData();
                if (!row.Read(new[] { Key(args[0]) })) throw new InvalidOperationException($"{Table.Table} {Key(args[0])} not found");
                Check(row.Guard(row.Remove));
                return null;
            }
            if (name.StartsWith("Get", StringComparison.Ordinal))
            {
                var row = NewData();
                if (!row.Read(new[] { Key(args[0]) })) throw new InvalidOperationException($"{Table.Table} {Key(args[0])} not found");
                return Data.Create(_dataType, row);
            }
            return base.Invoke(name, args, returnType);
        }

        private object Key(object dataParams) => ((DiProxy)dataParams).Target.Values.TryGetValue(Table.Key, out var key) ? key : null;

        private void Check(int result)
        {
            // A failed write surfaces here as an InvalidOperationException carrying the company's
            // last error description, where the real DI API raises a COM exception.
            if (result != 0) throw new InvalidOperationException(Company.GetLastErrorDescription());
        }
    }

    /// <summary>A service's object row; its line collections are the group definitions and the like.</summary>
    internal sealed class ServiceRow : RowObject
    {
        internal ServiceRow(Company company, ObjectTable table) : base(company, table) { }

        internal override object Child(string property, Type type)
        {
            if (Lines != null && !typeof(DiLines).IsAssignableFrom(type) && type.GetMethod("Add") != null) return Data.Create(type, new CollectionObject(Lines));
            return base.Child(property, type);
        }
    }

    /// <summary>A collection whose Add hands out the new item (group definitions, UDO child rows).</summary>
    internal sealed class CollectionObject : DiObject
    {
        private readonly LineSet _lines;
        internal CollectionObject(LineSet lines) : base(lines.Company) => _lines = lines;

        internal override object Get(string property) => property == "Count" ? _lines.Filled.Count() : null;

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            switch (name)
            {
                case "Add":
                    if (_lines.Filled.Any()) _lines.AddRow();
                    else _lines.Values = _lines.Rows[_lines.Current];
                    return Data.Create(returnType, new RowView(_lines, _lines.Current));
                case "Item": return Data.Create(returnType, new RowView(_lines, Convert.ToInt32(args[0])));
                case "Remove": _lines.Rows.RemoveAt(Convert.ToInt32(args[0])); _lines.ChildSets.RemoveAt(Convert.ToInt32(args[0])); return null;
                default: return base.Invoke(name, args, returnType);
            }
        }
    }

    /// <summary>One row of a line set, read and written by property name (or GetProperty/SetProperty).</summary>
    internal sealed class RowView : DiObject
    {
        private readonly LineSet _lines;
        internal RowView(LineSet lines, int index) : base(lines.Company) { _lines = lines; Values = lines.Rows[index]; }

        internal override string Column(string property) => _lines.Column(property);

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            switch (name)
            {
                case "GetProperty": return Get(Convert.ToString(args[0]));
                case "SetProperty": Set(Convert.ToString(args[0]), args[1]); return null;
                default: return base.Invoke(name, args, returnType);
            }
        }
    }

    internal sealed class ListObject : DiObject
    {
        internal readonly List<object> Items = new List<object>();
        internal ListObject(Company company) : base(company) { }
        internal override object Get(string property) => property == "Count" ? Items.Count : null;
        internal override object Invoke(string name, object[] args, Type returnType)
            => name == "Item" ? Items[Convert.ToInt32(args[0])] : base.Invoke(name, args, returnType);
    }

    /// <summary>
    /// The general service of a user-defined object: rows of its table "@TABLE" (keyed by Code for master data, DocEntry for
    /// documents) and of its child tables (keyed by the parent's key and LineId).
    /// </summary>
    internal sealed class GeneralServiceObject : ServiceObject
    {
        private readonly List<string> _children;

        internal GeneralServiceObject(Company company, string code) : base(company, UdoTable(company, code, out var children), typeof(GeneralData), typeof(GeneralDataParams))
            => _children = children;

        private static ObjectTable UdoTable(Company company, string code, out List<string> children)
        {
            var udo = new RowObject(company, new ObjectTable { Table = "OUDO", Key = "Code", TextKey = true });
            if (!udo.Read(new object[] { code })) throw new InvalidOperationException($"User-defined object {code} is not registered");
            var table = "@" + Convert.ToString(udo.Values["TableName"]).TrimStart('@').ToUpperInvariant();
            children = udo.Rows("SELECT \"TableName\" FROM \"UDO1\" WHERE \"Code\" = ? ORDER BY \"LineNum\"", code)
                .Select(r => "@" + Convert.ToString(r["TableName"]).TrimStart('@').ToUpperInvariant()).ToList();
            var document = Convert.ToString(udo.Values["TYPE"]) == ((int)BoUDOObjType.boud_Document).ToString();
            return new ObjectTable { Table = table, Key = document ? "DocEntry" : "Code", TextKey = !document, ObjectCode = code };
        }

        protected override RowObject NewData() => new UdoRow(Company, Table, _children);
    }

    /// <summary>A user-defined object's row with its child rows: GetProperty/SetProperty and Child(table).</summary>
    internal sealed class UdoRow : RowObject
    {
        private readonly Dictionary<string, LineSet> _children = new Dictionary<string, LineSet>(StringComparer.OrdinalIgnoreCase);

        internal UdoRow(Company company, ObjectTable table, List<string> children) : base(company, table)
        {
            foreach (var child in children) _children[child] = new LineSet(company);
        }

        private LineSet ChildSet(string table) => _children["@" + table.TrimStart('@').ToUpperInvariant()];

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            switch (name)
            {
                case "GetProperty": return Get(Convert.ToString(args[0]));
                case "SetProperty": Set(Convert.ToString(args[0]), args[1]); return null;
                case "Child": return DiProxy.Create<GeneralDataCollection>(new CollectionObject(ChildSet(Convert.ToString(args[0]))));
                default: return base.Invoke(name, args, returnType);
            }
        }

        internal override void Defaults()
        {
            if (Company.Columns(Table.Table).ContainsKey("CreateDate")) Values["CreateDate"] = DateTime.Today;
            if (Table.Key == "DocEntry" && Company.Columns(Table.Table).ContainsKey("DocNum")) Values["DocNum"] = Values["DocEntry"];
            if (Table.Key == "Code" && Company.Columns(Table.Table).ContainsKey("DocEntry"))
                Values["DocEntry"] = Convert.ToInt32(Company.Scalar($"SELECT COALESCE(MAX(\"DocEntry\"), 0) + 1 FROM {Data.Quote(Table.Table)}"));
            if (Company.Columns(Table.Table).ContainsKey("Object")) Values["Object"] = Table.ObjectCode;
        }

        internal override void Add()
        {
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
            foreach (var child in _children.Keys) Company.Execute($"DELETE FROM {Data.Quote(child)} WHERE {Data.Quote(Table.Key)} = ?", Values[Table.Key]);
            base.Remove();
        }

        private void WriteChildren()
        {
            foreach (var child in _children)
            {
                Company.Execute($"DELETE FROM {Data.Quote(child.Key)} WHERE {Data.Quote(Table.Key)} = ?", Values[Table.Key]);
                var lineId = 1;
                foreach (var row in child.Value.Filled)
                    Insert(child.Key, new Dictionary<string, object>(row, StringComparer.OrdinalIgnoreCase) { [Table.Key] = Values[Table.Key], ["LineId"] = lineId++ });
            }
        }

        internal override bool Read(object[] keys)
        {
            if (!base.Read(keys)) return false;
            foreach (var child in _children)
                child.Value.Load(Rows($"SELECT * FROM {Data.Quote(child.Key)} WHERE {Data.Quote(Table.Key)} = ? ORDER BY \"LineId\"", Values[Table.Key]));
            return true;
        }
    }
}
