/*
 * Declares only lookups, with no write methods: a measurement or a line by id, lines by
 * measurement or by contract, and three bool checks that each take a contract id.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Measurements;
using LinqToDB;
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals.Documents
{
    public interface IMeasurementQuerysRepository
    {
        Measurement GetMeasurementById(int measurementId);

        List<MeasurementLine> GetMrsLinesByMeasurementId(int measurementId);

        MeasurementLine GetMeasurementLineById(int id);

        bool CheckThatMeasurementPendingApprovalOrCorrection(int contractId);

        List<MeasurementLine> GetMeasurementLineByContract(int contractId);

        bool IsExistMeasurementPendingApproveding(int contractId);

        bool IsExistCorrectionPendingMeasurement(int contractId);
    }
}
