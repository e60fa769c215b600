/*
 * Stores and reads request purchase history records in a table whose name comes from
 * AddonHelper.AddonPrefix, with Id as the identity primary key. Lookups by Id or by request
 * delegate to the base repository's expression helpers.
 */
namespace ContractOne.Infra.RequestPurchases;

using System.Collections.Generic;
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.History;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

public class RequestPurchaseHistoricRepository : BaseRepository<RequestPurchaseHist>,
    IRequestPurchaseHistoricRepository
{
    public RequestPurchaseHistoricRepository( IConnectionControl connectionControl )
        : base( connectionControl )
    {}

    /// <summary>
    /// Calls the inherited two-argument Add overload with null; the extra argument makes overload
    /// resolution pick that overload instead of this method.
    /// </summary>
    public void Add( RequestPurchaseHist history )
    {
        this.Add( history, null );
    }

    public RequestPurchaseHist GetById( int Id )
    {
        return this.GetRecordBy( x => x.Id == Id );
    }

    /// <summary>
    /// ProcessId is matched against RequestId, so all history entries of one request are returned.
    /// </summary>
    public List<RequestPurchaseHist> GetByProcess( int ProcessId )
    {
        return this.GetListBy( x => x.RequestId == ProcessId );
    }

    protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
    {
        var tableName = AddonHelper.AddonPrefix( "RequestPurchaseHist" );

        fluentMappingBuilder.Entity<RequestPurchaseHist>()
            .HasTableName( tableName )
            .HasPrimaryKey( x => x.Id )
            .HasIdentity( x => x.Id );
    }
}
