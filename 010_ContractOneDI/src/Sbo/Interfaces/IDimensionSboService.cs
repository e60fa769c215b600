/*
 * Declares cost-center dimension support for SAP documents. It exposes the codes, names and ids of
 * five dimensions, the active dimension codes and objects, and cost-center lookups per short
 * dimension code. Fill methods take a contract or measurement data with a document or document
 * line, and two helpers shape TableQuery cost-center fields.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Measurements;
using Obberel.DI;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.Documents;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.Interfaces
{
    public interface IDimensionSboService
    {
        /// <summary>
        /// Three parallel groups follow, matched by number: OCRCODE through OCRCODE5, their NAME
        /// strings, and DimensionId1 through DimensionId5.
        /// </summary>
        string OCRCODE { get; }
        string OCRCODE2 { get; }
        string OCRCODE3 { get; }
        string OCRCODE4 { get; }
        string OCRCODE5 { get; }
        string OCRCODENAME { get; }
        string OCRCODE2NAME { get; }
        string OCRCODE3NAME { get; }
        string OCRCODE4NAME { get; }
        string OCRCODE5NAME { get; }
        int DimensionId1 { get; }
        int DimensionId2 { get; }
        int DimensionId3 { get; }
        int DimensionId4 { get; }
        int DimensionId5 { get; }

        /// <summary>
        /// Retorna os códigos da Dimension que estão ativos na empresa
        /// </summary>       
        List<short> DimCodes { get; }

        List<Dimension> Dimensions { get; }

        /// <summary>
        /// Activity can be checked by int dimension number or by Dimension object.
        /// </summary>
        bool IsActive(int pDimension);
        bool IsActive(Dimension dimension);

        Dimension GetByKey(int pDimension);

        void FillDimensionByContract(Documents document, Contract contract);
        /// <summary>
        /// This method and GetCenterConstQuery both take a short dimension code; one returns a
        /// dictionary, the other a TableQuery.
        /// </summary>
        Dictionary<object, string> GetCenterConst(short pDimCode);

        void FillDimensionLineByMeasurement(Line documentLine, MeasurementLine measurementLine);

        /// <summary>
        /// Overloaded on the second argument: a MeasurementLine here, a MeasurementExtraCost on the
        /// next line. The method above uses the non-SAPbobsCOM Line type instead.
        /// </summary>
        void FillDimensionLineByMeasurementLine(SAPbobsCOM.Document_Lines documentLine, MeasurementLine measurementLine);

        void FillDimensionLineByMeasurementLine(SAPbobsCOM.Document_Lines documentLine, Contracts.Measurements.MeasurementExtraCost msrExtraCost);

        TableQuery GetCenterConstQuery(short pDimCode);

        CenterCostsCode GetCostCode(string ocrCode);
        /// <summary>
        /// Unconstrained generic, so an object of any type can be passed.
        /// </summary>
        void FillDimensions<T>(T obj);        
        TableAdapterField CreateFieldCostCenter(string tableAlias, string ocrCodeField, string fieldName);
        void AddFieldsCenterCost(TableQuery tbQry, string tableAlias);

    }
}
