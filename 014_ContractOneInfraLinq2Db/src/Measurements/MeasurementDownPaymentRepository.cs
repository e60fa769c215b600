/*
 * Loads a measurement's down payments from the logged company's database and sets whether each one
 * is a foreign-currency document. Both queries run inside the same Execute callback on the same
 * db. The first query reads the down payments through the domain filter. The second looks up their
 * DocEntry values in the customer down payment table to find which ones carry a foreign-currency
 * total.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements.MeasurementDownPayments;
using ContractOne.Domain.Sbo;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Linq2Db.Measurements
{
    public class MeasurementDownPaymentRepository : BaseRepository<MeasurementDownPayment>, IMeasurementDownPaymentRepository
    {
        private readonly ILoggedCompany _loggedCompany;

        public MeasurementDownPaymentRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
            : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public List<MeasurementDownPayment> GetByMeasurementId(int measurementId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                var downPayments = GetTable<MeasurementDownPayment>(db)
                    .Where(MeasurementDownPaymentFilter.GetByMeasurementId(measurementId))
                    .ToList();

                // With no down payments, the list is returned at once and the second query is
                // never sent.
                if (!downPayments.Any())
                    return downPayments;

                // Several down payments can share one document. For example, DocEntry values 5, 5
                // and 7 become the key list [5, 7].
                var docEntries = downPayments.Select(d => d.DocEntry).Distinct().ToList();

                // Any nonzero DocTotalFC, negative included, marks the document as foreign
                // currency.
                var foreignCurrencyDocEntries = new HashSet<int>(GetTable<CustomerDownPaymentSbo>(db)
                    .Where(d => docEntries.Contains(d.DocEntry) && d.DocTotalFC != 0)
                    .Select(d => d.DocEntry));

                // Every loaded row gets the flag set to true or false. A DocEntry with no matching
                // row in the down payment table ends up false.
                downPayments.ForEach(d => d.IsForeignCurrencyDocument = foreignCurrencyDocEntries.Contains(d.DocEntry));

                return downPayments;
            });
        }

        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
