/*
 * Reads payment terms from the OCTG table through the shared repository base, which learns the
 * table name from a fluent mapping and runs the query on each GetAll call.
 */
using ContractOne.Domain;
using ContractOne.Domain.PaymentTerms;
using ContractOne.Infra.BancoDeDados;
using ContractOne.Infra.PaymentTerms;
using LinqToDB.Common;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra {
    public class PaymentTermsRepository : BaseRepository<PaymentTerm>, IPaymentTermRepository {
        public PaymentTermsRepository(IConnectionControl connectionControl) : base(connectionControl) {

        }

        /// <summary>
        /// Binds PaymentTerm to table OCTG, so base-class queries for this entity read from it.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder) {
            EntityMappingBuilder<PaymentTerm> entityMappingBuilder = fluentMappingBuilder.Entity<PaymentTerm>();
            string query = "OCTG";
            entityMappingBuilder.HasTableName(query);
        }

        public List<PaymentTerm> GetAll() {
            return base.GetAll(null);
        }
    }
}
