/*
 * Checks, against the logged company's database, whether a contract already has a down payment
 * that is pending approval or approved. The repository takes the database from the injected logged
 * company and runs the query through the base class's Execute.
 */
using System.Linq;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Contracts
{
    public class ContractDownPaymentRepository : BaseRepository<ContractDownPayment>, IContractDownPaymentRepository
    {
        /// <summary>
        /// Supplies the company database. CompanyDb is read on every call, not stored at
        /// construction.
        /// </summary>
        private readonly ILoggedCompany _loggedCompany;
        public ContractDownPaymentRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        /// <summary>
        /// Returns true if any row for the contract has status PendingApproval or Approved. Any
        /// other status, or no rows at all, gives false. For example, a contract whose only down
        /// payment has a third status yields false.
        /// </summary>
        public bool ExistAnyPendingOrApproved(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db => GetTable<ContractDownPayment>(db)
            .Where(c => c.ContractId == contractId && (
                c.StatusId == (int)ContractStatusEnum.PendingApproval ||
                c.StatusId == (int)ContractStatusEnum.Approved
            )).Select(c => new
            {
                c.Id,
                c.ContractId,
                c.DueDate,
                c.DocEntry,
                c.StatusId,
                c.DocTotal,
                c.Comments,
                c.DateAdd,
                c.DateUpdate,
                c.GroupCode,
                c.PayMethCod,
                c.IsToPay,
                c.SequenceNumberMeasur,
                c.PaidSum,
                c.ReleaseDate,
                c.PreInvoiceStatusId,
                c.TypeDocumentId,
                c.CompanyId,
                c.CreatedBy,
                c.ApprovalBy
            }).Any());
        }

        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {

        }
    }
}
