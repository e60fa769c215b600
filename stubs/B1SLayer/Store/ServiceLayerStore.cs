// Stand-in for the ERP's Service Layer server, shared by the B1SLayer and SapHanaServiceLayerClient stand-ins: the OData requests their callers send, run in-process on the company database (the same rows the DI API stand-in reads).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Sap.Data.Hana;

namespace ServiceLayerStandIn
{
    /// <summary>
    /// An error as the Service Layer answers it: the ERP's code and message.
    /// </summary>
    internal sealed class ServiceLayerStoreException : Exception
    {
        public ServiceLayerStoreException(string code, string message, int status = 400) : base(message)
        {
            Code = code;
            Status = status;
        }

        public string Code { get; }
        public int Status { get; }
    }

    /// <summary>
    /// One session of a company database and user. Requests are "Entity", "Entity(key)", "Entity(key)/Close|Cancel" or
    /// a service name, with $select, $filter, $orderby, $top and $skip. The database is reached with the HANA
    /// connection string in SERVICELAYER_DB_CONNECTION (default: the local company database stand-in); the schema is
    /// the company database.
    /// </summary>
    internal sealed class ServiceLayerStore
    {
        public const int SessionTimeoutMinutes = 30;

        private const string DefaultDbConnection = "Server=127.0.0.1:5432;UserID=SYSTEM;Password=Manager1";

        private readonly string _companyDb;
        private readonly string _userName;
        private readonly string _password;
        private int? _userId;

        public ServiceLayerStore(string serviceLayerRoot, string companyDb, string userName, string password)
        {
            ServiceLayerRoot = serviceLayerRoot;
            _companyDb = companyDb;
            _userName = userName;
            _password = password;
        }

        public string ServiceLayerRoot { get; }

        #region Entities

        private sealed class Entity
        {
            public string Table;
            public string Lines;
            public string ObjType;
            public string Key;
            public Dictionary<string, string> Fields;
        }

        private static readonly Dictionary<string, string> HeaderFields = Map(
            "DocEntry=DocEntry", "DocNum=DocNum", "DocType=DocType", "Cancelled=CANCELED", "DocumentStatus=DocStatus",
            "Confirmed=Confirmed", "DocDate=DocDate", "DocDueDate=DocDueDate", "TaxDate=TaxDate", "RequriedDate=ReqDate",
            "CancelDate=CancelDate", "CardCode=CardCode", "CardName=CardName", "NumAtCard=NumAtCard", "DocCurrency=DocCur",
            "DocRate=DocRate", "DocTotal=DocTotal", "DocTotalFc=DocTotalFC", "VatSum=VatSum", "DiscountPercent=DiscPrcnt",
            "TotalDiscount=DiscSum", "PaidToDate=PaidToDate", "Comments=Comments", "JournalMemo=JrnlMemo",
            "PaymentGroupCode=GroupNum", "PaymentMethod=PeyMethod", "SalesPersonCode=SlpCode", "DocumentsOwner=OwnerCode",
            "BPL_IDAssignedToInvoice=BPLId", "BPLName=BPLName", "Project=Project", "Series=Series", "Address=Address",
            "Address2=Address2", "TransNum=TransId", "Reference1=Ref1", "CreationDate=CreateDate", "UpdateDate=UpdateDate",
            "ControlAccount=CtlAccount", "Printed=Printed", "HandWritten=Handwrtten", "DocObjectCode=ObjType");

        private static readonly Dictionary<string, string> LineFields = Map(
            "DocEntry=DocEntry", "LineNum=LineNum", "VisualOrder=VisOrder", "LineStatus=LineStatus", "TargetType=TargetType",
            "TargetEntry=TrgetEntry", "BaseType=BaseType", "BaseEntry=BaseEntry", "BaseLine=BaseLine", "ItemCode=ItemCode",
            "ItemDescription=Dscription", "Quantity=Quantity", "RemainingOpenQuantity=OpenQty", "Price=Price", "UnitPrice=PriceBefDi",
            "DiscountPercent=DiscPrcnt", "DiscPrcnt=DiscPrcnt", "LineTotal=LineTotal", "RowTotalFC=TotalFrgn", "TaxTotal=VatSum",
            "Currency=Currency", "Rate=Rate", "WarehouseCode=WhsCode", "AccountCode=AcctCode", "TaxCode=TaxCode", "Usage=Usage",
            "CFOPCode=CFOPCode", "CSTCode=CSTCode", "UoMEntry=UomEntry", "UoMCode=UomCode", "MeasureUnit=unitMsr",
            "UnitsOfMeasurment=NumPerMsr", "ProjectCode=Project", "CostingCode=OcrCode", "CostingCode2=OcrCode2",
            "CostingCode3=OcrCode3", "CostingCode4=OcrCode4", "CostingCode5=OcrCode5", "COGSCostingCode=OcrCode",
            "COGSCostingCode2=OcrCode2", "COGSCostingCode3=OcrCode3", "COGSCostingCode4=OcrCode4", "COGSCostingCode5=OcrCode5",
            "SalesPersonCode=SlpCode", "ShipDate=ShipDate", "RequiredDate=PQTReqDate", "FreeText=FreeTxt", "ItemDetails=Text",
            "LineVendor=LineVendor", "ItemType=ItemType", "WTLiable=WtLiable");

        /// <summary>Values the Service Layer names and the one-letter codes the tables hold.</summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Codes = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase)
        {
            { "DocStatus", Map("bost_Open=O", "bost_Close=C", "bost_Paid=C", "bost_Delivered=C") },
            { "LineStatus", Map("bost_Open=O", "bost_Close=C") },
            { "CANCELED", Map("tYES=Y", "tNO=N") }, { "Confirmed", Map("tYES=Y", "tNO=N") }, { "Printed", Map("tYES=Y", "tNO=N") },
            { "Handwrtten", Map("tYES=Y", "tNO=N") }, { "WtLiable", Map("tYES=Y", "tNO=N") }, { "Active", Map("tYES=Y", "tNO=N") },
            { "DocType", Map("dDocument_Items=I", "dDocument_Service=S") },
        };

        /// <summary>Entities (after the field maps they use): documents: header table, lines table and object type.</summary>
        private static readonly Dictionary<string, Entity> Entities = new Dictionary<string, Entity>(StringComparer.OrdinalIgnoreCase)
        {
            { "Quotations", Doc("QUT", "23") }, { "Orders", Doc("RDR", "17") }, { "Invoices", Doc("INV", "13") },
            { "DeliveryNotes", Doc("DLN", "15") }, { "Returns", Doc("RDN", "16") }, { "CreditNotes", Doc("RIN", "14") },
            { "DownPayments", Doc("DPI", "203") }, { "PurchaseOrders", Doc("POR", "22") }, { "PurchaseInvoices", Doc("PCH", "18") },
            { "PurchaseDeliveryNotes", Doc("PDN", "20") }, { "PurchaseReturns", Doc("RPD", "21") }, { "PurchaseCreditNotes", Doc("RPC", "19") },
            { "PurchaseDownPayments", Doc("DPO", "204") }, { "PurchaseRequests", Doc("PRQ", "1470000113") },
            { "PurchaseQuotations", Doc("PQT", "540000006") }, { "Drafts", Doc("DRF", "112") },
            { "ApprovalTemplates", new Entity { Table = "OWTM", Key = "WtmCode", Fields = Map("Code=WtmCode", "Name=Name", "Remarks=Remarks", "IsActive=Active") } },
        };

        private static Entity Doc(string code, string objType)
            => new Entity { Table = code == "DRF" ? "ODRF" : "O" + code, Lines = code + "1", ObjType = objType, Key = "DocEntry", Fields = HeaderFields };

        private static Dictionary<string, string> Map(params string[] pairs)
            => pairs.Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1], StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Connection

        private IDbConnection Open()
        {
            var connection = new HanaConnection((Environment.GetEnvironmentVariable("SERVICELAYER_DB_CONNECTION") ?? DefaultDbConnection)
                + ";CurrentSchema=" + _companyDb);
            connection.Open();
            return connection;
        }

        private static IDbCommand Command(IDbConnection connection, IDbTransaction transaction, string sql, params object[] values)
        {
            var command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = sql;
            foreach (var value in values)
            {
                var parameter = command.CreateParameter();
                parameter.Value = value ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private static List<Dictionary<string, object>> Rows(IDbConnection connection, IDbTransaction transaction, string sql, params object[] values)
        {
            var rows = new List<Dictionary<string, object>>();
            using (var command = Command(connection, transaction, sql, values))
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                {
                    var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (var i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    rows.Add(row);
                }
            return rows;
        }

        private static object Scalar(IDbConnection connection, IDbTransaction transaction, string sql, params object[] values)
        {
            using (var command = Command(connection, transaction, sql, values))
            {
                var value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>The table's columns and their types.</summary>
        private static Dictionary<string, Type> Columns(IDbConnection connection, IDbTransaction transaction, string table)
        {
            using (var command = Command(connection, transaction, $"SELECT * FROM \"{table}\" WHERE 1 = 0"))
            using (var reader = command.ExecuteReader())
                return Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetFieldType, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Checks the company and the user's password (OUSR keeps its SHA-256); done once per session.
        /// </summary>
        public void Login()
        {
            // The login is checked once and then kept for the store's whole life, so a session
            // here never expires, unlike the Service Layer, which ends a session left idle (after
            // 30 minutes by default).
            if (_userId != null) return;
            using (var connection = Open())
            {
                var rows = Rows(connection, null, "SELECT \"USERID\", \"PASSWORD\", \"Locked\" FROM \"OUSR\" WHERE \"USER_CODE\" = ?", _userName);
                var hash = string.Concat(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(_password ?? string.Empty)).Select(b => b.ToString("x2")));
                if (rows.Count == 0 || !string.Equals(Convert.ToString(rows[0]["PASSWORD"]), hash, StringComparison.OrdinalIgnoreCase) || Convert.ToString(rows[0]["Locked"]) == "Y")
                    throw new ServiceLayerStoreException("-304", "Fail to get DB Credentials from SLD", 401);
                _userId = Convert.ToInt32(rows[0]["USERID"]);
            }
        }

        #endregion

        /// <summary>
        /// Runs one request and gives its answer: an entity, {"value": [...]} for a collection, or null when there is
        /// no content.
        /// </summary>
        public JToken Execute(string method, string resource, IDictionary<string, string> query, JToken body, bool replaceCollections)
        {
            Login();
            // Only the entities in Entities and the one approval-template service are served here;
            // any other path, including navigation such as $count, is refused with code -1 and
            // status 404. Query options other than $select, $filter, $orderby, $top and $skip,
            // such as $expand, are ignored, while the Service Layer serves far more resources and
            // options.
            var match = Regex.Match(resource.Trim('/'), @"^(?<name>[A-Za-z_]+)(\((?<key>[^)]*)\))?(/(?<action>\w+))?(\?(?<query>.*))?$");
            if (!match.Success) throw new ServiceLayerStoreException("-1", $"Invalid resource [{resource}]", 404);

            var name = match.Groups["name"].Value;
            var key = match.Groups["key"].Success ? match.Groups["key"].Value.Trim('\'') : null;
            var action = match.Groups["action"].Success ? match.Groups["action"].Value : null;
            var options = new Dictionary<string, string>(query ?? new Dictionary<string, string>(), StringComparer.OrdinalIgnoreCase);
            if (match.Groups["query"].Success)
                foreach (var part in match.Groups["query"].Value.Split('&').Where(p => p.Contains("=")))
                    options[Uri.UnescapeDataString(part.Substring(0, part.IndexOf('=')))] = Uri.UnescapeDataString(part.Substring(part.IndexOf('=') + 1));

            if (string.Equals(name, "ApprovalTemplatesService_GetApprovalTemplateList", StringComparison.OrdinalIgnoreCase))
                return new JObject { ["ApprovalTemplatesParams"] = Get(Entities["ApprovalTemplates"], null, new Dictionary<string, string> { ["$select"] = "Code,Name" })["value"] };

            if (!Entities.TryGetValue(name, out var entity))
                throw new ServiceLayerStoreException("-1", $"Unrecognized resource path [{name}]", 404);

            switch (method.ToUpperInvariant())
            {
                case "GET":
                    return key == null ? Get(entity, null, options) : Get(entity, key, options);
                case "POST" when key == null:
                    return Add(entity, (JObject)body);
                case "POST" when action != null:
                    CloseOrCancel(entity, key, action);
                    return null;
                case "PATCH":
                    Update(entity, key, (JObject)body, replaceCollections);
                    return null;
                default:
                    throw new ServiceLayerStoreException("-1", $"Method {method} not allowed on [{resource}]", 405);
            }
        }

        #region Read

        private static object FromColumn(string column, object value)
        {
            if (value != null && Codes.TryGetValue(column, out var codes))
            {
                var name = codes.FirstOrDefault(c => c.Value == Convert.ToString(value)).Key;
                if (name != null) return name;
            }
            return value is DateTime date ? date.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) : value;
        }

        private static object ToColumn(string column, JToken token)
        {
            if (token == null || token.Type == JTokenType.Null) return null;
            var value = ((JValue)token).Value;
            if (value is string text && Codes.TryGetValue(column, out var codes) && codes.TryGetValue(text, out var code)) return code;
            if (value is DateTime) return value;
            if (value is string date && DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out var parsed) && Regex.IsMatch(date, @"^\d{4}-\d{2}-\d{2}")) return parsed;
            if (value is double number) return (decimal)number;
            return value;
        }

        /// <summary>
        /// The entity's fields: its mapped names and its user fields (U_...), as stored.
        /// </summary>
        private static JObject ToJson(Dictionary<string, object> row, Dictionary<string, string> fields, ICollection<string> select)
        {
            // Empty (NULL) fields are left out of the answer.
            var json = new JObject();
            // Unlike the Service Layer, which lists an empty property with the value null, a NULL
            // column is left out here, so a caller reading that field finds it missing rather than
            // null.
            foreach (var field in fields.GroupBy(f => f.Value, StringComparer.OrdinalIgnoreCase).Select(g => g.First()))
                if (row.TryGetValue(field.Value, out var value) && value != null && (select == null || select.Contains(field.Key)))
                    json[field.Key] = JToken.FromObject(FromColumn(field.Value, value));
            foreach (var userField in row.Keys.Where(k => k.StartsWith("U_")))
                if (row[userField] != null && (select == null || select.Contains(userField)))
                    json[userField] = JToken.FromObject(FromColumn(userField, row[userField]));
            return json;
        }

        private static string Column(Entity entity, string field)
        {
            if (field.StartsWith("U_")) return field;
            if (entity.Fields.TryGetValue(field, out var column)) return column;
            throw new ServiceLayerStoreException("-1", $"Property '{field}' of '{entity.Table}' is invalid");
        }

        /// <summary>
        /// OData $filter to SQL with parameters: eq, ne, gt, ge, lt, le, and, or, not, parentheses.
        /// </summary>
        private static string Where(Entity entity, string filter, List<object> values)
        {
            var sql = new StringBuilder();
            string pendingColumn = null;
            // Only comparisons joined by and, or, not and parentheses are understood: an OData
            // function such as startswith, contains or substringof is taken for a property name
            // and refused by Column, unlike the Service Layer, which supports them. A "Field eq
            // null" filter becomes "= ?" with a NULL parameter, which SQL never matches, whereas
            // the Service Layer matches empty fields.
            foreach (Match token in Regex.Matches(filter, @"\s*('(?:[^']|'')*'|\(|\)|[A-Za-z_][\w]*|-?\d+(\.\d+)?)"))
            {
                var text = token.Groups[1].Value;
                var lower = text.ToLowerInvariant();
                var ops = new Dictionary<string, string> { { "eq", "=" }, { "ne", "<>" }, { "gt", ">" }, { "ge", ">=" }, { "lt", "<" }, { "le", "<=" } };
                if (text == "(" || text == ")" || lower == "and" || lower == "or" || lower == "not")
                    sql.Append(' ').Append(text.ToUpperInvariant());
                else if (ops.TryGetValue(lower, out var op))
                    sql.Append(' ').Append(op);
                else if (text.StartsWith("'") || char.IsDigit(text[0]) || text[0] == '-' || lower == "null")
                {
                    object value = text.StartsWith("'") ? text.Substring(1, text.Length - 2).Replace("''", "'")
                        : lower == "null" ? null : (object)decimal.Parse(text, CultureInfo.InvariantCulture);
                    if (value is string code && pendingColumn != null && Codes.TryGetValue(pendingColumn, out var codes) && codes.TryGetValue(code, out var mapped)) value = mapped;
                    values.Add(value);
                    sql.Append(" ?");
                }
                else
                {
                    pendingColumn = Column(entity, text);
                    sql.Append(" \"").Append(pendingColumn).Append('"');
                }
            }
            return sql.ToString();
        }

        private JObject Get(Entity entity, string key, IDictionary<string, string> options)
        {
            var select = options.TryGetValue("$select", out var s) ? new HashSet<string>(s.Split(',').Select(x => x.Trim()), StringComparer.OrdinalIgnoreCase) : null;
            var values = new List<object>();
            var sql = new StringBuilder($"SELECT * FROM \"{entity.Table}\"");
            if (key != null)
            {
                sql.Append($" WHERE \"{entity.Key}\" = ?");
                values.Add(int.Parse(key, CultureInfo.InvariantCulture));
            }
            else if (options.TryGetValue("$filter", out var filter) && !string.IsNullOrWhiteSpace(filter))
                sql.Append(" WHERE").Append(Where(entity, filter, values));
            if (options.TryGetValue("$orderby", out var orderBy) && !string.IsNullOrWhiteSpace(orderBy))
                sql.Append(" ORDER BY ").Append(string.Join(", ", orderBy.Split(',').Select(o => o.Trim().Split(' ')).Select(o =>
                    $"\"{Column(entity, o[0])}\"" + (o.Length > 1 && o[1].Equals("desc", StringComparison.OrdinalIgnoreCase) ? " DESC" : string.Empty))));
            // $top and $skip go straight to LIMIT and OFFSET, and without them a collection comes
            // back whole in one answer, with no page limit and no odata.nextLink, unlike the
            // Service Layer, which pages collections (20 entries by default).
            if (options.TryGetValue("$top", out var top)) sql.Append(" LIMIT ").Append(int.Parse(top, CultureInfo.InvariantCulture));
            if (options.TryGetValue("$skip", out var skip)) sql.Append(" OFFSET ").Append(int.Parse(skip, CultureInfo.InvariantCulture));

            using (var connection = Open())
            {
                var items = new JArray();
                foreach (var row in Rows(connection, null, sql.ToString(), values.ToArray()))
                {
                    var json = ToJson(row, entity.Fields, select);
                    if (entity.Lines != null && (select == null || select.Contains("DocumentLines")))
                        json["DocumentLines"] = new JArray(Rows(connection, null, $"SELECT * FROM \"{entity.Lines}\" WHERE \"DocEntry\" = ? ORDER BY \"LineNum\"", row["DocEntry"])
                            .Select(line => ToJson(line, LineFields, null)));
                    if (entity.Lines != null && (select == null || select.Contains("Document_ApprovalRequests")))
                        json["Document_ApprovalRequests"] = new JArray(Rows(connection, null,
                                "SELECT R.\"WtmCode\", R.\"Remarks\", T.\"Name\" FROM \"OWDD\" R LEFT JOIN \"OWTM\" T ON T.\"WtmCode\" = R.\"WtmCode\" WHERE R.\"DraftEntry\" = ? AND R.\"ObjType\" = ? AND R.\"IsDraft\" = ?",
                                row["DocEntry"], Convert.ToString(row["ObjType"]), entity.Table == "ODRF" ? "Y" : "N")
                            .Select(r => new JObject { ["ApprovalTemplatesID"] = JToken.FromObject(r["WtmCode"]), ["Remarks"] = (string)r["Remarks"], ["ApprovalTemplatesName"] = (string)r["Name"] }));
                    items.Add(json);
                }

                if (key == null) return new JObject { ["value"] = items };
                if (items.Count == 0) throw new ServiceLayerStoreException("-2028", "No matching records found (ODBC -2028)", 404);
                return (JObject)items[0];
            }
        }

        #endregion

        #region Write

        private static void Insert(IDbConnection connection, IDbTransaction transaction, string table, Dictionary<string, object> values)
        {
            using (var command = Command(connection, transaction,
                $"INSERT INTO \"{table}\" ({string.Join(", ", values.Keys.Select(k => "\"" + k + "\""))}) VALUES ({string.Join(", ", values.Keys.Select(_ => "?"))})",
                values.Values.ToArray()))
                command.ExecuteNonQuery();
        }

        private static void UpdateRow(IDbConnection connection, IDbTransaction transaction, string table, Dictionary<string, object> values, string where, params object[] keys)
        {
            if (values.Count == 0) return;
            using (var command = Command(connection, transaction,
                $"UPDATE \"{table}\" SET {string.Join(", ", values.Keys.Select(k => "\"" + k + "\" = ?"))} WHERE {where}",
                values.Values.Concat(keys).ToArray()))
                command.ExecuteNonQuery();
        }

        /// <summary>
        /// The body's fields that the table has a column for; fields with no column are not kept.
        /// </summary>
        private static Dictionary<string, object> Values(JObject body, Dictionary<string, string> fields, Dictionary<string, Type> columns)
        {
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var property in body.Properties().Where(p => p.Value is JValue))
            {
                var column = property.Name.StartsWith("U_") ? property.Name : fields.TryGetValue(property.Name, out var c) ? c : null;
                var stored = column == null ? null : columns.Keys.FirstOrDefault(x => x.Equals(column, StringComparison.OrdinalIgnoreCase));
                if (stored == null) continue;
                var value = ToColumn(stored, property.Value);
                var type = columns[stored];
                values[stored] = value == null || type.IsInstanceOfType(value) ? value
                    : value is string text && text.Length == 0 && type != typeof(string) ? null
                    : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            return values;
        }

        private static decimal Number(Dictionary<string, object> values, string column, decimal fallback = 0)
            => values.TryGetValue(column, out var value) && value != null ? Convert.ToDecimal(value, CultureInfo.InvariantCulture) : fallback;

        private void WriteLine(IDbConnection connection, IDbTransaction transaction, Entity entity, string objType, int docEntry, int lineNum, JObject line, Dictionary<string, Type> columns, Dictionary<string, object> header)
        {
            var values = Values(line, LineFields, columns);
            values["DocEntry"] = docEntry;
            values["LineNum"] = lineNum;
            values["VisOrder"] = lineNum;
            values["ObjType"] = objType;
            if (!values.ContainsKey("Price") && values.ContainsKey("PriceBefDi")) values["Price"] = Number(values, "PriceBefDi") * (1 - Number(values, "DiscPrcnt") / 100);
            // a line sent with its total and no price: the ERP derives the price from LineTotal / Quantity
            if (!values.ContainsKey("Price") && values.ContainsKey("LineTotal") && Number(values, "Quantity") != 0) values["Price"] = Number(values, "LineTotal") / Number(values, "Quantity");
            if (!values.ContainsKey("LineTotal")) values["LineTotal"] = Number(values, "Quantity") * Number(values, "Price");
            if (!values.ContainsKey("OpenQty")) values["OpenQty"] = Number(values, "Quantity");
            if (!values.ContainsKey("GTotal")) values["GTotal"] = values["LineTotal"];
            if (!values.ContainsKey("DocDate") && header.TryGetValue("DocDate", out var date)) values["DocDate"] = date;
            if (!values.ContainsKey("Currency") && header.TryGetValue("DocCur", out var currency)) values["Currency"] = currency;
            if (!values.ContainsKey("Dscription") && values.TryGetValue("ItemCode", out var item))
                values["Dscription"] = Scalar(connection, transaction, "SELECT \"ItemName\" FROM \"OITM\" WHERE \"ItemCode\" = ?", item);
            // a line with an item and no unit counts in the item's purchase or sales unit, as the ERP fills it
            if (values.TryGetValue("ItemCode", out item) && item != null && (!values.TryGetValue("UomCode", out var uom) || uom == null))
            {
                var purchase = Purchasing.Contains(objType);
                var unit = Rows(connection, transaction, "SELECT U.\"UomEntry\", U.\"UomCode\", U.\"UomName\" FROM \"OITM\" I JOIN \"OUOM\" U ON U.\"UomEntry\" = "
                    + (purchase ? "I.\"PUoMEntry\"" : "I.\"SUoMEntry\"") + " WHERE I.\"ItemCode\" = ? AND I.\"UgpEntry\" <> -1", item).FirstOrDefault()
                    ?? new Dictionary<string, object> { ["UomEntry"] = -1, ["UomCode"] = "Manual", ["UomName"] = Scalar(connection, transaction,
                        $"SELECT \"{(purchase ? "BuyUnitMsr" : "SalUnitMsr")}\" FROM \"OITM\" WHERE \"ItemCode\" = ?", item) };
                values["UomEntry"] = unit["UomEntry"];
                values["UomCode"] = unit["UomCode"];
                if (!values.ContainsKey("unitMsr") || values["unitMsr"] == null) values["unitMsr"] = unit["UomName"];
            }
            Insert(connection, transaction, entity.Lines, values);
        }

        /// <summary>
        /// Adds a document with its lines. A document given approval requests becomes a draft waiting for approval
        /// (ODRF), with one approval request per template, as the ERP does.
        /// </summary>
        private JObject Add(Entity entity, JObject body)
        {
            // Only documents can be added. The ERP's checks of items, warehouses and series, its
            // tax calculation and its stock and journal postings are not done here, so the rows
            // hold only what the body gives and the defaults filled in below.
            if (entity.Lines == null) throw new ServiceLayerStoreException("-1", $"Adding to [{entity.Table}] is not supported");
            var approvalRequests = (body["Document_ApprovalRequests"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
            var target = approvalRequests.Count > 0 ? Entities["Drafts"] : entity;
            int docEntry;

            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                var columns = Columns(connection, transaction, target.Table);
                var values = Values(body, HeaderFields, columns);
                if (!values.TryGetValue("CardCode", out var cardCode) || cardCode == null)
                    throw new ServiceLayerStoreException("-5002", "Business partner code (CardCode) is missing");
                var cardName = Scalar(connection, transaction, "SELECT \"CardName\" FROM \"OCRD\" WHERE \"CardCode\" = ?", cardCode)
                    ?? throw new ServiceLayerStoreException("-5002", $"Invalid BP code '{cardCode}'");

                docEntry = Convert.ToInt32(Scalar(connection, transaction, $"SELECT COALESCE(MAX(\"DocEntry\"), 0) + 1 FROM \"{target.Table}\""));
                var autoKey = Scalar(connection, transaction, "SELECT \"AutoKey\" FROM \"ONNM\" WHERE \"ObjectCode\" = ?", target.ObjType);
                if (autoKey != null) docEntry = Math.Max(docEntry, Convert.ToInt32(autoKey));
                UpdateRow(connection, transaction, "ONNM", new Dictionary<string, object> { ["AutoKey"] = docEntry + 1 }, "\"ObjectCode\" = ?", target.ObjType);

                var now = DateTime.Now;
                values["DocEntry"] = docEntry;
                // DocNum is the highest DocNum of the object type plus one, not the next number of
                // the document's numbering series, which is where the ERP takes it from.
                values["DocNum"] = values.ContainsKey("DocNum") ? values["DocNum"] : Convert.ToInt32(Scalar(connection, transaction, $"SELECT COALESCE(MAX(\"DocNum\"), 0) + 1 FROM \"{target.Table}\" WHERE \"ObjType\" = ?", entity.ObjType));
                values["ObjType"] = entity.ObjType;
                if (!values.ContainsKey("CardName")) values["CardName"] = cardName;
                if (!values.ContainsKey("GroupNum") || values["GroupNum"] == null)
                    values["GroupNum"] = Scalar(connection, transaction, "SELECT \"GroupNum\" FROM \"OCRD\" WHERE \"CardCode\" = ?", cardCode);
                if (!values.ContainsKey("DocDate")) values["DocDate"] = now.Date;
                if (!values.ContainsKey("DocDueDate")) values["DocDueDate"] = values["DocDate"];
                if (!values.ContainsKey("TaxDate")) values["TaxDate"] = values["DocDate"];
                values["CreateDate"] = now.Date;
                values["UserSign"] = _userId;
                if (target != entity) values["WddStatus"] = "W";

                var lines = (body["DocumentLines"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
                if (lines.Count == 0) throw new ServiceLayerStoreException("-5002", "Document has no lines");
                var lineColumns = Columns(connection, transaction, target.Lines);
                for (var i = 0; i < lines.Count; i++)
                    WriteLine(connection, transaction, target, entity.ObjType, docEntry, i, lines[i], lineColumns, values);

                // DocTotal is the sum of the line totals less the header discount, with no tax
                // added, whereas the ERP's DocTotal includes the tax (VatSum).
                if (!values.ContainsKey("DocTotal"))
                    values["DocTotal"] = Convert.ToDecimal(Scalar(connection, transaction, $"SELECT COALESCE(SUM(\"LineTotal\"), 0) FROM \"{target.Lines}\" WHERE \"DocEntry\" = ?", docEntry)) * (1 - Number(values, "DiscPrcnt") / 100);
                Insert(connection, transaction, target.Table, values);
                if (target == entity) DrawBaseLines(connection, transaction, entity, docEntry);

                foreach (var request in approvalRequests)
                {
                    var wddCode = Convert.ToInt32(Scalar(connection, transaction, "SELECT COALESCE(MAX(\"WddCode\"), 0) + 1 FROM \"OWDD\""));
                    Insert(connection, transaction, "OWDD", new Dictionary<string, object>
                    {
                        ["WddCode"] = wddCode, ["WtmCode"] = request.Value<int>("ApprovalTemplatesID"), ["OwnerID"] = _userId, ["DocEntry"] = docEntry,
                        ["ObjType"] = entity.ObjType, ["DocDate"] = values["DocDate"], ["CurrStep"] = 0, ["Status"] = "W", ["Remarks"] = request.Value<string>("Remarks"),
                        ["UserSign"] = _userId, ["CreateDate"] = now.Date, ["IsDraft"] = "Y", ["ProcesStat"] = "W", ["DraftEntry"] = docEntry, ["DraftType"] = "112"
                    });
                }

                transaction.Commit();
            }

            return Get(target, docEntry.ToString(CultureInfo.InvariantCulture), new Dictionary<string, string>());
        }

        /// <summary>Documents that count in purchase units (the rest, in sales units).</summary>
        private static readonly string[] Purchasing = { "18", "19", "20", "21", "22", "204", "540000006", "1470000113" };

        /// <summary>
        /// The document's lines draw the open quantity of the lines they are based on; a base line drawn in full is closed,
        /// and its document with its last open line, as the ERP does.
        /// </summary>
        private static void DrawBaseLines(IDbConnection connection, IDbTransaction transaction, Entity entity, int docEntry)
        {
            foreach (var line in Rows(connection, transaction, $"SELECT \"BaseType\", \"BaseEntry\", \"BaseLine\", \"Quantity\" FROM \"{entity.Lines}\" WHERE \"DocEntry\" = ? AND \"BaseEntry\" > 0", docEntry))
            {
                var source = Entities.Values.FirstOrDefault(e => e.Lines != null && e.ObjType == Convert.ToString(line["BaseType"], CultureInfo.InvariantCulture));
                if (source == null) continue;
                using (var command = Command(connection, transaction, $"UPDATE \"{source.Lines}\" SET \"OpenQty\" = GREATEST(\"OpenQty\" - ?, 0), \"TargetType\" = ?, \"TrgetEntry\" = ?,"
                    + " \"LineStatus\" = CASE WHEN \"OpenQty\" - ? <= 0 THEN 'C' ELSE \"LineStatus\" END WHERE \"DocEntry\" = ? AND \"LineNum\" = ?",
                    line["Quantity"], Convert.ToInt32(entity.ObjType), docEntry, line["Quantity"], line["BaseEntry"], line["BaseLine"] ?? 0))
                    command.ExecuteNonQuery();
                using (var command = Command(connection, transaction, $"UPDATE \"{source.Table}\" SET \"DocStatus\" = 'C' WHERE \"DocEntry\" = ?"
                    + $" AND NOT EXISTS (SELECT 1 FROM \"{source.Lines}\" WHERE \"DocEntry\" = ? AND \"LineStatus\" = 'O')", line["BaseEntry"], line["BaseEntry"]))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Changes the given fields. Lines named by LineNum are changed, lines without one are added; with
        /// replaceCollections the lines left out are removed. A document whose lines are all closed is closed.
        /// </summary>
        private void Update(Entity entity, string key, JObject body, bool replaceCollections)
        {
            var id = int.Parse(key, CultureInfo.InvariantCulture);
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                if (Scalar(connection, transaction, $"SELECT COUNT(*) FROM \"{entity.Table}\" WHERE \"{entity.Key}\" = ?", id) is var count && Convert.ToInt32(count) == 0)
                    throw new ServiceLayerStoreException("-2028", "No matching records found (ODBC -2028)", 404);

                var values = Values(body, entity.Fields, Columns(connection, transaction, entity.Table));
                values.Remove(entity.Key);
                if (entity.Lines != null) values["UpdateDate"] = DateTime.Now.Date;
                UpdateRow(connection, transaction, entity.Table, values, $"\"{entity.Key}\" = ?", id);

                if (entity.Lines != null && body["DocumentLines"] is JArray lines)
                {
                    var lineColumns = Columns(connection, transaction, entity.Lines);
                    var header = Rows(connection, transaction, $"SELECT * FROM \"{entity.Table}\" WHERE \"DocEntry\" = ?", id)[0];
                    var kept = new List<int>();
                    foreach (var line in lines.OfType<JObject>())
                    {
                        if (line["LineNum"] != null && line["LineNum"].Type != JTokenType.Null)
                        {
                            var lineNum = line.Value<int>("LineNum");
                            var lineValues = Values(line, LineFields, lineColumns);
                            lineValues.Remove("DocEntry");
                            lineValues.Remove("LineNum");
                            UpdateRow(connection, transaction, entity.Lines, lineValues, "\"DocEntry\" = ? AND \"LineNum\" = ?", id, lineNum);
                            kept.Add(lineNum);
                        }
                        else
                        {
                            var lineNum = Convert.ToInt32(Scalar(connection, transaction, $"SELECT COALESCE(MAX(\"LineNum\"), -1) + 1 FROM \"{entity.Lines}\" WHERE \"DocEntry\" = ?", id));
                            WriteLine(connection, transaction, entity, Convert.ToString(header["ObjType"]), id, lineNum, line, lineColumns, header);
                            kept.Add(lineNum);
                        }
                    }
                    if (replaceCollections)
                        foreach (var lineNum in Rows(connection, transaction, $"SELECT \"LineNum\" FROM \"{entity.Lines}\" WHERE \"DocEntry\" = ?", id).Select(r => Convert.ToInt32(r["LineNum"])).Except(kept).ToList())
                            using (var command = Command(connection, transaction, $"DELETE FROM \"{entity.Lines}\" WHERE \"DocEntry\" = ? AND \"LineNum\" = ?", id, lineNum))
                                command.ExecuteNonQuery();
                    if (Convert.ToInt32(Scalar(connection, transaction, $"SELECT COUNT(*) FROM \"{entity.Lines}\" WHERE \"DocEntry\" = ? AND \"LineStatus\" <> 'C'", id)) == 0)
                        UpdateRow(connection, transaction, entity.Table, new Dictionary<string, object> { ["DocStatus"] = "C" }, "\"DocEntry\" = ?", id);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Close closes the document and its lines; Cancel also marks it cancelled. Either is refused on a document
        /// that is already closed.
        /// </summary>
        private void CloseOrCancel(Entity entity, string key, string action)
        {
            var cancel = string.Equals(action, "Cancel", StringComparison.OrdinalIgnoreCase);
            if (entity.Lines == null || !cancel && !string.Equals(action, "Close", StringComparison.OrdinalIgnoreCase))
                throw new ServiceLayerStoreException("-1", $"Action [{action}] is not supported on [{entity.Table}]", 405);

            var id = int.Parse(key, CultureInfo.InvariantCulture);
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                var status = Scalar(connection, transaction, $"SELECT \"DocStatus\" FROM \"{entity.Table}\" WHERE \"DocEntry\" = ?", id)
                    ?? throw new ServiceLayerStoreException("-2028", "No matching records found (ODBC -2028)", 404);
                if (Convert.ToString(status) == "C")
                    throw new ServiceLayerStoreException("-5002", "Document is already closed");

                // Cancel only marks the document and its lines as cancelled and closed. It writes
                // no cancellation document, unlike the ERP, which creates one when an invoice or a
                // delivery is cancelled.
                var header = new Dictionary<string, object> { ["DocStatus"] = "C", ["UpdateDate"] = DateTime.Now.Date };
                if (cancel)
                {
                    header["CANCELED"] = "Y";
                    header["CancelDate"] = DateTime.Now.Date;
                }
                UpdateRow(connection, transaction, entity.Table, header, "\"DocEntry\" = ?", id);
                UpdateRow(connection, transaction, entity.Lines, new Dictionary<string, object> { ["LineStatus"] = "C" }, "\"DocEntry\" = ?", id);
                transaction.Commit();
            }
        }

        #endregion
    }
}
