/*
 * Copies cost-center codes for five dimensions onto document lines from contracts, measurement
 * lines and measurement extra costs, and looks up cost-center names. A code is written only when
 * its dimension is active and the source value is not blank. Whether a dimension is active comes
 * from a dimension list loaded from the repository for the connected company database on first use
 * and kept in the instance. Names are resolved in four ways: as a dictionary of valid centers per
 * dimension, as a query, by single code onto any object that has OcrCode..OcrCode5 properties, or
 * as calculated subquery columns added to a TableQuery.
 */
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI;
using Obberel.DI.B1.CenterCosts;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Measurements;
using ContractOne.DI.Contracts;
using SAPbobsCOM;
using Document_Lines = SAPbobsCOM.Document_Lines;
using MeasurementExtraCost = ContractOne.DI.Contracts.Measurements.MeasurementExtraCost;
using eYesNo = Obberel.DI.B1.eYesNo;

namespace ContractOne.DI.Sbo
{
    public class DimensionSboService : IDimensionSboService
    {
        /// <summary>
        /// Supplies the dimension rows that GetDimensions caches and that every IsActive check
        /// reads.
        /// </summary>
        private readonly IDimensionSboRepository _dimensionRepository;
        /// <summary>
        /// Serves every cost-center lookup: the valid centers per dimension, the query for them,
        /// and a single center by code.
        /// </summary>
        private readonly ICenterCostsCodeRepository _centerCostsCodeRepository;

        public DimensionSboService(IDimensionSboRepository dimensionRepository, ICenterCostsCodeRepository centerCostsCodeRepository)
        {
            _dimensionRepository = dimensionRepository;
            _centerCostsCodeRepository = centerCostsCodeRepository;
            // Starts empty so that GetDimensions can use an empty list as the sign that nothing is
            // loaded yet.
            _dimensions = new List<Dimension>();
        }

        /// <summary>
        /// Column names of the five code columns and their name columns, paired in
        /// AddFieldsCenterCost.
        /// </summary>
        public string OCRCODE { get => "OcrCode"; }
        public string OCRCODE2 { get => "OcrCode2"; }
        public string OCRCODE3 { get => "OcrCode3"; }
        public string OCRCODE4 { get => "OcrCode4"; }
        public string OCRCODE5 { get => "OcrCode5"; }
        public string OCRCODENAME { get => "OcrCodeName"; }
        public string OCRCODE2NAME { get => "OcrCode2Name"; }
        public string OCRCODE3NAME { get => "OcrCode3Name"; }
        public string OCRCODE4NAME { get => "OcrCode4Name"; }
        public string OCRCODE5NAME { get => "OcrCode5Name"; }

        /// <summary>
        /// Matched against Dimension.DimCode in GetByKey, so they must equal the codes the
        /// repository returns.
        /// </summary>
        public int DimensionId1 { get => 1; }
        public int DimensionId2 { get => 2; }
        public int DimensionId3 { get => 3; }
        public int DimensionId4 { get => 4; }
        public int DimensionId5 { get => 5; }

        /// <summary>
        /// Builds a new list on every read, so changing the returned list has no effect on later
        /// reads.
        /// </summary>
        public List<short> DimCodes 
        { 
            get => new List<short> { 
                (short)DimensionId1, (short)DimensionId2, (short)DimensionId3, (short)DimensionId4, (short)DimensionId5 };
        }

        private List<Dimension> _dimensions { get; set; }
        public List<Dimension> Dimensions => GetDimensions();

        /// <summary>
        /// Loads once and returns the cached list afterwards. If the repository returns no rows,
        /// the list stays empty and every later access queries again.
        /// </summary>
        private List<Dimension> GetDimensions()
        {
            if (_dimensions.Any()) return _dimensions;

            _dimensions.AddRange(_dimensionRepository.GetAll(Connection.Instance.ConnectionParameter.CompanyDb));
            return _dimensions;
        }

        /// <summary>
        /// Goes through GetByKey, so an unknown dimension code throws instead of returning false.
        /// </summary>
        public bool IsActive(int pDimension)
        {
            var dimension = GetByKey(pDimension);
            return dimension.DimActive == eYesNo.ynYes;
        }

        public bool IsActive(Dimension dimension)
        {
            return eYesNo.ynYes.Equals(dimension.DimActive);
        }

        /// <summary>
        /// Single throws InvalidOperationException when no dimension has this code or more than one
        /// does.
        /// </summary>
        public Dimension GetByKey(int pDimension)
        {
            return Dimensions.Single(c => c.DimCode == pDimension);
        }

        /// <summary>
        /// Every contract line whose item code equals the current document line's item code is
        /// applied in turn. When several match, a later one overwrites the codes an earlier one
        /// set, except where its own code is blank. A blank OcrCode on the contract line makes the
        /// whole line use the contract header codes. For example, with OcrCode "" and OcrCode2 "X"
        /// on the line, the header's five codes are used and "X" is not.
        /// </summary>
        public void FillDimensionByContract(Documents document, Contract contract)
        {
            // Each pass moves the COM cursor to line i before reading and writing it.
            for (int i = 0; i < document.Lines.Count; i++)
            {
                document.Lines.SetCurrentLine(i);

                foreach (var contractLine in contract.Lines)
                {
                    // Uses string.Equals, so the item-code match is case-sensitive.
                    if (!contractLine.ItemCode.Equals(document.Lines.ItemCode))
                        continue;
                    else if (string.IsNullOrWhiteSpace(contractLine.OcrCode))
                        FillDimensionLineByContract(document, contract);
                    else
                        FillDimensionLineByContractLine(document.Lines, contractLine);
                }
            }
        }

        /// <summary>
        /// Writes to document.Lines, so it fills whichever line the caller last selected with
        /// SetCurrentLine.
        /// </summary>
        private void FillDimensionLineByContract(Documents document, Contract contract)
        {
            // A blank source value leaves the line's existing code unchanged instead of clearing
            // it. The same rule applies to all five dimensions in each fill method.
            if (IsActive(DimensionId1) && !string.IsNullOrWhiteSpace(contract.OcrCode))
                document.Lines.CostingCode = contract.OcrCode;

            if (IsActive(DimensionId2) && !string.IsNullOrWhiteSpace(contract.OcrCode2))
                document.Lines.CostingCode2 = contract.OcrCode2;

            if (IsActive(DimensionId3) && !string.IsNullOrWhiteSpace(contract.OcrCode3))
                document.Lines.CostingCode3 = contract.OcrCode3;

            if (IsActive(DimensionId4) && !string.IsNullOrWhiteSpace(contract.OcrCode4))
                document.Lines.CostingCode4 = contract.OcrCode4;

            if (IsActive(DimensionId5) && !string.IsNullOrWhiteSpace(contract.OcrCode5))
                document.Lines.CostingCode5 = contract.OcrCode5;
        }

        private void FillDimensionLineByContractLine(Document_Lines documentLine, ContractLine contractLine)
        {
            if (IsActive(DimensionId1) && !string.IsNullOrWhiteSpace(contractLine.OcrCode))
                documentLine.CostingCode = contractLine.OcrCode;

            if (IsActive(DimensionId2) && !string.IsNullOrWhiteSpace(contractLine.OcrCode2))
                documentLine.CostingCode2 = contractLine.OcrCode2;

            if (IsActive(DimensionId3) && !string.IsNullOrWhiteSpace(contractLine.OcrCode3))
                documentLine.CostingCode3 = contractLine.OcrCode3;

            if (IsActive(DimensionId4) && !string.IsNullOrWhiteSpace(contractLine.OcrCode4))
                documentLine.CostingCode4 = contractLine.OcrCode4;

            if (IsActive(DimensionId5) && !string.IsNullOrWhiteSpace(contractLine.OcrCode5))
                documentLine.CostingCode5 = contractLine.OcrCode5;
        }

        /// <summary>
        /// Keys are the center codes boxed as object and values are the names. If no centers are
        /// valid the dictionary is empty, and a repeated code makes Add throw ArgumentException.
        /// </summary>
        public Dictionary<object, string> GetCenterConst(short pDimCode)
        {
            var database = Connection.Instance.ConnectionParameter.CompanyDb;
            var dictonaryConst = new Dictionary<object, string>();
            var centerCosts = _centerCostsCodeRepository.GetValidCenterCosts(database, pDimCode);

            foreach (var center in centerCosts)
                dictonaryConst.Add(center.OcrCode, center.OcrName);

            return dictonaryConst;
        }

        /// <summary>
        /// Same rule as the SAPbobsCOM overloads, but it targets a Obberel document line whose
        /// properties are OcrCode..OcrCode5 rather than CostingCode..CostingCode5.
        /// </summary>
        public void FillDimensionLineByMeasurement(Obberel.DI.B1.Documents.Line documentLine, MeasurementLine measurementLine)
        {
            // Each IsActive call goes through the cached dimension list, so only the first call in
            // an instance can reach the repository.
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
        /// Same rule for a SAPbobsCOM line, with a measurement line as the source.
        /// </summary>
        public void FillDimensionLineByMeasurementLine(Document_Lines documentLine, MeasurementLine measurementLine)
        {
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
        /// Overload whose source is a measurement extra cost, with the same five dimensions and the
        /// same rule.
        /// </summary>
        public void FillDimensionLineByMeasurementLine(Document_Lines documentLine, MeasurementExtraCost msrExtraCost)
        {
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
        /// Returns the query for the valid centers of a dimension without running it, unlike
        /// GetCenterConst.
        /// </summary>
        public TableQuery GetCenterConstQuery(short pDimCode)
        {
            var database = Connection.Instance.ConnectionParameter.CompanyDb;
            return _centerCostsCodeRepository.GetValidCenterCostsQuery(database, pDimCode);
        }

        public CenterCostsCode GetCostCode(string ocrCode)
        {
            var database = Connection.Instance.ConnectionParameter.CompanyDb;
            return _centerCostsCodeRepository.GetCenterCost(database, ocrCode);
        }
        /// <summary>
        /// Binds at run time: T must have readable OcrCode..OcrCode5 and writable
        /// OcrCodeName..OcrCode5Name, or a RuntimeBinderException is thrown. Every run makes five
        /// separate repository lookups, one per dimension.
        /// </summary>
        public void FillDimensions<T>(T obj)
        {
            dynamic dynObj = obj;

            var obj1 = GetCostCode(dynObj.OcrCode);
            dynObj.OcrCodeName = obj1.OcrName;

            var obj2 = GetCostCode(dynObj.OcrCode2);
            dynObj.OcrCode2Name = obj2.OcrName;

            var obj3 = GetCostCode(dynObj.OcrCode3);
            dynObj.OcrCode3Name = obj3.OcrName;

            var obj4 = GetCostCode(dynObj.OcrCode4);
            dynObj.OcrCode4Name = obj4.OcrName;

            var obj5 = GetCostCode(dynObj.OcrCode5);
            dynObj.OcrCode5Name = obj5.OcrName;
        }
        /// <summary>
        /// Builds a calculated column that holds a correlated subquery instead of a stored value.
        /// For example, with tableAlias "T0" and ocrCodeField "OcrCode" the text is (SELECT
        /// [OcrName] FROM [OOCR] WHERE [OcrCode] = [T0].[OcrCode]) before FormatQuery is applied.
        /// </summary>
        public TableAdapterField CreateFieldCostCenter(string tableAlias, string ocrCodeField, string fieldName)
        {
            var fieldOcr = new TableAdapterField(fieldName, null, DbType.String)
            {
                Value = $"(SELECT [OcrName] FROM [OOCR] WHERE [OcrCode] = [{tableAlias}].[{ocrCodeField}])".FormatQuery(),
                FieldType = eFieldType.eCalculatedField
            };
            return fieldOcr;
        }

        /// <summary>
        /// Appends five name columns, OcrCodeName to OcrCode5Name, each looked up from the matching
        /// code column of the aliased table. Fields already in the query stay as they are.
        /// </summary>
        public void AddFieldsCenterCost(TableQuery tbQry, string tableAlias)
        {
            var lstFieldOcr = new List<TableAdapterField>();
            lstFieldOcr.Add(CreateFieldCostCenter(tableAlias, OCRCODE, OCRCODENAME));
            lstFieldOcr.Add(CreateFieldCostCenter(tableAlias, OCRCODE2, OCRCODE2NAME));
            lstFieldOcr.Add(CreateFieldCostCenter(tableAlias, OCRCODE3, OCRCODE3NAME));
            lstFieldOcr.Add(CreateFieldCostCenter(tableAlias, OCRCODE4, OCRCODE4NAME));
            lstFieldOcr.Add(CreateFieldCostCenter(tableAlias, OCRCODE5, OCRCODE5NAME));
            tbQry.Fields.AddRange(lstFieldOcr);
        }
    }
}
