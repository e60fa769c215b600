// Stand-in for the ERP's DI API (SAPbobsCOM), written from its callers: business objects kept in the company tables.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SAPbobsCOM
{
    /// <summary>Where a kind of business object lives: its header table and key, its lines table, and the columns its properties stand for.</summary>
    internal sealed class ObjectTable
    {
        internal string Table, Key, LinesTable, LineKey, ObjectCode;
        internal bool TextKey;
        internal Dictionary<string, string> Map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal Dictionary<string, string> LineMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private static readonly Dictionary<string, string> DocumentMap = Pairs(
            "DocObjectCode=ObjType", "DocumentStatus=DocStatus", "Cancelled=CANCELED", "DocCurrency=DocCur", "DiscountPercent=DiscPrcnt",
            "TotalDiscount=DiscSum", "RequriedDate=ReqDate", "PaymentMethod=PeyMethod", "PaymentGroupCode=GroupNum", "GroupNumber=GroupNum",
            "SalesPersonCode=SlpCode", "DocumentsOwner=OwnerCode", "ContactPersonCode=CntctCode", "BPL_IDAssignedToInvoice=BPLId",
            "AttachmentEntry=AtcEntry", "Reference1=Ref1", "Reference2=Ref2", "RequesterName=ReqName", "RequesterDepartment=Department",
            "SequenceCode=SeqCode", "SequenceSerial=Serial", "SeriesString=SeriesStr", "SequenceModel=Model", "ReserveInvoice=isIns",
            "Pick=PickStatus", "DownPaymentType=DpmType", "OpeningRemarks=Header", "ClosingRemarks=Footer", "BPChannelContact=BPChCntc");

        private static readonly Dictionary<string, string> DocumentLineMap = Pairs(
            "ItemDescription=Dscription", "UnitPrice=PriceBefDi", "DiscountPercent=DiscPrcnt", "AccountCode=AcctCode", "WarehouseCode=WhsCode",
            "ProjectCode=Project", "CostingCode=OcrCode", "CostingCode2=OcrCode2", "CostingCode3=OcrCode3", "CostingCode4=OcrCode4",
            "CostingCode5=OcrCode5", "FreeText=FreeTxt", "MeasureUnit=unitMsr", "UoMCode=UomCode", "SalesPersonCode=SlpCode",
            "RequiredDate=PQTReqDate", "WTLiable=WtLiable", "COGSCostingCode=CogsOcrCod", "COGSCostingCode2=CogsOcrCo2",
            "COGSCostingCode3=CogsOcrCo3", "COGSCostingCode4=CogsOcrCo4", "COGSCostingCode5=CogsOcrCo5");

        internal static Dictionary<string, string> Pairs(params string[] pairs)
            => pairs.Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1], StringComparer.OrdinalIgnoreCase);

        /// <summary>Marketing documents: the object code's header table (OINV...) and lines table (INV1...), keyed by DocEntry.</summary>
        internal static ObjectTable Document(string prefix, string objectCode) => new ObjectTable
        {
            Table = "O" + prefix, Key = "DocEntry", LinesTable = prefix + "1", LineKey = "LineNum", ObjectCode = objectCode,
            Map = DocumentMap, LineMap = DocumentLineMap,
        };

        internal static readonly Dictionary<BoObjectTypes, string> DocumentPrefixes = new Dictionary<BoObjectTypes, string>
        {
            [BoObjectTypes.oInvoices] = "INV", [BoObjectTypes.oCreditNotes] = "RIN", [BoObjectTypes.oDeliveryNotes] = "DLN",
            [BoObjectTypes.oReturns] = "RDN", [BoObjectTypes.oOrders] = "RDR", [BoObjectTypes.oPurchaseInvoices] = "PCH",
            [BoObjectTypes.oPurchaseCreditNotes] = "RPC", [BoObjectTypes.oPurchaseDeliveryNotes] = "PDN", [BoObjectTypes.oPurchaseReturns] = "RPD",
            [BoObjectTypes.oPurchaseOrders] = "POR", [BoObjectTypes.oQuotations] = "QUT", [BoObjectTypes.oDownPayments] = "DPI",
            [BoObjectTypes.oPurchaseDownPayments] = "DPO", [BoObjectTypes.oPurchaseQuotations] = "PQT", [BoObjectTypes.oPurchaseRequest] = "PRQ",
            [BoObjectTypes.oDrafts] = "DRF", [BoObjectTypes.oInventoryGenEntry] = "IGN", [BoObjectTypes.oInventoryGenExit] = "IGE",
            [BoObjectTypes.oCorrectionInvoice] = "CSI", [BoObjectTypes.oCorrectionInvoiceReversal] = "CSV",
            [BoObjectTypes.oCorrectionPurchaseInvoice] = "CPI", [BoObjectTypes.oCorrectionPurchaseInvoiceReversal] = "CPV",
            [BoObjectTypes.oReturnRequest] = "RRR", [BoObjectTypes.oGoodsReturnRequest] = "PRR",
        };
    }

    /// <summary>
    /// A business object kept as a header row and line rows: GetByKey reads them, Add inserts them (handing out the next key),
    /// Update writes them back, Remove deletes them. Properties write the columns they stand for; user fields are the U_ columns.
    /// </summary>
    internal class RowObject : DiObject
    {
        internal readonly ObjectTable Table;
        internal LineSet Lines;
        internal bool Loaded;

        internal RowObject(Company company, ObjectTable table) : base(company)
        {
            Table = table;
            if (table.LinesTable != null) Lines = new LineSet(company, table.LineMap);
        }

        internal override string Column(string property) => Table.Map.TryGetValue(property, out var column) ? column : property;

        internal override object Child(string property, Type type)
        {
            if (property == "Lines" && Lines != null) return Data.Create(type, Lines);
            if (property == "Browser") return DiProxy.Create<DataBrowser>(new BrowserObject(this));
            return base.Child(property, type);
        }

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            switch (name)
            {
                case "GetByKey": return Read(args);
                case "Add": return Guard(Add);
                case "Update": return Guard(Update);
                case "Remove": return Guard(Remove);
                default: return base.Invoke(name, args, returnType);
            }
        }

        /// <summary>Runs a write and reports its failure as the DI API does: a non-zero code and the company's last error.</summary>
        internal int Guard(Action write)
        {
            try
            {
                write();
                return Company.SetError(0, string.Empty);
            }
            catch (Exception ex) when (ex is DbException || ex is InvalidOperationException || ex is FormatException || ex is InvalidCastException || ex is ArgumentException)
            {
                // Every failure gives -1 and the exception's text here, while the DI API returns
                // its own negative error code for each kind of failure; exceptions of types other
                // than those listed are not caught by this stub and escape to the caller.
                return Company.SetError(-1, ex.Message);
            }
        }

        internal virtual object[] KeyArgs() => new[] { Values.TryGetValue(Table.Key, out var key) ? key : null };

        internal virtual string KeyWhere() => Data.Quote(Table.Key) + " = ?";

        internal virtual bool Read(object[] keys)
        {
            var row = Rows($"SELECT * FROM {Data.Quote(Table.Table)} WHERE {KeyWhere()}", keys.Select(KeyValue).ToArray()).FirstOrDefault();
            if (row == null) return Loaded = false;
            Values = row;
            ClearChildren();
            if (Lines != null)
                Lines.Load(Rows($"SELECT * FROM {Data.Quote(Table.LinesTable)} WHERE {Data.Quote(Table.Key)} = ? ORDER BY {Data.Quote(Table.LineKey)}", Values[Table.Key]));
            return Loaded = true;
        }

        private object KeyValue(object key) => Table.TextKey ? Convert.ToString(key, CultureInfo.InvariantCulture) : key is string s && int.TryParse(s, out var n) ? n : key;

        internal List<Dictionary<string, object>> Rows(string sql, params object[] args)
        {
            var rows = new List<Dictionary<string, object>>();
            using (var reader = Company.Reader(sql, args))
                while (reader.Read())
                {
                    var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (var i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    rows.Add(row);
                }
            return rows;
        }

        internal virtual void Defaults() { }

        internal virtual void Add()
        {
            if (!Table.TextKey && (!Values.TryGetValue(Table.Key, out var key) || key == null || Convert.ToInt64(key) == 0))
                Values[Table.Key] = Convert.ToInt32(Company.Scalar($"SELECT COALESCE(MAX({Data.Quote(Table.Key)}), 0) + 1 FROM {Data.Quote(Table.Table)}"));
            Defaults();
            Insert(Table.Table, Values);
            if (Lines != null) WriteLines(false);
            Company.SetNewObject(Table.ObjectCode, Values[Table.Key]);
            Loaded = true;
        }

        internal virtual void Update()
        {
            if (!Loaded) throw new InvalidOperationException("The object has not been read (GetByKey) or added");
            var columns = Company.Columns(Table.Table);
            var sets = Values.Where(v => columns.ContainsKey(v.Key) && !string.Equals(v.Key, Table.Key, StringComparison.OrdinalIgnoreCase)).ToList();
            if (sets.Count > 0)
                Company.Execute($"UPDATE {Data.Quote(Table.Table)} SET {string.Join(", ", sets.Select(s => Data.Quote(columns[s.Key]) + " = ?"))} WHERE {KeyWhere()}",
                    sets.Select(s => Company.ToColumn(Table.Table, columns[s.Key], s.Value)).Concat(KeyArgs()).ToArray());
            if (Lines != null) WriteLines(true);
        }

        internal virtual void Remove()
        {
            // Any object that was read can be removed here, marketing documents such as invoices
            // included, whereas the DI API refuses to remove most posted documents.
            if (!Loaded) throw new InvalidOperationException("The object has not been read (GetByKey)");
            if (Lines != null) Company.Execute($"DELETE FROM {Data.Quote(Table.LinesTable)} WHERE {Data.Quote(Table.Key)} = ?", Values[Table.Key]);
            Company.Execute($"DELETE FROM {Data.Quote(Table.Table)} WHERE {KeyWhere()}", KeyArgs());
            Loaded = false;
        }

        internal virtual void LineDefaults(Dictionary<string, object> line) { }

        private void WriteLines(bool update)
        {
            var lineNum = 0;
            var existing = update
                ? new HashSet<int>(Rows($"SELECT {Data.Quote(Table.LineKey)} FROM {Data.Quote(Table.LinesTable)} WHERE {Data.Quote(Table.Key)} = ?", Values[Table.Key])
                    .Select(r => Convert.ToInt32(r[Table.LineKey])))
                : new HashSet<int>();
            foreach (var line in Lines.Filled)
            {
                if (!line.TryGetValue(Table.LineKey, out var num) || num == null) line[Table.LineKey] = existing.Count == 0 && !update ? lineNum : Math.Max(lineNum, existing.DefaultIfEmpty(-1).Max() + 1);
                lineNum = Convert.ToInt32(line[Table.LineKey]) + 1;
                line[Table.Key] = Values[Table.Key];
                LineDefaults(line);
                if (existing.Contains(Convert.ToInt32(line[Table.LineKey])))
                {
                    var columns = Company.Columns(Table.LinesTable);
                    var sets = line.Where(v => columns.ContainsKey(v.Key) && v.Key != Table.Key && v.Key != Table.LineKey).ToList();
                    if (sets.Count > 0)
                        Company.Execute($"UPDATE {Data.Quote(Table.LinesTable)} SET {string.Join(", ", sets.Select(s => Data.Quote(columns[s.Key]) + " = ?"))} WHERE {Data.Quote(Table.Key)} = ? AND {Data.Quote(Table.LineKey)} = ?",
                            sets.Select(s => Company.ToColumn(Table.LinesTable, columns[s.Key], s.Value)).Concat(new[] { line[Table.Key], line[Table.LineKey] }).ToArray());
                }
                else Insert(Table.LinesTable, line);
            }
            // lines deleted from the collection are deleted from the table
            var kept = Lines.Filled.Select(l => l[Table.LineKey]).ToArray();
            if (update)
                Company.Execute($"DELETE FROM {Data.Quote(Table.LinesTable)} WHERE {Data.Quote(Table.Key)} = ?"
                    + (kept.Length > 0 ? $" AND {Data.Quote(Table.LineKey)} NOT IN ({string.Join(", ", kept.Select(k => "?"))})" : string.Empty),
                    new[] { Values[Table.Key] }.Concat(kept).ToArray());
        }

        /// <summary>Inserts the values the table has columns for.</summary>
        internal void Insert(string table, Dictionary<string, object> values)
        {
            var columns = Company.Columns(table);
            if (columns.Count == 0) throw new InvalidOperationException($"Table {table} does not exist in the company database");
            var row = values.Where(v => columns.ContainsKey(v.Key)).Select(v => new KeyValuePair<string, object>(columns[v.Key], Company.ToColumn(table, columns[v.Key], v.Value)))
                .Where(v => v.Value != null).ToList();
            Company.Execute($"INSERT INTO {Data.Quote(table)} ({string.Join(", ", row.Select(r => Data.Quote(r.Key)))}) VALUES ({string.Join(", ", row.Select(r => "?"))})",
                row.Select(r => r.Value).ToArray());
        }

        /// <summary>The object in the DI API's XML form: one section for the header, one for the lines.</summary>
        internal void ReadXml(string xml)
        {
            var document = XDocument.Parse(xml);
            var sections = document.Root.Name.LocalName == "BOM" ? document.Root.Elements("BO").Elements() : document.Root.Elements();
            foreach (var section in sections)
            {
                var name = section.Name.LocalName;
                if (name == "AdmInfo") continue;
                var rows = section.Elements("row").Select(r => r.Elements().ToDictionary(e => e.Name.LocalName, e => (object)e.Value, StringComparer.OrdinalIgnoreCase)).ToList();
                if (Lines != null && name.EndsWith("_Lines", StringComparison.Ordinal))
                {
                    Lines.Load(rows.Select(r => r.ToDictionary(p => Lines.Column(p.Key), p => p.Value, StringComparer.OrdinalIgnoreCase)));
                }
                else if (rows.Count > 0 && (name == "Documents" || name == Table.Table || name == GetType().Name || rows.Count == 1 && !name.Contains("_")))
                {
                    foreach (var pair in rows[0]) Set(pair.Key, pair.Value);
                }
            }
        }
    }

    internal sealed class BrowserObject : DiObject
    {
        private readonly RowObject _owner;
        internal BrowserObject(RowObject owner) : base(owner.Company) => _owner = owner;

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            // The first argument may be inline XML or a file path here; the DI API's
            // Browser.ReadXml takes a file name and an index, and this stub ignores the index.
            if (name != "ReadXml") return base.Invoke(name, args, returnType);
            var xml = Convert.ToString(args[0]);
            _owner.ReadXml(xml.TrimStart().StartsWith("<") ? xml : System.IO.File.ReadAllText(xml));
            return null;
        }
    }

    /// <summary>A marketing document: header and lines, numbered per table; Cancel and Close change its status.</summary>
    internal sealed class DocumentObject : RowObject
    {
        private readonly BoObjectTypes _type;

        internal DocumentObject(Company company, BoObjectTypes type)
            : base(company, ObjectTable.Document(ObjectTable.DocumentPrefixes[type], ((int)type).ToString(CultureInfo.InvariantCulture)))
        {
            _type = type;
            Values["ObjType"] = type == BoObjectTypes.oDrafts ? null : Table.ObjectCode;
        }

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            switch (name)
            {
                case "Cancel": return Guard(() => Status("C", "Y"));
                case "Close": return Guard(() => Status("C", null));
                case "CreateCancellationDocument": return CancellationDocument();
                case "SaveDraftToDocument": return Guard(SaveDraftToDocument);
                case "CopyToWithResult":
                    var copy = (DocumentObject)((DiProxy)args[0]).Target;
                    return Guard(() => CopyTo(copy)) == 0 ? Convert.ToInt32(copy.Values["DocEntry"]) : -1;
                // Reports success without looking up any approval procedure, unlike the DI API,
                // which checks the approval templates that apply to the document.
                case "GetApprovalTemplates": return 0;
                default: return base.Invoke(name, args, returnType);
            }
        }

        internal override void Defaults()
        {
            var today = DateTime.Today;
            if (!Values.ContainsKey("DocNum") || Values["DocNum"] == null || Convert.ToInt64(Values["DocNum"]) == 0)
                Values["DocNum"] = Convert.ToInt32(Company.Scalar($"SELECT COALESCE(MAX(\"DocNum\"), 0) + 1 FROM {Data.Quote(Table.Table)}"));
            if (!Values.ContainsKey("ObjType") || Values["ObjType"] == null) Values["ObjType"] = Table.ObjectCode;
            foreach (var date in new[] { "DocDate", "DocDueDate", "TaxDate" })
                if (!Values.ContainsKey(date) || Values[date] == null || Data.To(Values[date], typeof(DateTime)).Equals(default(DateTime))) Values[date] = today;
            if (!Values.ContainsKey("CardName") && Values.TryGetValue("CardCode", out var card) && card != null)
                Values["CardName"] = Company.Scalar("SELECT \"CardName\" FROM \"OCRD\" WHERE \"CardCode\" = ?", card);
            if (Empty(Values, "GroupNum") && !Empty(Values, "CardCode"))
                Values["GroupNum"] = Company.Scalar("SELECT \"GroupNum\" FROM \"OCRD\" WHERE \"CardCode\" = ?", Values["CardCode"]);
            // the partner's currency; a partner in all currencies (##) is billed in the local one
            if (Empty(Values, "DocCur") && !Empty(Values, "CardCode"))
                Values["DocCur"] = Company.Scalar("SELECT CASE WHEN COALESCE(P.\"Currency\", '##') = '##' THEN A.\"MainCurncy\" ELSE P.\"Currency\" END"
                    + " FROM \"OCRD\" P, \"OADM\" A WHERE P.\"CardCode\" = ?", Values["CardCode"]);
            foreach (var line in Lines.Filled)
            {
                FromBaseLine(line);
                ItemUnit(line);
                var quantity = Number(line, "Quantity", 1);
                var price = line.ContainsKey("Price") ? Number(line, "Price", 0)
                    : !line.ContainsKey("PriceBefDi") && line.ContainsKey("LineTotal") ? Number(line, "LineTotal", 0) / quantity
                    : Number(line, "PriceBefDi", 0) * (1 - Number(line, "DiscPrcnt", 0) / 100);
                line["Quantity"] = quantity;
                line["Price"] = price;
                if (!line.ContainsKey("Dscription") && line.TryGetValue("ItemCode", out var item) && item != null)
                    line["Dscription"] = Company.Scalar("SELECT \"ItemName\" FROM \"OITM\" WHERE \"ItemCode\" = ?", item);
                if (!line.ContainsKey("PriceBefDi")) line["PriceBefDi"] = price;
                if (!line.ContainsKey("LineTotal")) line["LineTotal"] = Math.Round(quantity * price, 2);
                if (!line.ContainsKey("OpenQty")) line["OpenQty"] = quantity;
            }
            if (!Values.ContainsKey("DocTotal") || Values["DocTotal"] == null)
                Values["DocTotal"] = Lines.Filled.Sum(l => Number(l, "LineTotal", 0)) * (1 - Number(Values, "DiscPrcnt", 0) / 100);
            Values["CreateDate"] = today;
        }

        internal override void LineDefaults(Dictionary<string, object> line)
        {
            line["ObjType"] = Values["ObjType"];
            if (!line.ContainsKey("DocDate")) line["DocDate"] = Values["DocDate"];
            if (!line.ContainsKey("VisOrder")) line["VisOrder"] = line["LineNum"];
        }

        private static double Number(Dictionary<string, object> row, string name, double fallback)
            => row.TryGetValue(name, out var v) && v != null && !(v is string s && s.Length == 0) ? Convert.ToDouble(v, CultureInfo.InvariantCulture) : fallback;

        private void Status(string status, string canceled)
        {
            if (!Loaded) throw new InvalidOperationException("The document has not been read (GetByKey)");
            if (Convert.ToString(Values["DocStatus"]) == "C") throw new InvalidOperationException("The document is already closed");
            Values["DocStatus"] = status;
            if (canceled != null) { Values["CANCELED"] = canceled; Values["CancelDate"] = DateTime.Today; }
            Company.Execute($"UPDATE {Data.Quote(Table.Table)} SET \"DocStatus\" = ?{(canceled != null ? ", \"CANCELED\" = ?" : string.Empty)} WHERE \"DocEntry\" = ?",
                canceled != null ? new[] { status, canceled, Values["DocEntry"] } : new[] { status, Values["DocEntry"] });
            Company.Execute($"UPDATE {Data.Quote(Table.LinesTable)} SET \"LineStatus\" = 'C' WHERE \"DocEntry\" = ?", Values["DocEntry"]);
            foreach (var line in Lines.Rows) line["LineStatus"] = "C";
        }

        /// <summary>The cancellation of a read document: a new document of its kind with its lines, based on it; adding it cancels the original.</summary>
        private Documents CancellationDocument()
        {
            if (!Loaded) return null;
            var cancel = new DocumentObject(Company, _type) { CancelsDocEntry = Values["DocEntry"] };
            foreach (var pair in Values)
                if (pair.Key != "DocEntry" && pair.Key != "DocNum") cancel.Values[pair.Key] = pair.Value;
            cancel.Values["CANCELED"] = "C";
            cancel.Lines.Load(Lines.Filled.Select(l => new Dictionary<string, object>(l, StringComparer.OrdinalIgnoreCase)
                { ["BaseEntry"] = Values["DocEntry"], ["BaseLine"] = l["LineNum"], ["BaseType"] = Convert.ToInt32(Table.ObjectCode) }));
            return DiProxy.Create<Documents>(cancel);
        }

        internal object CancelsDocEntry;

        internal override void Add()
        {
            // Adding a document here writes only its rows, the draw on base lines and the serial
            // tables; the DI API also updates warehouse stock quantities and posts journal entries
            // for documents that move stock or post to accounts.
            base.Add();
            if (CancelsDocEntry != null)
                Company.Execute($"UPDATE {Data.Quote(Table.Table)} SET \"CANCELED\" = 'Y', \"DocStatus\" = 'C' WHERE \"DocEntry\" = ?", CancelsDocEntry);
            if (_type == BoObjectTypes.oDrafts) return;
            for (var i = 0; i < Lines.Rows.Count; i++)
                if (Lines.Rows[i].Count > 0)
                {
                    if (Lines.ChildSets[i].TryGetValue("SerialNumbers", out var serials) && serials is LineSet set && set.Filled.Any()) AddSerials(Lines.Rows[i], set);
                    if (CancelsDocEntry == null) DrawBaseLine(Lines.Rows[i]);
                }
        }

        /// <summary>Line fields the ERP carries over from the base document's line when the target line leaves them out.</summary>
        private static readonly string[] Carried = { "ItemCode", "Dscription", "Usage", "UomEntry", "UomCode", "unitMsr", "NumPerMsr", "WhsCode", "Project",
            "TaxCode", "CFOPCode", "CSTCode", "OcrCode", "OcrCode2", "OcrCode3", "OcrCode4", "OcrCode5" };

        /// <summary>Documents that count in purchase units (the rest, in sales units).</summary>
        private static readonly string[] Purchasing = { "18", "19", "20", "21", "22", "163", "164", "204", "234000032", "540000006", "1470000113" };

        private static bool Empty(Dictionary<string, object> row, string name)
            => !row.TryGetValue(name, out var v) || v == null || v is string s && s.Length == 0;

        /// <summary>The base document's line a line is based on (BaseType, BaseEntry, BaseLine), or null.</summary>
        private static string BaseTable(Dictionary<string, object> line)
            => Empty(line, "BaseEntry") || Empty(line, "BaseType") || Convert.ToInt32(line["BaseEntry"]) <= 0
               || !ObjectTable.DocumentPrefixes.TryGetValue((BoObjectTypes)Convert.ToInt32(line["BaseType"]), out var prefix) ? null : prefix;

        private void FromBaseLine(Dictionary<string, object> line)
        {
            var prefix = BaseTable(line);
            if (prefix == null) return;
            var baseLine = Rows($"SELECT * FROM {Data.Quote(prefix + "1")} WHERE \"DocEntry\" = ? AND \"LineNum\" = ?",
                Convert.ToInt32(line["BaseEntry"]), Empty(line, "BaseLine") ? 0 : Convert.ToInt32(line["BaseLine"])).FirstOrDefault();
            if (baseLine == null) return;
            foreach (var pair in baseLine)
                if ((Carried.Contains(pair.Key) || pair.Key.StartsWith("U_", StringComparison.Ordinal)) && Empty(line, pair.Key)) line[pair.Key] = pair.Value;
            if (Empty(line, "Quantity")) line["Quantity"] = baseLine["OpenQty"];
            if (Empty(line, "Price") && Empty(line, "PriceBefDi") && Empty(line, "LineTotal"))
                foreach (var name in new[] { "Price", "PriceBefDi", "DiscPrcnt" }) line[name] = baseLine[name];
        }

        /// <summary>A line with an item and no unit counts in the item's purchase or sales unit (a manual unit: the item's unit text).</summary>
        private void ItemUnit(Dictionary<string, object> line)
        {
            if (Empty(line, "ItemCode") || !Empty(line, "UomCode")) return;
            var purchase = Purchasing.Contains(Convert.ToString(Values["ObjType"], CultureInfo.InvariantCulture));
            var item = Rows($"SELECT \"UgpEntry\", {(purchase ? "\"PUoMEntry\", \"BuyUnitMsr\"" : "\"SUoMEntry\", \"SalUnitMsr\"")} FROM \"OITM\" WHERE \"ItemCode\" = ?",
                line["ItemCode"]).FirstOrDefault();
            if (item == null) return;
            var entry = !Empty(line, "UomEntry") && Convert.ToInt32(line["UomEntry"]) != 0 ? line["UomEntry"] : item[purchase ? "PUoMEntry" : "SUoMEntry"];
            var unit = Empty(item, "UgpEntry") || Convert.ToInt32(item["UgpEntry"]) == -1 || entry == null ? null
                : Rows("SELECT \"UomCode\", \"UomName\" FROM \"OUOM\" WHERE \"UomEntry\" = ?", Convert.ToInt32(entry)).FirstOrDefault();
            line["UomEntry"] = unit == null ? -1 : Convert.ToInt32(entry);
            line["UomCode"] = unit == null ? "Manual" : unit["UomCode"];
            if (Empty(line, "unitMsr")) line["unitMsr"] = unit == null ? item[purchase ? "BuyUnitMsr" : "SalUnitMsr"] : unit["UomName"];
        }

        /// <summary>The line's open quantity drawn from its base line; a base line drawn in full is closed, and its document with its last line.</summary>
        private void DrawBaseLine(Dictionary<string, object> line)
        {
            var prefix = BaseTable(line);
            if (prefix == null) return;
            var entry = Convert.ToInt32(line["BaseEntry"]);
            Company.Execute($"UPDATE {Data.Quote(prefix + "1")} SET \"OpenQty\" = GREATEST(\"OpenQty\" - ?, 0), \"TargetType\" = ?, \"TrgetEntry\" = ?,"
                + " \"LineStatus\" = CASE WHEN \"OpenQty\" - ? <= 0 THEN 'C' ELSE \"LineStatus\" END WHERE \"DocEntry\" = ? AND \"LineNum\" = ?",
                Number(line, "Quantity", 0), Convert.ToInt32(Table.ObjectCode), Values["DocEntry"], Number(line, "Quantity", 0), entry,
                Empty(line, "BaseLine") ? 0 : Convert.ToInt32(line["BaseLine"]));
            Company.Execute($"UPDATE {Data.Quote("O" + prefix)} SET \"DocStatus\" = 'C' WHERE \"DocEntry\" = ?"
                + $" AND NOT EXISTS (SELECT 1 FROM {Data.Quote(prefix + "1")} WHERE \"DocEntry\" = ? AND \"LineStatus\" = 'O')", entry, entry);
        }

        /// <summary>Documents that take serials out of stock, and those that bring them in (the others only name them).</summary>
        private static readonly string[] StockOut = { "13", "15", "21", "19", "60" }, StockIn = { "14", "16", "18", "20", "59" };

        /// <summary>
        /// The serial numbers of a line, kept as the ERP keeps them: the line's item transaction (OITL) with one row per serial
        /// (ITL1) pointing at the serial's master data (OSRN, made for a new serial number); the warehouse's quantity of each
        /// serial (OSRQ) and the serial's place and status (OSRI) follow the documents that move stock.
        /// </summary>
        private void AddSerials(Dictionary<string, object> line, LineSet serials)
        {
            var objType = Convert.ToInt32(Table.ObjectCode);
            var sign = StockOut.Contains(Table.ObjectCode) ? -1 : StockIn.Contains(Table.ObjectCode) ? 1 : 0;
            var logEntry = Convert.ToInt32(Company.Scalar("SELECT COALESCE(MAX(\"LogEntry\"), 0) + 1 FROM \"OITL\""));
            Company.Execute("INSERT INTO \"OITL\" (\"LogEntry\", \"ItemCode\", \"DocEntry\", \"DocLine\", \"DocType\", \"DocQty\", \"ApplyEntry\", \"ApplyLine\","
                + " \"ApplyType\", \"BaseType\", \"BaseEntry\", \"BaseLine\", \"LocCode\", \"StockEff\", \"CardCode\", \"CardName\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                logEntry, line["ItemCode"], Values["DocEntry"], line["LineNum"], objType, serials.Filled.Count() * (sign == 0 ? 1 : sign), Values["DocEntry"],
                line["LineNum"], objType, Empty(line, "BaseType") ? -1 : Convert.ToInt32(line["BaseType"]), Empty(line, "BaseEntry") ? null : line["BaseEntry"],
                Empty(line, "BaseLine") ? null : line["BaseLine"], Empty(line, "WhsCode") ? null : line["WhsCode"], (short)(sign == 0 ? 0 : 1),
                Values.TryGetValue("CardCode", out var card) ? card : null, Values.TryGetValue("CardName", out var name) ? name : null);
            foreach (var serial in serials.Filled)
            {
                var sysNumber = Empty(serial, "SystemSerialNumber") ? 0 : Convert.ToInt32(serial["SystemSerialNumber"]);
                var dist = serial.TryGetValue("InternalSerialNumber", out var text) ? Convert.ToString(text) : null;
                var master = Rows("SELECT \"SysNumber\", \"AbsEntry\" FROM \"OSRN\" WHERE \"ItemCode\" = ? AND " + (sysNumber > 0 ? "\"SysNumber\" = ?" : "\"DistNumber\" = ?"),
                    line["ItemCode"], sysNumber > 0 ? (object)sysNumber : dist).FirstOrDefault();
                if (master == null)
                {
                    master = new Dictionary<string, object>
                    {
                        ["SysNumber"] = Convert.ToInt32(Company.Scalar("SELECT COALESCE(MAX(\"SysNumber\"), 0) + 1 FROM \"OSRN\" WHERE \"ItemCode\" = ?", line["ItemCode"])),
                        ["AbsEntry"] = Convert.ToInt32(Company.Scalar("SELECT COALESCE(MAX(\"AbsEntry\"), 0) + 1 FROM \"OSRN\"")),
                    };
                    Company.Execute("INSERT INTO \"OSRN\" (\"ItemCode\", \"SysNumber\", \"DistNumber\", \"AbsEntry\") VALUES (?, ?, ?, ?)",
                        line["ItemCode"], master["SysNumber"], dist, master["AbsEntry"]);
                }
                Company.Execute("INSERT INTO \"ITL1\" (\"LogEntry\", \"ItemCode\", \"SysNumber\", \"Quantity\", \"MdAbsEntry\") VALUES (?, ?, ?, ?, ?)",
                    logEntry, line["ItemCode"], master["SysNumber"], sign == 0 ? 1 : sign, master["AbsEntry"]);
                if (sign == 0 || Empty(line, "WhsCode")) continue;
                // The serial's place (OSRI): in the warehouse and available (0) after a document that brings it in, out (1) after one that takes it out.
                if (Company.Execute("UPDATE \"OSRI\" SET \"WhsCode\" = ?, \"Status\" = ?, \"IntrSerial\" = (SELECT \"DistNumber\" FROM \"OSRN\" WHERE \"ItemCode\" = ? AND \"SysNumber\" = ?),"
                        + " \"SuppSerial\" = (SELECT \"MnfSerial\" FROM \"OSRN\" WHERE \"ItemCode\" = ? AND \"SysNumber\" = ?) WHERE \"ItemCode\" = ? AND \"SysSerial\" = ?",
                        line["WhsCode"], (short)(sign > 0 ? 0 : 1), line["ItemCode"], master["SysNumber"], line["ItemCode"], master["SysNumber"], line["ItemCode"], master["SysNumber"]) == 0)
                    Company.Execute("INSERT INTO \"OSRI\" (\"ItemCode\", \"SysSerial\", \"IntrSerial\", \"SuppSerial\", \"ItemName\", \"WhsCode\", \"Status\") SELECT N.\"ItemCode\", N.\"SysNumber\","
                        + " N.\"DistNumber\", N.\"MnfSerial\", I.\"ItemName\", ?, ? FROM \"OSRN\" N LEFT JOIN \"OITM\" I ON I.\"ItemCode\" = N.\"ItemCode\" WHERE N.\"ItemCode\" = ? AND N.\"SysNumber\" = ?",
                        line["WhsCode"], (short)(sign > 0 ? 0 : 1), line["ItemCode"], master["SysNumber"]);
                if (Company.Execute("UPDATE \"OSRQ\" SET \"Quantity\" = \"Quantity\" + ? WHERE \"ItemCode\" = ? AND \"SysNumber\" = ? AND \"WhsCode\" = ?",
                        sign, line["ItemCode"], master["SysNumber"], line["WhsCode"]) == 0)
                    Company.Execute("INSERT INTO \"OSRQ\" (\"AbsEntry\", \"ItemCode\", \"SysNumber\", \"WhsCode\", \"Quantity\") VALUES (?, ?, ?, ?, ?)",
                        Convert.ToInt32(Company.Scalar("SELECT COALESCE(MAX(\"AbsEntry\"), 0) + 1 FROM \"OSRQ\"")), line["ItemCode"], master["SysNumber"], line["WhsCode"], Math.Max(sign, 0));
            }
        }

        internal override bool Read(object[] keys)
        {
            if (!base.Read(keys) || _type == BoObjectTypes.oDrafts) return Loaded;
            for (var i = 0; i < Lines.Rows.Count; i++)
            {
                if (Lines.Rows[i].Count == 0) continue;
                var serials = Rows("SELECT N.\"DistNumber\" AS \"InternalSerialNumber\", N.\"SysNumber\" AS \"SystemSerialNumber\" FROM \"OITL\" L"
                    + " JOIN \"ITL1\" I ON I.\"LogEntry\" = L.\"LogEntry\" JOIN \"OSRN\" N ON N.\"ItemCode\" = I.\"ItemCode\" AND N.\"SysNumber\" = I.\"SysNumber\""
                    + " WHERE L.\"DocType\" = ? AND L.\"DocEntry\" = ? AND L.\"DocLine\" = ? ORDER BY N.\"SysNumber\"",
                    Convert.ToInt32(Table.ObjectCode), Values["DocEntry"], Lines.Rows[i]["LineNum"]);
                if (serials.Count == 0) continue;
                var set = new LineSet(Company);
                set.Load(serials);
                Lines.ChildSets[i]["SerialNumbers"] = set;
            }
            return Loaded;
        }

        /// <summary>A draft becomes the document of the kind it stands for; the draft is closed.</summary>
        private void SaveDraftToDocument()
        {
            if (_type != BoObjectTypes.oDrafts || !Loaded) throw new InvalidOperationException("Only a read draft can be saved as a document");
            var target = new DocumentObject(Company, (BoObjectTypes)Convert.ToInt32(Values["ObjType"]));
            CopyTo(target, false);
            target.Values["draftKey"] = Values["DocEntry"];
            target.Add();
            Company.Execute("UPDATE \"ODRF\" SET \"DocStatus\" = 'C' WHERE \"DocEntry\" = ?", Values["DocEntry"]);
        }

        private void CopyTo(DocumentObject target, bool add = true)
        {
            foreach (var pair in Values)
                if (pair.Key != "DocEntry" && pair.Key != "DocNum" && pair.Key != "ObjType" && !target.Values.ContainsKey(pair.Key)) target.Values[pair.Key] = pair.Value;
            if (!target.Lines.Filled.Any())
                target.Lines.Load(Lines.Filled.Select(l => new Dictionary<string, object>(l, StringComparer.OrdinalIgnoreCase)
                    { ["DocEntry"] = null, ["ObjType"] = null, ["BaseEntry"] = Values["DocEntry"], ["BaseLine"] = l["LineNum"], ["BaseType"] = Convert.ToInt32(Table.ObjectCode) }));
            if (add) target.Add();
        }
    }

    /// <summary>Makes the object GetBusinessObject hands out for a kind.</summary>
    internal static class BusinessObjects
    {
        private static ObjectTable Master(string table, string key, bool textKey, string code, params string[] map)
            => new ObjectTable { Table = table, Key = key, TextKey = textKey, ObjectCode = code, Map = ObjectTable.Pairs(map) };

        internal static object Create(Company company, BoObjectTypes type)
        {
            if (ObjectTable.DocumentPrefixes.ContainsKey(type)) return DiProxy.Create<Documents>(new DocumentObject(company, type));
            switch (type)
            {
                case BoObjectTypes.BoRecordset: return DiProxy.Create<Recordset>(new RecordsetObject(company));
                case BoObjectTypes.oBusinessPartners: return DiProxy.Create<BusinessPartners>(new RowObject(company, Master("OCRD", "CardCode", true, "2")));
                case BoObjectTypes.oItems: return DiProxy.Create<Items>(new RowObject(company, Master("OITM", "ItemCode", true, "4")));
                case BoObjectTypes.oItemGroups: return DiProxy.Create<ItemGroups>(new RowObject(company, Master("OITB", "ItmsGrpCod", false, "52", "GroupName=ItmsGrpNam")));
                case BoObjectTypes.oContacts: return DiProxy.Create<Contacts>(new RowObject(company, Master("OCPR", "CntctCode", false, "33")));
                case BoObjectTypes.oServiceCalls: return DiProxy.Create<ServiceCalls>(new RowObject(company, Master("OSCL", "callID", false, "191")));
                case BoObjectTypes.oAlternateCatNum: return DiProxy.Create<AlternateCatNum>(new RowObject(company, Master("OSCN", "ItemCode", true, "206")));
                case BoObjectTypes.oUserQueries: return DiProxy.Create<UserQueries>(new RowObject(company, Master("OUQR", "IntrnalKey", false, "160",
                    "Query=QString", "QueryDescription=QName", "QueryCategory=QCategory")));
                case BoObjectTypes.oQueryCategories: return DiProxy.Create<QueryCategories>(new RowObject(company, Master("OQCN", "CategoryId", false, "161", "Name=CatName")));
                case BoObjectTypes.oFormattedSearches: return DiProxy.Create<FormattedSearches>(new RowObject(company, Master("CSHS", "IndexID", false, "170",
                    "ColumnID=ColID", "QueryID=QueryId", "Action=ActionT")));
                case BoObjectTypes.oUserPermissionTree: return DiProxy.Create<UserPermissionTree>(new RowObject(company, Master("OUPT", "PermId", true, "220",
                    "PermissionID=PermId", "ParentID=ParentId")));
                case BoObjectTypes.oJournalEntries: return DiProxy.Create<JournalEntries>(new JournalObject(company));
                case BoObjectTypes.oAttachments2: return DiProxy.Create<Attachments2>(new RowObject(company, new ObjectTable
                {
                    Table = "OATC", Key = "AbsEntry", LinesTable = "ATC1", LineKey = "Line", ObjectCode = "221",
                    LineMap = ObjectTable.Pairs("SourcePath=srcPath", "FileExtension=FileExt"),
                }));
                case BoObjectTypes.oUserTables: return DiProxy.Create<UserTablesMD>(new UserTablesMDObject(company));
                case BoObjectTypes.oUserFields: return DiProxy.Create<UserFieldsMD>(new UserFieldsMDObject(company));
                case BoObjectTypes.oUserObjectsMD: return DiProxy.Create<UserObjectsMD>(new UserObjectsMDObject(company));
                // Kinds not listed throw NotSupportedException in this stub, whereas the DI API's
                // GetBusinessObject hands out objects for these kinds as well.
                default: throw new NotSupportedException($"Business object {type} is not available in this stand-in");
            }
        }
    }

    /// <summary>A journal entry (OJDT/JDT1); Cancel adds the reversing entry.</summary>
    internal sealed class JournalObject : RowObject
    {
        internal JournalObject(Company company) : base(company, new ObjectTable
        {
            Table = "OJDT", Key = "TransId", LinesTable = "JDT1", LineKey = "Line_ID", ObjectCode = "30",
            Map = ObjectTable.Pairs("ReferenceDate=RefDate", "DueDate=DueDate", "TaxDate=TaxDate"),
            LineMap = ObjectTable.Pairs("AccountCode=Account", "ProjectCode=Project", "CostingCode=ProfitCode", "CostingCode2=OcrCode2",
                "CostingCode3=OcrCode3", "CostingCode4=OcrCode4", "CostingCode5=OcrCode5", "FCDebit=FCDebit", "FCCredit=FCCredit", "BPLID=BPLId",
                "TaxPostAccount=TaxPostAcc"),
        }) { }

        internal override void Defaults()
        {
            if (!Values.ContainsKey("RefDate")) Values["RefDate"] = DateTime.Today;
            Values["TransType"] = "30";
            foreach (var line in Lines.Filled)
            {
                if (!line.ContainsKey("ShortName") && line.TryGetValue("Account", out var account)) line["ShortName"] = account;
                if (!line.ContainsKey("RefDate")) line["RefDate"] = Values["RefDate"];
            }
            var debit = Lines.Filled.Sum(l => l.TryGetValue("Debit", out var d) && d != null ? Convert.ToDecimal(d) : 0);
            var credit = Lines.Filled.Sum(l => l.TryGetValue("Credit", out var c) && c != null ? Convert.ToDecimal(c) : 0);
            if (Math.Round(debit - credit, 2) != 0) throw new InvalidOperationException($"Journal entry is unbalanced (debit {debit}, credit {credit})");
        }

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            if (name != "Cancel") return base.Invoke(name, args, returnType);
            return Guard(() =>
            {
                if (!Loaded) throw new InvalidOperationException("The journal entry has not been read (GetByKey)");
                var reversal = new JournalObject(Company);
                foreach (var pair in Values) if (pair.Key != "TransId") reversal.Values[pair.Key] = pair.Value;
                reversal.Values["BaseRef"] = Convert.ToString(Values["TransId"]);
                reversal.Lines.Load(Lines.Filled.Select(l => new Dictionary<string, object>(l, StringComparer.OrdinalIgnoreCase)
                    { ["TransId"] = null, ["Line_ID"] = null, ["Debit"] = l.TryGetValue("Credit", out var c) ? c : 0, ["Credit"] = l.TryGetValue("Debit", out var d) ? d : 0 }));
                reversal.Add();
            });
        }
    }

    /// <summary>Runs a query and reads its rows with a cursor.</summary>
    internal sealed class RecordsetObject : DiObject
    {
        private readonly List<string> _names = new List<string>();
        private readonly List<Dictionary<string, object>> _rows = new List<Dictionary<string, object>>();
        private int _position;

        internal RecordsetObject(Company company) : base(company) => Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal override object Get(string property)
        {
            switch (property)
            {
                case "EoF": return _position >= _rows.Count;
                case "BoF": return _position <= 0;
                case "RecordCount": return _rows.Count;
                default: return base.Get(property);
            }
        }

        internal override object Child(string property, Type type)
            => property == "Fields" ? DiProxy.Create<Fields>(new FieldsObject(this)) : base.Child(property, type);

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            switch (name)
            {
                case "DoQuery":
                    _names.Clear();
                    _rows.Clear();
                    try
                    {
                        using (var reader = Company.Reader(Convert.ToString(args[0])))
                        {
                            for (var i = 0; i < reader.FieldCount; i++) _names.Add(reader.GetName(i));
                            while (reader.Read())
                            {
                                var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                                for (var i = reader.FieldCount - 1; i >= 0; i--) row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                                _rows.Add(_names.ToDictionary(n => n, n => row[n], StringComparer.OrdinalIgnoreCase));
                            }
                        }
                    }
                    catch (DbException ex)
                    {
                        Company.SetError(-1, ex.Message);
                        // A failing query rethrows the ADO.NET DbException after setting the last
                        // error; the DI API raises a COMException instead.
                        throw;
                    }
                    Move(0);
                    return null;
                case "MoveFirst": Move(0); return null;
                case "MoveNext": Move(_position + 1); return null;
                case "MovePrevious": Move(_position - 1); return null;
                case "MoveLast": Move(_rows.Count - 1); return null;
                default: return base.Invoke(name, args, returnType);
            }
        }

        private void Move(int position)
        {
            _position = Math.Max(0, Math.Min(position, _rows.Count));
            Values = _position < _rows.Count ? _rows[_position] : _names.ToDictionary(n => n, n => (object)null, StringComparer.OrdinalIgnoreCase);
        }
    }
}
