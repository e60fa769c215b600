/*
 * Reads the lines of a document by DocEntry from the logged company's database, where the Line
 * entity's table mapping is chosen per document object type.
 */
using LinqToDB;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;

namespace ContractOne.Infra.Linq2Db.Sbo;

public class LineRepository : BaseRepository<Line>, ILineRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public LineRepository(
        ITransactionControl transactionControl,
        IMappingCache mappingCache,
        ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public List<Line> GetByDocEntry(int docEntry, eDocObjectType eDocObjectType)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // The scheme must be defined on this db's mapping before the query so the lines come
            // from the table for eDocObjectType; an unknown DocEntry yields an empty list.
            Line.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType);
            return db.GetTable<Line>().Where(c => c.DocEntry == docEntry).ToList();
        });
    }

    protected override void DefineStructure(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
    {
        //No action necessary. This class already has the mapping defined.
    }
}
