/*
 * Reads and writes measurements and answers queries that depend on them. Add, Update and Cancel
 * forward directly to the entity's own methods. The lookups build TableQuery filters on objects
 * created by DBContractOne.
 */
using ContractOne.DI.Contracts.Billings;

using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Measurements;
using Obberel.DI;

namespace ContractOne.Infra.Measurements;

public class MeasurementRepository : IMeasurementRepository
{
    /// <summary>
    /// Filters by Id through GetAll and returns the first result, or null.
    /// </summary>
    public Measurement? Get(int id)
    {
        return DBContractOne.GetAll<Measurement>(
            new KeyValuePair<string, dynamic>(Measurement.FieldsName.Id, id)).FirstOrDefault();
    }

    public Measurement? GetByKey(Measurement measurement)
    {
        // Returns the same instance passed in when its GetByKey reports true; otherwise returns
        // null.
        return measurement.GetByKey() ? measurement : null;
    }
    /// <summary>
    /// Reads the UsageId of one line of the measurement. No ordering is set, so the query does not
    /// fix which line is chosen.
    /// </summary>
    public int GetFistUsageByMeasurement(int measurementId)
    {
        MeasurementLine msrLine = DBContractOne.CreateObject<MeasurementLine>();

        TableQuery query = new(msrLine, alias: "T0");
        query.Top = 1; // PRIMEIRA LINHA
        query.Fields.Add(msrLine.Collumns[MeasurementLine.FieldsName.UsageId]);
        // The alias renames UsageId so that it maps onto TableAdapterInt.IntColumn when the result
        // is read. This changes the alias on msrLine's column object.
        msrLine.Collumns[MeasurementLine.FieldsName.UsageId].Alias = TableAdapterInt.FieldsName.IntColumn;
        query.Where.Add(new QueryParam(msrLine.Collumns[MeasurementLine.FieldsName.MeasurementId], measurementId));

        TableAdapterInt? result = msrLine.FillCollection<TableAdapterInt>(query).FirstOrDefault();

        // A measurement with no lines raises an exception here instead of returning a default
        // value.
        if (result is null) throw new Exception($"Item não encontrato para medição [{measurementId}]");

        return result.IntColumn;
    }

    public void Add(Measurement measurement)
    {
        measurement.Add();
    }

    public void Update(Measurement measurement)
    {
        measurement.Update();
    }

    public Installment? GetInstallmentToReOpen(MeasurementLine msrLine)
    {
        Installment installment = DBContractOne.CreateObject<Installment>();

        TableQuery query = new(installment);

        // An installment qualifies only if the measurement closed it (closing records the
        // measurement) and it matches the line's measurement, contract line and installment id together.
        query.Where.Add(new(installment.Collumns[Installment.FieldsName.InstallmentStatusId], InstallmentStatusEnum.Closed));
        query.Where.Add(new(installment.Collumns[Installment.FieldsName.MeasurementId], msrLine.MeasurementId));
        query.Where.Add(new(installment.Collumns[Installment.FieldsName.ContractLineId], msrLine.ContractLineId));
        query.Where.Add(new(installment.Collumns[Installment.FieldsName.Id], eCondition.Equal, msrLine.InstallmentId));

        return installment.FillCollection<Installment>(query).FirstOrDefault();
    }

    /// <summary>
    /// The contract filter is combined with the status group. The method returns true if at least
    /// one measurement of the contract matches.
    /// </summary>
    public bool IsMeasurementImpeditiveToBlockContract(int contractId)
    {
        Measurement measurement = DBContractOne.CreateObject<Measurement>();

        TableQuery query = new(measurement);

        query.Where.Add(new(measurement.Collumns[Measurement.FieldsName.ContractId], contractId));
        // These three status conditions (pending approval, pending correction, approved and not yet
        // provisioned) are added as one group, so a measurement in any one of them counts.
        query.Wheres.Add([
             new(measurement.Collumns[Measurement.FieldsName.StatusId], eCondition.Equal, MeasurementStatusEnum.PendingApproved),
             new(measurement.Collumns[Measurement.FieldsName.StatusId], eCondition.Equal, MeasurementStatusEnum.PendingCorrection) { Relationship = eRelationship.Or },
             new(measurement.Collumns[Measurement.FieldsName.StatusId], eCondition.Equal, MeasurementStatusEnum.Approved) { Relationship = eRelationship.Or }
        ]);
        return measurement.FillCollection<Measurement>(query).Any();
    }

    /// <summary>
    /// The cancelMeasurement flag is passed to Measurement.Cancel unchanged.
    /// </summary>
    public void Cancel(Measurement measurement, bool cancelMeasurement = false)
    {
        measurement.Cancel(cancelMeasurement);
    }
}
