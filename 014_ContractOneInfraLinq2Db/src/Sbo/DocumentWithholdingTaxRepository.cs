/*
 * Sets up the repository for document withholding tax rows with the base transaction control and
 * mapping cache, keeping the logged company whose CompanyDb names the database to use;
 * DefineStructure adds no fluent mapping.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;

namespace ContractOne.Infra.Linq2Db.Sbo;

public partial class DocumentWithholdingTaxRepository : BaseRepository<DocumentWithholdingTax>, IDocumentWithholdingTaxRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public DocumentWithholdingTaxRepository(
        ITransactionControl transactionControl,
        IMappingCache mappingCache,
        ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    protected override void DefineStructure(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
    {
        //No action necessary. This class already has the mapping defined.
    }
}
