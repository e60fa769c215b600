/*
 * Builds and runs one query that lists the calculation-billed lines of a contract together with
 * the measurement lines recorded against them and their measurements. ContractLine is the main
 * table T0. It is joined to MeasurementLine as T1 on the contract line id, and MeasurementLine is
 * joined to Measurement as T2 on the measurement id. Results are filtered by contract id and by
 * BillingTypeEnum.Calculation on the contract line. Three selected columns are renamed to
 * MeasurementCalculation field names before FillCollection turns the rows into a list.
 */
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Contracts.Measurements.MeasurementCalcTotals
{
    public class MeasurementCalculationService : IMeasurementCalculationService
    {
        public List<MeasurementCalculation> GetMeasurementCalculations(int contractId)
        {
            MeasurementCalculation measurementCalculation = DBContractOne.CreateObject<MeasurementCalculation>();

            ContractLine contractLine = DBContractOne.CreateObject<ContractLine>();
            MeasurementLine measurementLine = DBContractOne.CreateObject<MeasurementLine>();
            Measurement measurement = DBContractOne.CreateObject<Measurement>();

            TableQuery mainTable = new(contractLine, false, "T0");
            TableQuery joinContractLineTable = new(measurementLine, false, "T1");
            TableQuery joinMeasurementLineTable = new(measurement, false, "T2");

            // Aliases give the contract line id, the measurement id and the measurement status the
            // names ContractLineId, MeasurementId and MeasurementStatus from
            // MeasurementCalculation; the other selected columns keep their own names.
            contractLine.Collumns[ContractLineAbstract.FieldsName.Id].Alias = MeasurementCalculation.FieldsName.ContractLineId;

            measurement.Collumns[Measurement.FieldsName.Id].Alias = MeasurementCalculation.FieldsName.MeasurementId;
            measurement.Collumns[Measurement.FieldsName.StatusId].Alias = MeasurementCalculation.FieldsName.MeasurementStatus;

            // Columns from all three tables are listed on the main table's Fields; the joined
            // TableQuery objects add none of their own.
            mainTable.Fields.AddRange(
                [
                    contractLine.Collumns[ContractLineAbstract.FieldsName.Id], //ALIAS diff
                    contractLine.Collumns[ContractLineAbstract.FieldsName.LineNum],
                    contractLine.Collumns[ContractLineAbstract.FieldsName.ItemCode],
                    contractLine.Collumns[ContractLineAbstract.FieldsName.ItemName],

                    measurement.Collumns[Measurement.FieldsName.DateAdd],
                    measurement.Collumns[Measurement.FieldsName.Id], //ALIAS diff
                    measurement.Collumns[Measurement.FieldsName.StatusId], //ALIAS diff

                    measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementValue],
                    measurementLine.Collumns[MeasurementLine.FieldsName.BillingType]
                ]);

            // Joins run in a chain through measurement lines: ContractLine.Id matches
            // MeasurementLine.ContractLineId, then MeasurementLine.MeasurementId matches
            // Measurement.Id.
            mainTable.Joins.Add(new(joinContractLineTable, new(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.Id])
            { Value1Column = new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineId]) })));

            mainTable.Joins.Add(new(joinMeasurementLineTable, new(new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementId])
            { Value1Column = new QueryParam(measurement.Collumns[Measurement.FieldsName.Id]) })));

            // BillingType is filtered on the contract line, while the selected BillingType column
            // comes from the measurement line, so the two values can differ in a result row.
            mainTable.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.ContractId], contractId));
            mainTable.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.BillingType], BillingTypeEnum.Calculation));

            // measurementCalculation is used only to call FillCollection with the prepared query.
            return measurementCalculation.FillCollection<MeasurementCalculation>(mainTable);
        }
    }
}
