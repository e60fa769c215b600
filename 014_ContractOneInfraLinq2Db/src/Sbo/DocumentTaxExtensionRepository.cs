/*
 * Reads a document tax extension row by DocEntry from the logged company's database, where the
 * entity's table mapping depends on the document object type passed in.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;

namespace ContractOne.Infra.Linq2Db.Sbo;

public class DocumentTaxExtensionRepository : BaseRepository<DocumentTaxExtension>, IDocumentTaxExtensionRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public DocumentTaxExtensionRepository(
        ITransactionControl transactionControl,
        IMappingCache mappingCache,
        ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public DocumentTaxExtension? GetByKey(int docEntry, eDocObjectType eDocObjectType)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // The scheme for eDocObjectType is defined on a mapping built for this db before the
            // table is read, so the query goes through the mapping for that document type.
            DocumentTaxExtension.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType);
            // Returns the first row with that DocEntry, or null when none exists under the chosen
            // mapping.
            var docTaxExtension = db.GetTable<DocumentTaxExtension>()
                .FirstOrDefault(c => c.DocEntry == docEntry);
            return docTaxExtension;
        });
    }

    protected override void DefineStructure(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
    {
        //No action necessary. This class already has the mapping defined.
    }
}
