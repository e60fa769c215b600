/*
 * Exposes the OUSG usage table in two ways. GetAll runs a raw SQL select. GetById uses the base
 * repository's expression lookup, after DefineMappingScheme has mapped the entity to OUSG.
 */
namespace ContractOne.Infra.FiscalUsages;

using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.FiscalUsages;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;

public class FiscalUsageRepository : BaseRepository<FiscalUsage>, IFiscalUsageRepository
{
    public FiscalUsageRepository( IConnectionControl connectionControl ) : base( connectionControl )
    {
    }

    public List<FiscalUsage> GetAll()
    {
        var querySting = @"SELECT [OUSG].[ID], [OUSG].[Usage], [OUSG].[Descr] FROM [OUSG]".ToSQLAnsi();

        return this.Get(
            db => db.Query<FiscalUsage>( querySting ).ToList()
        );
    }

    /// <summary>
    /// This is an explicit interface implementation, so it can be called only through an
    /// IFiscalUsageRepository reference, not on the concrete class.
    /// </summary>
    FiscalUsage IFiscalUsageRepository.GetById( int id )
    {
        return this.GetRecordBy( x => x.ID == id );
    }

    protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
    {
        var tableName = @"OUSG";

        fluentMappingBuilder.Entity<FiscalUsage>()
            .HasTableName( tableName );
    }
}
