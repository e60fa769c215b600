/*
 * Keeps the installment history records of the logged-in company's database. It reads the rows for
 * one installment and appends new entries, both through inherited BaseRepository helpers that
 * receive _loggedCompany.CompanyDb.
 */
using System.Collections.Generic;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings.InstallmentHists;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Billings
{
    public class InstallmentHistRepository : BaseRepository<InstallmentHist>, IInstallmentHistRepository
    {
        /// <summary>
        /// Source of the company database passed to every helper call.
        /// </summary>
        private readonly ILoggedCompany _loggedCompany;

        public InstallmentHistRepository(ITransactionControl transactionControl, IMappingCache mappingCache,
            ILoggedCompany loggedCompany) : base(
            transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public List<InstallmentHist> GetByInstallmentId(int installmentId)
        {
            // Returns all history rows with the given InstallmentId as a list.
            return GetBy(_loggedCompany.CompanyDb, x => x.InstallmentId == installmentId);
        }

        public void Add(InstallmentHist installmentHist)
        {
            // Wrapped in a one-element collection for the batch-based inherited Add.
            Add(_loggedCompany.CompanyDb, [installmentHist]);
        }

        /// <summary>
        /// Adds no fluent mapping rules for InstallmentHist.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
