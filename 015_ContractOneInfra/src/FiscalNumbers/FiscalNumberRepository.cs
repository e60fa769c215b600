/*
 * Reads fiscal number sequences by joining NFN1 to ONFM, for the model name, and to NFN3, for the
 * filter on an object code. The SQL text is built once per instance in a field. GetAll fills that
 * text's {0} slot with the object code and runs it through the base Get helper.
 */
namespace ContractOne.Infra.FiscalNumbers;

using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.FiscalNumbers;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;

public class FiscalNumberRepository : BaseRepository<FiscalNumber>, IFiscalNumberRepository
{
    /// <summary>
    /// The {0} in the WHERE clause is the composite-format slot that string.Format replaces with
    /// the object code.
    /// </summary>
    private string queryString = @"

                 SELECT 
                    [NFN1].[ObjectCode], 
                    [NFN1].[SeqCode], 
                    [NFN1].[SeqName],  
                    [InitialNum],  
                    [NextNum],  
                    [LastNum],  
                    [NFN1].[Model],  
                    [NfmName],
                    [Locked],
                    [SeriesStr],
                    [EnvTypeNFe],  
                    [IsDigital],  
                    [NFN1].[DocSubType]  
                        FROM [NFN1] 
                     INNER JOIN [ONFM] 
                            ON [ONFM].[AbsEntry] = [NFN1].[Model]
                     INNER JOIN [NFN3] 
                            ON   [NFN3].[SeqCode] = [NFN1].[SeqCode]
                            WHERE [NFN3].[ObjectCode]={0}"
        .ToSQLAnsi();

    public FiscalNumberRepository( IConnectionControl connectionControl ) : base( connectionControl )
    {
    }

    /// <summary>
    /// The integer is formatted straight into the SQL text: objCode 13 produces a WHERE clause
    /// comparing ObjectCode with 13, and every matching row comes back as a list.
    /// </summary>
    public List<FiscalNumber> GetAll( int objCode )
    {
        return this.Get(
            db => db.Query<FiscalNumber>( string.Format( this.queryString, objCode ) ).ToList()
        );
    }

    /// <summary>
    /// Returns the final row the query yields; LINQ Last throws if there are no rows.
    /// </summary>
    public FiscalNumber GetDefaultNumber()
    {
        return this.Get(
            db => db.Query<FiscalNumber>( this.queryString ).Last()
        );
    }

    protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
    {

    }
}
