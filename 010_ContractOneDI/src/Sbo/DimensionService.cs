/*
 * Copies cost-centre codes for up to five dimensions between contracts, contract lines,
 * measurement lines, extra costs, import lines and document lines, and builds queries over the
 * cost-centre table for selection lists, item lookups and code-to-name display. The constructor
 * loads the company's dimensions once into Dimensions. IsActive and GetByKey read that cached
 * list, so each fill method checks a dimension's active flag without another query. Every copy is
 * guarded twice: the dimension must be active and the source code must be non-empty. The query
 * methods build their table objects on the company database that the connection held when the
 * service was constructed.
 */
using System.Data;
using Obberel.DI;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.Helpers;
using Obberel.Framework;
using ContractOne.DI.Contracts;
using Dimension = Obberel.DI.B1.CenterCosts.Dimension;

namespace ContractOne.DI.Sbo
{
    public class DimensionService
    {
        /// <summary>
        /// Column names of the five code fields and their name aliases. AddFieldsCenterCost pairs
        /// each code column with its name alias, so each position in one list must match the same
        /// position in the other.
        /// </summary>
        public const string OCRCODE = "OcrCode";

        public const string OCRCODE2 = "OcrCode2";
            
        public const string OCRCODE3 = "OcrCode3";
        public const string OCRCODE4 = "OcrCode4";

        public const string OCRCODE5 = "OcrCode5";

        public const string OCRCODENAME = "OcrCodeName";

        public const string OCRCODE2NAME = "OcrCode2Name";
        public const string OCRCODE3NAME = "OcrCode3Name";
        public const string OCRCODE4NAME = "OcrCode4Name";
        public const string OCRCODE5NAME = "OcrCode5Name";

        /// <summary>
        /// These ids are compared with DimCode of the cached dimensions. The fill methods use them,
        /// or the same literals 1 to 5, to pick the dimension that guards each code column.
        /// </summary>
        public const int DimensionId1 = 1;
        public const int DimensionId2 = 2;
        public const int DimensionId3 = 3;
        public const int DimensionId4 = 4;
        public const int DimensionId5 = 5;

        string _companyDb = string.Empty;


        /// <summary>
        /// Filled once in the constructor. A dimension switched on or off in the company later is
        /// not seen until a new service is created.
        /// </summary>
        public List<Dimension> Dimensions;
        public List<short> DimCodes = new List<short> { DimensionId1, DimensionId2, DimensionId3, DimensionId4, DimensionId5 };

        public DimensionService()
        {
            // Connection.Instance must already hold its connection parameters, because the company
            // database name is read here and reused by every query built later.
            _companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            Dimensions = B1Helper.GetAll<Dimension>(_companyDb);
        }

        /// <summary>
        /// Checks whether the dimension is active in the company
        /// </summary>
        /// <param name="pDimension"></param>
        /// <returns></returns>
        public bool IsActive(int pDimension)
        {
            // GetByKey throws when no cached dimension has this code, so IsActive never returns
            // false for an unknown dimension.
            var dimension = GetByKey(pDimension);

            return dimension.DimActive == Obberel.DI.B1.eYesNo.Yes;
        }
        /// <summary>
        /// Checks whether the dimension is active in the company
        /// </summary>
        /// <param name="dimension"></param>
        /// <returns></returns>
        public bool IsActive(Dimension dimension)
        {

            return Obberel.DI.B1.eYesNo.Yes.Equals(dimension.DimActive);
        }
        /// <summary>
        /// Captura a dimensão na empresa
        /// </summary>
        /// <param name="pDimension"></param>
        /// <returns></returns>
        public Dimension GetByKey(int pDimension)
        {
            // Single throws InvalidOperationException when no dimension, or more than one, has the
            // code, so callers get an exception rather than null.
            return Dimensions.Single(c => c.DimCode == pDimension);
        }

        /// <summary>
        /// Captura os centros de custos de um contrato
        /// </summary>
        /// <param name="document"></param>
        /// <param name="contract"></param>
        public void FillDimensionLineByContract(SAPbobsCOM.Documents document, Contract contract)
        {
            // Writes to document.Lines, the line the Lines cursor currently points at, so the
            // caller must position or add that line first. The empty-code test comes before
            // IsActive, so a blank code never triggers the dimension lookup.
            if (!string.IsNullOrEmpty(contract.OcrCode) && IsActive(1))
                document.Lines.CostingCode = contract.OcrCode;

            if (!string.IsNullOrEmpty(contract.OcrCode2) && IsActive(2))
                document.Lines.CostingCode2 = contract.OcrCode2;

            if (!string.IsNullOrEmpty(contract.OcrCode3) && IsActive(3))
                document.Lines.CostingCode3 = contract.OcrCode3;

            if (!string.IsNullOrEmpty(contract.OcrCode4) && IsActive(4))
                document.Lines.CostingCode4 = contract.OcrCode4;

            if (!string.IsNullOrEmpty(contract.OcrCode5) && IsActive(5))
                document.Lines.CostingCode5 = contract.OcrCode5;
        }

        /// <summary>
        /// Same rules as the contract overload, but it writes to a line object passed in directly
        /// instead of the document's current line.
        /// </summary>
        public void FillDimensionLineByContractLine(
            SAPbobsCOM.Document_Lines documentLine,
            ContractLine contractLine)
        {
            if (!string.IsNullOrEmpty(contractLine.OcrCode) && IsActive(1))
                documentLine.CostingCode = contractLine.OcrCode;

            if (!string.IsNullOrEmpty(contractLine.OcrCode2) && IsActive(2))
                documentLine.CostingCode2 = contractLine.OcrCode2;

            if (!string.IsNullOrEmpty(contractLine.OcrCode3) && IsActive(3))
                documentLine.CostingCode3 = contractLine.OcrCode3;

            if (!string.IsNullOrEmpty(contractLine.OcrCode4) && IsActive(4))
                documentLine.CostingCode4 = contractLine.OcrCode4;

            if (!string.IsNullOrEmpty(contractLine.OcrCode5) && IsActive(5))
                documentLine.CostingCode5 = contractLine.OcrCode5;
        }


        /// <summary>
        /// Turns the rows of GetCenterConstQuery into a code-to-name map, so only active centres of
        /// this dimension with a current validity date appear. Dictionary.Add throws
        /// ArgumentException if the query returns the same code twice.
        /// </summary>
        public Dictionary<object, string> GetCenterConst(short pDimCode)
        {
            var centerConst = new Dictionary<object, string>();
            var ccc = new CenterCostsCode(_companyDb);
            var queryC = GetCenterConstQuery(pDimCode);
            var tableC = ccc.FillCollection<CenterCostsCode>(queryC);

            foreach (var costcenter in tableC)
                centerConst.Add(costcenter.OcrCode, costcenter.OcrName);

            return centerConst;
        }

        /// <summary>
        /// Unlike GetCenterConst, this has no validity-date filter or join. Only the dimension and
        /// the active flag "Y" are checked, and the rows are read straight from the DataTable.
        /// </summary>
        public Dictionary<object, string> GetCenterConstWithDefaultValue(short pDimCode)
        {
            var centerConst = new Dictionary<object, string>();
            var ccc = new CenterCostsCode(_companyDb);
            var query = new TableQuery(ccc, false);
            query.Where.Add(new QueryParam(ccc.Collumns[CenterCostsCode.FieldsName.DimCode], pDimCode));
            query.Where.Add(new QueryParam(ccc.Collumns[CenterCostsCode.FieldsName.Active], "Y"));

            // Adds a blank entry alongside the centres so a list built from this map can offer an
            // empty choice. A row whose code is also an empty string would be a duplicate key, and
            // Add would throw.
            centerConst.Add(string.Empty, string.Empty);

            var table = ccc.GetData(query);

            foreach (DataRow row in table.Rows)
            {
                centerConst.Add(
                    row.Field<string>(CenterCostsCode.FieldsName.OcrCode),
                    row.Field<string>(CenterCostsCode.FieldsName.OcrName));
            }

            return centerConst;

        }


        /// <summary>
        /// Fila os Centros de Custos de uma Linha
        /// </summary>
        /// <param name="documentLine"></param>
        /// <param name="measurementLine"></param>
        public void FillDimensionLineByMeasurement(
            Obberel.DI.B1.Documents.Line documentLine,
            ContractOne.DI.Measurements.MeasurementLine measurementLine)
        {
            // Here the active check runs first, so every call looks up all five dimensions.
            // IsNullOrWhiteSpace also skips codes made only of spaces, which the contract methods
            // would copy.
            if (IsActive(DimensionId1) && !string.IsNullOrWhiteSpace(measurementLine.OcrCode))
                documentLine.OcrCode = measurementLine.OcrCode;

            if (IsActive(DimensionId2) && !string.IsNullOrWhiteSpace(measurementLine.OcrCode2))
                documentLine.OcrCode2 = measurementLine.OcrCode2;

            if (IsActive(DimensionId3) && !string.IsNullOrWhiteSpace(measurementLine.OcrCode3))
                documentLine.OcrCode3 = measurementLine.OcrCode3;

            if (IsActive(DimensionId4) && !string.IsNullOrWhiteSpace(measurementLine.OcrCode4))
                documentLine.OcrCode4 = measurementLine.OcrCode4;

            if (IsActive(DimensionId5) && !string.IsNullOrWhiteSpace(measurementLine.OcrCode5))
                documentLine.OcrCode5 = measurementLine.OcrCode5;
        }


        /// <summary>
        /// Fila os Centros de Custos de uma Linha
        /// </summary>
        /// <param name="documentLine"></param>
        /// <param name="measurementLine"></param>
        public void FillDimensionLineByMeasurementLine(
            SAPbobsCOM.Document_Lines documentLine,
            ContractOne.DI.Measurements.MeasurementLine measurementLine)
        {
            // Same checks as the measurement overload above, but it writes to the CostingCode
            // properties of a SAPbobsCOM line.
            if (IsActive(DimensionId1) && !string.IsNullOrWhiteSpace(measurementLine.OcrCode))
                documentLine.CostingCode = measurementLine.OcrCode;

            if (IsActive(DimensionId2) && !string.IsNullOrWhiteSpace(measurementLine.OcrCode2))
                documentLine.CostingCode2 = measurementLine.OcrCode2;

            if (IsActive(DimensionId3) && !string.IsNullOrWhiteSpace(measurementLine.OcrCode3))
                documentLine.CostingCode3 = measurementLine.OcrCode3;

            if (IsActive(DimensionId4) && !string.IsNullOrWhiteSpace(measurementLine.OcrCode4))
                documentLine.CostingCode4 = measurementLine.OcrCode4;

            if (IsActive(DimensionId5) && !string.IsNullOrWhiteSpace(measurementLine.OcrCode5))
                documentLine.CostingCode5 = measurementLine.OcrCode5;
        }

        /// <summary>
        /// The copy runs the other way here: codes flow from the import line into the measurement
        /// line. A measurement code is kept when the import value is blank or its dimension is
        /// inactive.
        /// </summary>
        public void FillDimensionLineByMeasurementLine(
            Importations.DocumentImportLine documentLine,
            ContractOne.DI.Measurements.MeasurementLine measurementLine)
        {
            if (IsActive(DimensionId1) && !string.IsNullOrWhiteSpace(documentLine.OcrCode))
                measurementLine.OcrCode = documentLine.OcrCode;

            if (IsActive(DimensionId2) && !string.IsNullOrWhiteSpace(documentLine.OcrCode2))
                measurementLine.OcrCode2 = documentLine.OcrCode2;

            if (IsActive(DimensionId3) && !string.IsNullOrWhiteSpace(documentLine.OcrCode3))
                measurementLine.OcrCode3 = documentLine.OcrCode3;

            if (IsActive(DimensionId4) && !string.IsNullOrWhiteSpace(documentLine.OcrCode4))
                measurementLine.OcrCode4 = documentLine.OcrCode4;

            if (IsActive(DimensionId5) && !string.IsNullOrWhiteSpace(documentLine.OcrCode5))
                measurementLine.OcrCode5 = documentLine.OcrCode5;
        }

        public void FillDimensionLineByMeasurementLine(
            SAPbobsCOM.Document_Lines documentLine,
            Contracts.Measurements.MeasurementExtraCost msrExtraCost)
        {
            // Extra costs follow the same rule as measurement lines: the dimension must be active
            // and the code non-blank before CostingCode is set.
            if (IsActive(DimensionId1) && !string.IsNullOrWhiteSpace(msrExtraCost.OcrCode))
                documentLine.CostingCode = msrExtraCost.OcrCode;

            if (IsActive(DimensionId2) && !string.IsNullOrWhiteSpace(msrExtraCost.OcrCode2))
                documentLine.CostingCode2 = msrExtraCost.OcrCode2;

            if (IsActive(DimensionId3) && !string.IsNullOrWhiteSpace(msrExtraCost.OcrCode3))
                documentLine.CostingCode3 = msrExtraCost.OcrCode3;

            if (IsActive(DimensionId4) && !string.IsNullOrWhiteSpace(msrExtraCost.OcrCode4))
                documentLine.CostingCode4 = msrExtraCost.OcrCode4;

            if (IsActive(DimensionId5) && !string.IsNullOrWhiteSpace(msrExtraCost.OcrCode5))
                documentLine.CostingCode5 = msrExtraCost.OcrCode5;
        }

        /// <summary>
        /// Retorna a query para obter os centros de custo
        /// </summary>
        /// <param name="pDimCode"></param>
        /// <returns></returns>
        public TableQuery GetCenterConstQuery(short pDimCode)
        {
            // The server's date, passed through FirstHour, is the cut-off compared with the profit
            // centre's ValidTo below.
            var serverDate = DataBaseAdapter.GetServerDate().FirstHour();
            var ccc = new CenterCostsCode(_companyDb);
            var pc = new Obberel.DI.B1.ProfitCenters.ProfitCenter();
            // T0 is the cost-centre table and T1 the profit-centre table. The aliases matter
            // because the ValidTo field and the join refer to them by name.
            var queryC = new TableQuery(ccc, true, "T0");
            var queryP = new TableQuery(pc, false, "T1");

            // The profit-centre object is created without a database, so the query's database is
            // set here so that the join reads the same company as T0.
            queryP.DbName = _companyDb;

            // ValidTo is declared as a loose field tied to alias T1, so the date conditions apply
            // to the profit centre's column rather than to the cost-centre table.
            var validTo = new TableAdapterField("ValidTo", null, DbType.DateTime);
            validTo.TableAlias = queryP.Alias;

            // Joins T0.OcrCode to T1.PrcCode with a right join, as set in the RelationShip
            // initializer below.
            queryC.Joins.Add(new Join(queryP, new WhereCollection(new QueryParam(ccc.Collumns[CenterCostsCode.FieldsName.OcrCode]) { Value1Column = new QueryParam(pc.Collumns[Obberel.DI.B1.ProfitCenters.ProfitCenter.FieldsName.PrcCode]) }))
            {
                RelationShip = eJoinRelationShip.Right
            });

            queryC.Where.Add(new QueryParam(ccc.Collumns[CenterCostsCode.FieldsName.DimCode], pDimCode));
            queryC.Where.Add(new QueryParam(ccc.Collumns[CenterCostsCode.FieldsName.Active], "Y"));

            // Grouped as one OR condition. A centre passes when ValidTo is null or on or after the
            // server date, so a ValidTo one day before the server date drops the row.
            queryC.Wheres.Add(new WhereCollection(
                new QueryParam(validTo, eCondition.IsNull),
                new QueryParam(validTo, eCondition.GreaterOrEqual, serverDate) { Relationship = eRelationship.OR }
            ));

            return queryC;
        }

        /// <summary>
        /// The item's cost centre: the active cost centre of the first dimension whose code is the
        /// item code. Null when there is none (or no item code).
        /// </summary>
        public ItemCostCenter GetCostCenterByItemCode(string itemCode)
        {
            // A blank item code returns null without querying.
            if (string.IsNullOrWhiteSpace(itemCode)) return null;

            var ccc = new CenterCostsCode(_companyDb);
            var query = new TableQuery(ccc, false);
            query.Where.Add(new QueryParam(ccc.Collumns[CenterCostsCode.FieldsName.OcrCode], itemCode));
            // Only dimension 1 is searched, and the code must equal the item code exactly and be
            // active.
            query.Where.Add(new QueryParam(ccc.Collumns[CenterCostsCode.FieldsName.DimCode], DimensionId1));
            query.Where.Add(new QueryParam(ccc.Collumns[CenterCostsCode.FieldsName.Active], "Y"));

            var costCenter = ccc.FillCollection<CenterCostsCode>(query).FirstOrDefault();

            // number1 receives the found code, which by the filter equals itemCode. The first
            // match is used when several rows qualify.
            return costCenter == null ? null : new ItemCostCenter { number1 = costCenter.OcrCode };
        }

        /// <summary>
        /// A new object is built on each call, and the result of GetByKey is not checked. Callers
        /// read OcrCode or OcrName to tell whether the key was found.
        /// </summary>
        public CenterCostsCode GetCostCode(string ocrCode)
        {
            var ccc = new CenterCostsCode(_companyDb);
            ccc.GetByKey(ocrCode);

            return ccc;
        }

        /// <summary>
        /// obj is handled as dynamic, so it must expose OcrCode to OcrCode5 and writable
        /// OcrCodeName to OcrCode5Name. A missing member fails only at run time with a binder
        /// exception. Each call makes five lookups, even for empty codes.
        /// </summary>
        public void FillDimensions<T>(T obj)
        {
            dynamic ccObj = obj;
            var ccc1 = GetCostCode(ccObj.OcrCode);
            ccObj.OcrCodeName = ccc1.OcrName;
            var ccc2 = GetCostCode(ccObj.OcrCode2);
            ccObj.OcrCode2Name = ccc2.OcrName;
            var ccc3 = GetCostCode(ccObj.OcrCode3);
            ccObj.OcrCode3Name = ccc3.OcrName;
            var ccc4 = GetCostCode(ccObj.OcrCode4);
            ccObj.OcrCode4Name = ccc4.OcrName;
            var ccc5 = GetCostCode(ccObj.OcrCode5);
            ccObj.OcrCode5Name = ccc5.OcrName;

        }

        /// <summary>
        /// Cria um campo para pegar o formatar o código para o nome
        /// </summary>
        /// <param name="tableAlias"></param>
        /// <param name="ocrCodeField"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public TableAdapterField CreateFieldCostCenter(string tableAlias, string ocrCodeField, string fieldName)
        {
            // The name is a correlated subquery on OOCR for each row. tableAlias and ocrCodeField
            // are interpolated into the SQL text, so they must be plain column and alias
            // identifiers. FormattedField marks Value as an expression rather than a column.
            var field = new TableAdapterField(fieldName, null, DbType.String)
            {
                Value = Migration.QueriesFormat.SqlFormat.FormatQuery($@"(SELECT [OcrName] FROM [OOCR] WHERE [OcrCode] = [{tableAlias}].[{ocrCodeField}])"),
                FieldType = eFieldType.FormattedField
            };
            return field;
        }

        /// <summary>
        /// Adiciona campos para fazer a formatação de código para nome
        /// </summary>
        /// <param name="tbQry"></param>
        /// <param name="tableAlias"></param>
        public void AddFieldsCenterCost(TableQuery tbQry, string tableAlias)
        {
            // For example, alias T0 yields OcrCode2Name from (SELECT [OcrName] FROM [OOCR] WHERE
            // [OcrCode] = [T0].[OcrCode2]), and likewise for the other four columns.
            var fields = new List<TableAdapterField>
            {
                CreateFieldCostCenter(tableAlias, OCRCODE, OCRCODENAME),
                CreateFieldCostCenter(tableAlias, OCRCODE2, OCRCODE2NAME),
                CreateFieldCostCenter(tableAlias, OCRCODE3, OCRCODE3NAME),
                CreateFieldCostCenter(tableAlias, OCRCODE4, OCRCODE4NAME),
                CreateFieldCostCenter(tableAlias, OCRCODE5, OCRCODE5NAME)
            };
            tbQry.Fields.AddRange(fields);
        }

        /// <summary>
        /// Adiciona campos para fazer a formatação de código para nome, utilizando join
        /// </summary>
        /// <param name="tbQry"></param>
        /// <param name="columnJoin"></param>
        /// <param name="fieldName"></param>
        public void AddFieldsCenterCost(TableQuery tbQry, TableAdapterField columnJoin, string fieldName)
        {
            // The table object comes from the factory, not from _companyDb. fieldName serves both
            // as the joined table's alias and as the output column alias, so each call on one
            // query needs a distinct fieldName.
            var ccc = ContractOne.DI.Factory.DBContractOne.CreateObject<CenterCostsCode>();
            var queryCcc = new TableQuery(ccc, false, fieldName);
            var field = ccc.Collumns[CenterCostsCode.FieldsName.OcrName];
            field.Alias = fieldName;
            tbQry.Fields.Add(field);

            tbQry.Joins.Add(new Join(
                queryCcc,
                new WhereCollection(
                    new QueryParam(columnJoin) { Value1Column = new QueryParam(ccc.Collumns[CenterCostsCode.FieldsName.OcrCode]) }))
            {
                // The join is a left join on the center table, so the result follows the rows of
                // the main query, with a null name where no center matches.
                RelationShip = eJoinRelationShip.Left
            });
        }
        /// <summary>
        /// Validação se o ocrCode existe
        /// </summary>
        /// <param name="code"></param>
        /// <param name="msgError"></param>
        /// <exception cref="Exception"></exception>
        public void Exist(string code, string msgError)
        {
            // GetCostCode always returns a new object, even when the key is not found, so the
            // code read back is checked as well.
            var result = GetCostCode(code);

            // Any missing code raises a plain Exception carrying the caller's message.
            if (result == null || string.IsNullOrEmpty(result.OcrCode))
                throw new Exception(msgError);
        }
    }
}
