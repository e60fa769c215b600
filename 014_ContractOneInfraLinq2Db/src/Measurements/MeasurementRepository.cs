using System.Linq.Expressions;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.DTOs;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Measurements
{
    /// <summary>
    /// Measurement headers (IV_C1_Measurement) of the logged company's database; the lines are kept
    /// by their own repository.
    /// </summary>
    public class MeasurementRepository : BaseRepository<Measurement>, IMeasurementRepository
    {
        private readonly ILoggedCompany _loggedCompany;

        public MeasurementRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
            : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public Measurement? Get(int id)
        {
            return GetSimpleBy(_loggedCompany.CompanyDb, MeasurementFilter.GetById(id));
        }

        public List<Measurement> GetAll()
        {
            return GetAll(_loggedCompany.CompanyDb);
        }

        public List<Measurement> GetByContractId(int contractId)
        {
            return GetBy(_loggedCompany.CompanyDb, c => c.ContractId == contractId);
        }

        public void Add(Measurement measurement)
        {
            Add(_loggedCompany.CompanyDb, measurement);
        }

        public void Update(Measurement measurement)
        {
            Update(_loggedCompany.CompanyDb, measurement);
        }

        public void Remove(Measurement measurement)
        {
            Remove(_loggedCompany.CompanyDb, measurement);
        }

        /// <summary>
        /// Zero when the contract has no measurement yet.
        /// </summary>
        public int GetLongestSequence(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db => GetTable(db)
                .Where(c => c.ContractId == contractId)
                .Select(c => (int?)c.SequenceNumber)
                .Max() ?? 0);
        }

        /// <summary>
        /// True when any line of the contract is flagged as guaranteed.
        /// </summary>
        public bool IsGuaranteedCalculation(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db => GetTable<ContractLine>(db)
                .Any(c => c.ContractId == contractId && c.Guaranteed));
        }

        public int GetStatus(int measurementId)
        {
            return Execute(_loggedCompany.CompanyDb, db => GetTable(db)
                .Where(MeasurementFilter.GetById(measurementId))
                .Select(MeasurementFilter.GetStatusField())
                .FirstOrDefault());
        }

        public List<MeasurementDocTotalDTO> GetMeasurementDocTotalsByContractId(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db => GetTable(db)
                .Where(c => c.ContractId == contractId)
                .Select(c => new MeasurementDocTotalDTO { Id = c.Id, DocTotal = c.DocTotal })
                .ToList());
        }

        /// <summary>
        /// True when the contract has a measurement that is preliminary, pending correction, pending
        /// approval or approved.
        /// </summary>
        public bool CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(int contractId)
        {
            var statuses = new[]
            {
                (int)MeasurementStatusEnum.PreliminaryMeasurment,
                (int)MeasurementStatusEnum.PendingCorrection,
                (int)MeasurementStatusEnum.PendingApproved,
                (int)MeasurementStatusEnum.Approved
            };

            return Execute(_loggedCompany.CompanyDb, db => GetTable(db)
                .Any(c => c.ContractId == contractId && statuses.Contains(c.StatusId)));
        }

        /// <summary>
        /// True when the contract has a measurement released for billing and its classification
        /// bills through the add-on (AllowBillingByC1).
        /// </summary>
        public bool HasMsrBillingAllowedWithAllowBillingByC1(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
                (from msr in GetTable(db)
                 join cnt in GetTable<Contract>(db) on msr.ContractId equals cnt.Id
                 join cls in GetTable<Classification>(db) on cnt.ClassificationId equals cls.Id
                 where msr.ContractId == contractId
                       && msr.StatusId == (int)MeasurementStatusEnum.BillingAllowed
                       && cls.AllowBillingByC1
                 select msr.Id).Any());
        }

        public List<Measurement> GetMeasurementsByIds(IEnumerable<int> measurementIds)
        {
            var ids = measurementIds.ToList();
            return GetBy(_loggedCompany.CompanyDb, c => ids.Contains(c.Id));
        }

        public int UpdateStatusByFilter(Expression<Func<Measurement, bool>> expression, MeasurementStatusEnum newStatus)
        {
            return ExecuteWithTable(_loggedCompany.CompanyDb, table => table
                .Where(expression)
                .Set(c => c.StatusId, (int)newStatus)
                .Update());
        }

        /// <summary>
        /// Entry of the first purchase invoice (OPCH) one of whose lines is based on the purchase
        /// order; zero when there is none.
        /// </summary>
        public int GetPurchaseInvoiceLinkedToPurchaseOrder(int purchaseOrderDocEntry)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                Line.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType.oPurchaseInvoices);

                return db.GetTable<Line>()
                    .Where(c => c.BaseType == (int)eDocObjectType.oPurchaseOrders && c.BaseEntry == purchaseOrderDocEntry)
                    .Select(c => c.DocEntry)
                    .FirstOrDefault();
            });
        }

        public bool ExistDefaultReasonLinkedToContractMeasurement(int defaultReasonId)
        {
            return ExecuteWithTable(_loggedCompany.CompanyDb, table => table.Any(c => c.DefaultReasonToCancel == defaultReasonId));
        }

        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
