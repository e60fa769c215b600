/*
 * Resolves which units of measure apply to an item, choosing between the application's own
 * UnitMeasure table and the SAP Business One unit tables. ManualGroup is the switch most lookups
 * go through: it reads the item's UgpEntry. A value of -1 sends the call to the UnitMeasure table.
 * Any other value sends it to the item's SAP unit group or to its sale or purchase unit. Other
 * methods merge both sources into one dictionary, read the unit from document lines, and check
 * whether a unit is referenced by contract, additive or purchase-request lines.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Itens;
using ContractOne.DI.Supply;
using Obberel.DI;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.MeasuresUnits;
using Obberel.Framework;
using SAPbobsCOM;
using System.Data;
using Verify = ContractOne.Common.Verifications.Verify;

namespace ContractOne.DI.UnitMeasures
{
    public class UnitMeasurementService
    {
        /// <summary>
        /// Column name "Symbol", the alias both SQL statements in GetUnitItemSbo give to UomCode,
        /// read back in GetUnitIfNotManual.
        /// </summary>
        private const string Symbol = nameof(Symbol);

        /// <summary>
        /// For a manual item, returns UnitMeasure rows matching its purchase or inventory unit;
        /// otherwise returns the item's purchase unit from SAP, since GetUnitItemSbo defaults
        /// itemSale to false.
        /// </summary>
        public DataTable GetUnitProviderByGroup(Item item, string companyDb)
            => ManualGroup(item.ItemCode, companyDb) ? GetUnitsMeasurementToRequest(item) : GetUnitItemSbo(item.ItemCode);

        /// <summary>
        /// An empty item code returns an empty DataTable before any query runs, and so does a
        /// result with no units, so callers always get a table rather than null.
        /// </summary>
        public DataTable GetUnitCustomerByGroup(string itemCode, string companyDb, bool itemSale)
        {
            if (string.IsNullOrEmpty(itemCode))
                return new DataTable();

            var result = GetUnitMeasureViewModels(itemCode, companyDb);

            return result.Any() ? result.ToDataTable() : new DataTable();
        }

        public List<UnitMeasureViewModel> GetUnitMeasureViewModels(string itemCode, string companyDb)
            => ManualGroup(itemCode, companyDb) ? GetUnitsMeasurement() : GetUnitsSapByUnitGroup(companyDb, itemCode);

        /// <summary>
        /// Reads only UgpEntry, aliased to TableAdapterInt's IntColumn so the result can fill
        /// TableAdapterInt objects. Throws when no item has this code. Returns true only for
        /// UgpEntry -1; an item with UgpEntry 3, for example, returns false and uses its SAP group
        /// units.
        /// </summary>
        public bool ManualGroup(string itemCode, string companyDb)
        {
            Item item = new(companyDb);
            TableQuery tableQuery = new(item, false);
            tableQuery.Fields.Add(new TableAdapterField(nameof(Item.UgpEntry), nameof(Item.UgpEntry), DbType.Int32) { Alias = TableAdapterInt.FieldsName.IntColumn });
            tableQuery.Where.Add(new(item.Collumns[Item.FieldsName.ItemCode], itemCode));

            var listValue = item.FillCollection<TableAdapterInt>(tableQuery);
            if (!listValue.Any())
                throw new Exception("Não encontrado item com código [{0}]".i18n(itemCode));

            var valueUgpEntry = listValue.FirstOrDefault()?.IntColumn ?? -1;
            return valueUgpEntry == -1;
        }

        public DataTable GetUnitsMeasurementToRequest(Item item)
        {
            // Loads every UnitMeasure row and filters in memory, keeping a unit whose Symbol
            // equals the item's BuyUnitMsr or InvntryUom; a unit that is both appears once.
            List<UnitMeasure> units = DBContractOne.GetAll<UnitMeasure>();
            var filterUnit = units.Where(a => a.Symbol == item.BuyUnitMsr || a.Symbol == item.InvntryUom);
            return filterUnit.ToDataTable();
        }

        public List<UnitMeasureViewModel> GetUnitsMeasurement()
        {
            UnitMeasure unitMeasure = DBContractOne.CreateObject<UnitMeasure>();
            // Selects only Symbol and Name, the columns the view model is filled from.
            TableQuery tableQuery = new(unitMeasure, false, "T0");
            tableQuery.Fields.Add(unitMeasure.Collumns[UnitMeasure.FieldsName.Symbol]);
            tableQuery.Fields.Add(unitMeasure.Collumns[UnitMeasure.FieldsName.Name]);

            return unitMeasure.FillCollection<UnitMeasureViewModel>(tableQuery);
        }

        /// <summary>
        /// Joins UoMMasterData (T0) to UoMGroupDetail (T1) on UomEntry, and that to Item (T2) on
        /// UgpEntry, then filters by item code, giving every unit in the item's unit group. UomCode
        /// and UomName are aliased to Symbol and Name so the rows fit the same view model as
        /// GetUnitsMeasurement. The aliases are set on this call's own uoMMasterData instance.
        /// </summary>
        public List<UnitMeasureViewModel> GetUnitsSapByUnitGroup(string companyDb, string itemCode)
        {
            UoMMasterData uoMMasterData = new(companyDb);
            UoMGroupDetail uoMGroupDetail = new(companyDb);
            Item item = new(companyDb);

            TableQuery tableQuery = new(uoMMasterData,false,"T0");
            TableQuery tableQuery2 = new(uoMGroupDetail, false, "T1");
            TableQuery tableQuery3 = new(item, false, "T2");

            uoMMasterData.Collumns[UoMMasterData.FieldsName.UomCode].Alias = UnitMeasure.FieldsName.Symbol;
            uoMMasterData.Collumns[UoMMasterData.FieldsName.UomName].Alias = UnitMeasure.FieldsName.Name;

            tableQuery.Fields.Add(uoMMasterData.Collumns[UoMMasterData.FieldsName.UomCode]);
            tableQuery.Fields.Add(uoMMasterData.Collumns[UoMMasterData.FieldsName.UomName]);
            tableQuery.Joins.Add(new(tableQuery2, new WhereCollection(new(uoMMasterData.Collumns[UoMMasterData.FieldsName.UomEntry])
                {
                    Value1Column = new(uoMGroupDetail.Collumns[UoMGroupDetail.FieldsName.UomEntry])
                })
            ));
            tableQuery.Joins.Add(new(tableQuery3, new WhereCollection(new(uoMGroupDetail.Collumns[UoMGroupDetail.FieldsName.UgpEntry])
                {
                    Value1Column = new(item.Collumns[Item.FieldsName.UgpEntry])
                })
            ));
            tableQuery.Where.Add(new(item.Collumns[Item.FieldsName.ItemCode], itemCode));

            return uoMMasterData.FillCollection<UnitMeasureViewModel>(tableQuery);
        }

        /// <summary>
        /// Custom units go in first, mapping Symbol to Name. SAP units are then added with their
        /// code as both key and text, skipping any code already present, so a custom unit wins over
        /// an SAP unit with the same code. Keys compare with Equals, so "KG" and "kg" stay as two
        /// entries.
        /// </summary>
        public Dictionary<object, string> GetUnits()
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            Dictionary<object, string> result = new();
            List<UnitMeasure> unitsByUnitMeasurement = GetUnitsByUnitMeasurement();
            List<UoMMasterData> unitsBySap = GetUnitsBySap(companyDb);

            foreach (UnitMeasure row in unitsByUnitMeasurement)
                result.Add(row.Symbol, row.Name);

            foreach (UoMMasterData row in unitsBySap)
                if (!result.Any(c => c.Key.Equals(row.UomCode)))
                    result.Add(row.UomCode, row.UomCode);

            return result;
        }

        /// <summary>
        /// Filters UnitMeasure by Symbol and returns the first row, or null when none matches.
        /// </summary>
        public UnitMeasure GetUnitMeasure(string unitMsrSymbol)
            => DBContractOne.GetAll<UnitMeasure>(new KeyValuePair<string, object>(UnitMeasure.FieldsName.Symbol, unitMsrSymbol)).FirstOrDefault();

        private List<UnitMeasure> GetUnitsByUnitMeasurement()
        {
            UnitMeasure unitMeasure = DBContractOne.CreateObject<UnitMeasure>();
            var tableQuery = new TableQuery(unitMeasure, false);
            return unitMeasure.FillCollection<UnitMeasure>(tableQuery);
        }

        private List<UoMMasterData> GetUnitsBySap(string companyDb)
        {
            var unitsMeasureInUse = new UoMMasterData(companyDb);
            var tableQuery = new TableQuery(unitsMeasureInUse, false);
            return unitsMeasureInUse.FillCollection<UoMMasterData>(tableQuery);
        }

        /// <summary>
        /// Column 0 becomes the key and column 1 the text; a repeated key makes ToDictionary throw.
        /// </summary>
        public Dictionary<object, string> ConvertToDictionary(DataTable dt)
            => dt.AsEnumerable().ToDictionary(row => row.Field<object>(0), row => row.Field<string>(1));

        /// <summary>
        /// Manual items return an empty string rather than a unit. For other items, no row or a
        /// blank Symbol throws, with "sale" or "purchase" in the message as chosen by itemSale.
        /// </summary>
        public string GetUnitIfNotManual(string itemCode, bool itemSale)
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            bool manualGroup = ManualGroup(itemCode, companyDb);
            if (manualGroup)
                return string.Empty;

            string saleOrBuy = itemSale ? "venda".i18n() : "compra".i18n();
            DataTable dt = GetUnitItemSbo(itemCode, itemSale);
            if (Verify.IsNullOrZero(dt.Rows.Count))
                throw new Exception("Unidade de medida de {0} do item está em branco.".i18n(saleOrBuy));

            var value = dt.Rows[0][Symbol]?.To<string>() ?? string.Empty;
            if (Verify.IsNullOrEmpty(value))
                throw new Exception("Unidade de medida de {0} do item está em branco.".i18n(saleOrBuy));

            return value;
        }

        public DataTable GetUnitItemSbo(string itemCode, bool itemSale = false)
        {
            // Single quotes are doubled so a code such as A'1 stays inside the string literal as
            // A''1.
            string safeItemCode = itemCode?.Replace("'", "''");

            string unitSaleSql = @$"SELECT T1.[UomCode] AS [Symbol], T1.[UomName] AS [Name]
                           FROM [OITM] AS T0
                           INNER JOIN [OUOM] AS T1 ON T0.[SUoMEntry] = T1.[UomEntry] 
                           WHERE T0.[ItemCode] = '{safeItemCode}'";

            string unitPurchaseSql = @$"SELECT T1.[UomCode] AS [Symbol], T1.[UomName] AS [Name]
                           FROM [OITM] AS T0
                           INNER JOIN [OUOM] AS T1 ON T0.[PUoMEntry] = T1.[UomEntry] 
                           WHERE T0.[ItemCode] = '{safeItemCode}'";

            // The two statements differ only in the join column: SUoMEntry for the sale unit,
            // PUoMEntry for the purchase unit.
            string sql = itemSale ? unitSaleSql : unitPurchaseSql;
            DataTable dt = Connection.Instance.SqlServerQuery(sql.FormatQuery());
            return dt;
        }

        /// <summary>
        /// Precedence: a non-empty U_ UnitMeasureHired user field on the line wins. Next, for a
        /// manual item, the line's MeasureUnit is used if it exists in UnitMeasure, and empty
        /// otherwise. In every other case the line's UoMCode is returned.
        /// </summary>
        public string GetUnitFromDocLine(IDocument_Lines docLine, string itemCode)
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            if (!string.IsNullOrEmpty(Convert.ToString(docLine.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.UnitMeasureHired).Value)))
                return Convert.ToString(docLine.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.UnitMeasureHired).Value);

            if (ManualGroup(itemCode, companyDb))
                return GetMeasurementUnitManual(docLine.MeasureUnit);

            return docLine.UoMCode;
        }

        /// <summary>
        /// Same as GetUnitFromDocLine without the user-field step.
        /// </summary>
        public string GetUnitFromPurchaseDocLine(IDocument_Lines docLine, string itemCode)
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            if (ManualGroup(itemCode, companyDb))
                return GetMeasurementUnitManual(docLine.MeasureUnit);

            return docLine.UoMCode;
        }

        /// <summary>
        /// Returns the symbol unchanged when it is registered in UnitMeasure, and an empty string
        /// for an empty or unknown symbol, so callers can treat empty as no valid unit.
        /// </summary>
        public string GetMeasurementUnitManual(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
                return string.Empty;

            UnitMeasure unitMeasure = GetUnitMeasure(symbol);
            if (unitMeasure is null)
                return string.Empty;

            return symbol;
        }

        /// <summary>
        /// Both sides are lowercased before Contains, so a stored "KG" returned by the query
        /// matches a lookup for "kg".
        /// </summary>
        public bool UnitIsBeingUsed(string measureUnitId)
            => GetUnitUsed(measureUnitId).Contains(measureUnitId.ToLower());

        private List<string> GetUnitUsed(string measureUnitId)
        {
            List<string> listSymbol = new();
            var data = UnitsMeasurementUsed(measureUnitId);
            foreach (DataRow row in data.Rows)
            {
                DataRowHelper dataRow = new(row);
                listSymbol.Add(dataRow.GetValue<string>(ContractLineAbstract.FieldsName.MeasureUnitId).ToLower());
            }

            return listSymbol;
        }

        /// <summary>
        /// Three subqueries select MeasureUnitId where it equals measureUnitId: one on contract
        /// lines, one on contract additive lines and one on purchase-request lines. They are
        /// attached as internal queries of an outer query aliased UNITS that reads only that
        /// column, and the whole query runs through contractLine.GetData.
        /// </summary>
        public DataTable UnitsMeasurementUsed(string measureUnitId)
        {
            var tablequery = new TableQuery();
            tablequery.Fields.Add(new TableAdapterField(ContractLineAbstract.FieldsName.MeasureUnitId));

            ContractLine contractLine = DBContractOne.CreateObject<ContractLine>();
            TableQuery tablequery1 = new(contractLine, false, "T0");
            tablequery1.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.MeasureUnitId]);
            tablequery1.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.MeasureUnitId], measureUnitId));

            ContractAdditiveLine contractAdditiveLine = DBContractOne.CreateObject<ContractAdditiveLine>();
            TableQuery tablequery2 = new(contractAdditiveLine, false, "T1");
            tablequery2.Fields.Add(contractAdditiveLine.Collumns[ContractAdditiveLine.FieldsName.MeasureUnitId]);
            tablequery2.Where.Add(new QueryParam(contractAdditiveLine.Collumns[ContractAdditiveLine.FieldsName.MeasureUnitId], measureUnitId));

            RequestPurchaseLine requestPurchaseLine = DBContractOne.CreateObject<RequestPurchaseLine>();
            TableQuery tablequery3 = new(requestPurchaseLine, false, "T2");
            tablequery3.Fields.Add(requestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.MeasureUnitId]);
            tablequery3.Where.Add(new QueryParam(requestPurchaseLine.Collumns[RequestPurchaseLine.FieldsName.MeasureUnitId], measureUnitId));

            tablequery.InternalQuery.Add(tablequery1);
            tablequery.InternalQuery.Add(tablequery2);
            tablequery.InternalQuery.Add(tablequery3);
            tablequery.Alias = "UNITS";
            return contractLine.GetData(tablequery);
        }

        /// <summary>
        /// Looks up an SAP unit by UomCode and throws when it is missing, unlike GetUnitMeasure,
        /// which returns null.
        /// </summary>
        public UoMMasterData GetUnitMeasureSbo(string measureUnit, string companyDb)
        {
            UoMMasterData? uom = new(companyDb);
            TableQuery tableQuery = new(uom, false);
            tableQuery.Where.Add(new(uom.Collumns[UoMMasterData.FieldsName.UomCode], measureUnit));
            UoMMasterData? result = uom.FillCollection<UoMMasterData>(tableQuery).FirstOrDefault();
            if (result is null)
                throw new Exception("Unidade de medida [{0}] não encontrada.".i18n(measureUnit));

            return result;
        }

        /// <summary>
        /// Throws when the symbol is not in UnitMeasure and returns nothing on success.
        /// </summary>
        public void ValidIfExistUnitMeasure(string symbol)
        {
            UnitMeasure unitMeasure = GetUnitMeasure(symbol);
            if (unitMeasure is null)
                throw new Exception("Unidade de medida [{0}] não encontrada no cadastro de unidades de medida.".i18n(symbol));
        }
    }
}
