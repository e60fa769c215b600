/*
 * Builds the tax section of a measurement period report, with one row per tax code. Taxes from
 * earlier measurements of the same contract that have a listed status are summed as previous, and
 * taxes from the chosen measurement are summed as period. Both sets come from joined tax and
 * measurement queries and are grouped by code before each group becomes a row.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Reports.Interfaces;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod
{
    public class MeasurementPeriodRptTaxService: IReportService
    {
        /// <summary>
        /// Only a MeasurementPeriodRptParam is accepted; a null or other parameter throws before
        /// any query runs.
        /// </summary>
        public IList<TT> FillReports<TT>(IReportParameter parameter = null) where TT : IReportModel, new()
        {
            if (!(parameter is MeasurementPeriodRptParam ))
                throw new Exception("Parâmetro não é do tipo de relatório de medição");

            var msrParam = parameter as MeasurementPeriodRptParam;
            var taxRpt = GetTaxesRpt(msrParam);

            // The list holds MeasurementPeriodRptTax, so for any other TT this cast yields null
            // rather than throwing.
            return taxRpt as IList<TT>;

        }
        private IList<MeasurementPeriodRptTax> GetTaxesRpt(MeasurementPeriodRptParam msrParam)
        {
            var result = new List<MeasurementPeriodRptTax>();
            var taxes = new List<MeasurementTax>();
            taxes.AddRange(GetPreviousTaxes(msrParam));
            // Previous taxes are added first, so the row used for a group's description comes from
            // an earlier measurement whenever one exists.
            taxes.AddRange(GetTaxesByMeasurementId(msrParam.MeasurementId));

            // Rows that share a tax code merge into one line. A code found only in earlier
            // measurements still gets a line, with a period value of zero.
            var taxesGrouped = taxes.GroupBy(x => x.WtCode);

            foreach(var taxGrp in taxesGrouped)
            {
                var tax = taxGrp.FirstOrDefault();
                
                // The split is by measurement id. A code with 100 and 50 from earlier measurements
                // and 20 from the current one gives previous 150, period 20 and accumulated 170.
                var previousTaxSum = taxGrp.Where(c => c.MeasurementId != msrParam.MeasurementId)
                    .Sum(c => c.TaxSum);

                var periodTaxSum = taxGrp
                    .Where(c => c.MeasurementId == msrParam.MeasurementId)
                    .Sum(c => c.TaxSum);
                result.Add(CreateTaxRpt(tax, previousTaxSum, periodTaxSum));
            }
            return result;
        }
        private MeasurementPeriodRptTax CreateTaxRpt(MeasurementTax tax, decimal previousValue, decimal periodValue)
        {
            var msrRpt = new MeasurementPeriodRptTax();
            msrRpt.Description = tax.WtCode + " " + tax.WtName;
            msrRpt.PreviousValue = previousValue;
            msrRpt.PeriodValue = periodValue;
            msrRpt.SetAccumulatedValue();

            return msrRpt;
        }
        public List<MeasurementTax> GetPreviousTaxes(MeasurementPeriodRptParam msrParam)
        {
            var endorsedStatus = new List<int>() { 2, 4, 5, 8 };
            var msrTax = DBContractOne.CreateObject<MeasurementTax>();
            var msr = DBContractOne.CreateObject<Measurement>();

            var queryTax = new TableQuery(msrTax, true, "T0");
            var queryMsr = new TableQuery(msr, false, "T1");
            // The join links each tax row to its measurement by id, so the filters below can test
            // measurement columns.
            queryTax.Joins.Add(new Join(queryMsr, new WhereCollection(
                    new QueryParam(msrTax.Collumns[MeasurementTax.FieldsName.MeasurementId])
                    {
                        Value1Column = new QueryParam(msr.Collumns[Measurement.FieldsName.Id])
                    })));
            queryTax.Where.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.ContractId], msrParam.ContractId));
            // The sequence filter limits previous taxes to earlier measurements of the contract.
            // The id filter keeps the current measurement's taxes out of the previous sum.
            queryTax.Where.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.SequenceNumber], eCondition.Less, msrParam.SequenceNumber));
            queryTax.Where.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.Id], eCondition.Diff, msrParam.MeasurementId));
            queryTax.Where.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.StatusId], eCondition.In, endorsedStatus));          
            
            return msrTax.FillCollection<MeasurementTax>(queryTax);
        }
        public List<MeasurementTax> GetTaxesByMeasurementId(int measurementId)
        {
            var msrTax = DBContractOne.CreateObject<MeasurementTax>();
            var msr = DBContractOne.CreateObject<Measurement>();

            var queryTax = new TableQuery(msrTax, true, "T0");
            var queryMsr = new TableQuery(msr, false, "T1");
            queryTax.Joins.Add(new Join(queryMsr, new WhereCollection(
                    new QueryParam(msrTax.Collumns[MeasurementTax.FieldsName.MeasurementId])
                    {
                        Value1Column = new QueryParam(msr.Collumns[Measurement.FieldsName.Id])
                    })));
            // No status filter applies here, so the current measurement's taxes count whatever its
            // status.
            queryTax.Where.Add(new QueryParam(msr.Collumns[Measurement.FieldsName.Id], measurementId));

            return msrTax.FillCollection<MeasurementTax>(queryTax);
        }
    }
    
}
