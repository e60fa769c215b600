/*
 * Reads every row of the ONFM table with a raw SQL select and returns the rows as fiscal models.
 * The query runs inside the base repository's Get helper, which supplies the database connection.
 */
namespace ContractOne.Infra.FiscalModels;

using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.FiscalModels;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;

public class FiscalModelRepository : BaseRepository<FiscalModel>, IFiscalModelRepository
{
    public FiscalModelRepository( IConnectionControl connectionControl ) : base( connectionControl )
    {
    }

    public List<FiscalModel> GetAll()
    {
        var queryString =
            @"SELECT [T1].[AbsEntry], [T1].[NfmName], [T1].[NfmDescrip] FROM [ONFM] as [T1]".ToSQLAnsi();

        return this.Get(
            db => db.Query<FiscalModel>( queryString ).ToList()
        );
    }

    /// <summary>
    /// No fluent mapping is registered here, so GetAll relies on the selected column names matching
    /// the model's members by name.
    /// </summary>
    protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
    {}
}
