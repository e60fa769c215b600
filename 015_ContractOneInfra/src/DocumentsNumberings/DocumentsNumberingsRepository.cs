/*
 * Repository for document numbering records that filters by ObjectCode through the base
 * repository's GetListBy and GetRecordBy helpers; no extra column mappings are registered.
 */
using System.Collections.Generic;
using ContractOne.Domain.DocumentsNumberings;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.DocumentsNumberings;

public class DocumentsNumberingsRepository : BaseRepository<DocumentsNumbering>,
    IDocumentsNumberingRepository
{
    public DocumentsNumberingsRepository(Domain.IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public List<DocumentsNumbering> GetAll(string objCode)
    {
        return GetListBy(x => x.ObjectCode == objCode);
    }

    public DocumentsNumbering GetByObjectCode(string objCode)
    {
        // objCode is already a string, so ToString leaves the compared value unchanged.
        return GetRecordBy(x => x.ObjectCode == objCode.ToString());
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
