/*
 * Manages tax model user rows, each linking a usage id and a series code to a company. The list
 * view comes from a raw query that adds usage and series descriptions from OUSG and NFN1.
 * Single-row lookups read the table through GetWithTable and project only its stored columns
 * through Stored. Writes delegate to the base repository. The using aliases pin TaxModelUser and
 * ITaxModelUserRepository to the Security namespace.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings.TaxModelUsers;
using ContractOne.Domain.Settings.TaxModelUsers;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;
using TaxModelUser = ContractOne.Domain.Security.Settings.TaxModelUsers.TaxModelUser;
using ITaxModelUserRepository = ContractOne.Domain.Security.Settings.TaxModelUsers.ITaxModelUserRepository;

namespace ContractOne.Infra.Settings.TaxModelUsers;

public class TaxModelUserRepository(IConnectionControl connectionControl) : BaseRepository<TaxModelUser>(connectionControl), ITaxModelUserRepository
{
    /// <summary>
    /// Both inner joins drop usages with no matching OUSG or NFN1 row; NFN1 is joined on the
    /// series (SeqCode) the add-on's screen stores.
    /// </summary>
    private string query => @$"

            SELECT 
	            [T1].[Id],
	            [T1].[SapUseId],
	            [T1].[SeqCode],
	            [T2].[Usage] AS [SapUsageDescription],
	            [T3].[SeqName] AS [SeqDecription]
	            FROM [IV_C1_TaxModelUser] AS [T1]
	            INNER JOIN [OUSG] AS [T2]
		            ON [T2].[ID] = [T1].[SapUseId]
	            INNER JOIN [NFN1] AS [T3]
		            ON [T3].[SeqCode] = [T1].[SeqCode]
		

        ".ToSQLAnsi();
    
    public void Add(TaxModelUser taxModelUser) => Add(taxModelUser, null);

    /// <summary>
    /// The list query has no company filter, so rows for every company come back, and CompanyId is
    /// not among its selected columns.
    /// </summary>
    public List<TaxModelUser> GetAll() =>
        Get(db => db.Query<TaxModelUser>(query).ToList());

    /// <summary>
    /// Projecting through Stored keeps the description properties out of the generated SQL, so the
    /// query names only the table's own columns; an unknown id gives null.
    /// </summary>
    public TaxModelUser? GetById(int id) =>
        GetWithTable(t => t.Where(x => x.Id == id).Select(Stored).FirstOrDefault());

    public void Remove(TaxModelUser taxModelUser) => Remove(null, taxModelUser);

    public void Update(TaxModelUser taxModelUser) => Update(taxModelUser, null);

    /// <summary>
    /// Returns the first row matching both the company and the usage id. If several rows match,
    /// which one comes first is left to the database.
    /// </summary>
    public TaxModelUser? GetByCompanySourceIdAndUsageId(int companySouceId, int usageId) =>
        GetWithTable(t => t.Where(c => c.CompanyId == companySouceId && c.SapUseId == usageId).Select(Stored).FirstOrDefault());

    // the table's own columns (the descriptions are the list query's)
    private static readonly System.Linq.Expressions.Expression<Func<TaxModelUser, TaxModelUser>> Stored =
        x => new TaxModelUser { Id = x.Id, SapUseId = x.SapUseId, SeqCode = x.SeqCode, CompanyId = x.CompanyId };


    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        
    }
}
