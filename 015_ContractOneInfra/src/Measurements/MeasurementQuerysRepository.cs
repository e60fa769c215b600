using ContractOne.Common.Localizations;
using ContractOne.Domain;
using ContractOne.Domain.Approvals.Documents;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;
using MeasurementLine = ContractOne.Domain.Measurements.MeasurementLines.MeasurementLine;

namespace ContractOne.Infra.Measurements
{
    /// <summary>
    /// Read queries on measurements and their lines for the approval checks; the entities' own
    /// attributes name the tables.
    /// </summary>
    public class MeasurementQuerysRepository : BaseRepository<Measurement>, IMeasurementQuerysRepository
    {
        public MeasurementQuerysRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        /// <summary>
        /// A missing measurement is an error here, unlike GetMeasurementLineById, which returns null.
        /// </summary>
        public Measurement GetMeasurementById(int measurementId)
        {
            return GetRecordBy(x => x.Id == measurementId)
                ?? throw new Exception("Medição Nº [{0}] não encontrada".i18n(measurementId));
        }

        public List<MeasurementLine> GetMrsLinesByMeasurementId(int measurementId)
        {
            return Get(db => GetTable<MeasurementLine>(db).Where(x => x.MeasurementId == measurementId).ToList());
        }

        public MeasurementLine GetMeasurementLineById(int id)
        {
            return Get(db => GetTable<MeasurementLine>(db).FirstOrDefault(x => x.Id == id));
        }

        /// <summary>
        /// True when a measurement of the contract is pending correction or pending approval.
        /// </summary>
        public bool CheckThatMeasurementPendingApprovalOrCorrection(int contractId)
        {
            var pendingCorrection = (int)MeasurementStatusEnum.PendingCorrection;
            var pendingApproved = (int)MeasurementStatusEnum.PendingApproved;
            return GetWithTable(tabela => tabela.Any(x => x.ContractId == contractId
                && (x.StatusId == pendingCorrection || x.StatusId == pendingApproved)));
        }

        /// <summary>
        /// The lines of the contract's measurements that are pending correction.
        /// </summary>
        public List<MeasurementLine> GetMeasurementLineByContract(int contractId)
        {
            var pendingCorrection = (int)MeasurementStatusEnum.PendingCorrection;
            return Get(db =>
                (from line in GetTable<MeasurementLine>(db)
                 join measurement in GetTable(db) on line.MeasurementId equals measurement.Id
                 where measurement.ContractId == contractId && measurement.StatusId == pendingCorrection
                 select line).ToList());
        }

        /// <summary>
        /// True only when two or more measurements of the contract are pending approval; a single
        /// pending measurement gives false.
        /// </summary>
        public bool IsExistMeasurementPendingApproveding(int contractId)
        {
            var pendingApproved = (int)MeasurementStatusEnum.PendingApproved;
            return GetWithTable(tabela => tabela.Count(x => x.ContractId == contractId && x.StatusId == pendingApproved)) > 1;
        }

        public bool IsExistCorrectionPendingMeasurement(int contractId)
        {
            var pendingCorrection = (int)MeasurementStatusEnum.PendingCorrection;
            return GetWithTable(tabela => tabela.Any(x => x.ContractId == contractId && x.StatusId == pendingCorrection));
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
