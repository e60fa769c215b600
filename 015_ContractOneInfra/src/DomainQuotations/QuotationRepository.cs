/*
 * Reads and writes quotation header rows in the add-on's prefixed Quotation table through
 * BaseRepository. Each public method is a one-line forward to a base overload, and
 * DefineMappingScheme decides which properties become columns.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Quotations;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.DomainQuotations
{
    /// <summary>
    /// Quotation headers of the domain layer (ContractOne.Domain.Quotations.Quotation); the lines and suppliers
    /// are kept by their own repositories.
    /// </summary>
    public class QuotationRepository : BaseRepository<Quotation>, IQuotationRepository
    {
        public QuotationRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(Quotation quotation) => Add(quotation, null);

        public void Remove(Quotation quotation) => Remove(null, quotation);

        public void Update(Quotation quotation) => Update(quotation, null);

        public Quotation GetByKey(int Id) => GetRecordBy(x => x.Id == Id);

        public List<Quotation> GetAll() => GetAll(null);

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // Status, Lines and Suppliers are ignored, so Add and Update do not write them and
            // reads do not fill them; a quotation from GetByKey or GetAll lacks them until they
            // are set separately.
            fluentMappingBuilder.Entity<Quotation>()
                .HasTableName("Quotation".AddonPrefix())
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.Status)
                .Ignore(x => x.Lines)
                .Ignore(x => x.Suppliers);
        }
    }
}
