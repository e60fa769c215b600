/*
 * Reads and writes classification-to-user links through the shared base repository, with the table
 * mapping set up in DefineMappingScheme. GetAll runs a raw SQL query that joins each link to the
 * user table and to the classification table, so only GetAll fills UserName and
 * ClassificationDescription. The filtered lookups go through the mapped entity, where those two
 * properties are ignored.
 */
using ContractOne.Domain;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using ClassificationUser = ContractOne.Domain.Classifications.ClassificationUser;

namespace ContractOne.Infra.Classifications;

public class ClassificationUserRepository(IConnectionControl connectionControl)
    : BaseRepository<ClassificationUser>(connectionControl),
        IClassificationUserRepository
{
    /// <summary>
    /// Expression-bodied, so the SQL text is built and converted again on every access. Both joins
    /// are inner joins: a link whose UserCode or ClassificationId has no match is left out of
    /// GetAll.
    /// </summary>
    private static string _queryClassification =>
        $@"
        
                SELECT 
                [T1].[Id],
                [T2].[U_NAME] AS [UserName],
                [T1].[UserCode],
                [T1].[ClassificationId],
                [T3].[Name] AS [ClassificationDescription]
                FROM [IV_C1_ClassificationUser] AS [T1]
	                INNER JOIN [OUSR] AS [T2]
		                ON [T1].[UserCode] = [T2].[USER_CODE]
	                INNER JOIN [IV_C1_Classification] AS [T3]
		                ON [T3].[Id] = [T1].[ClassificationId]


        ".ToSQLAnsi();

    public void Add(ClassificationUser classificationUser) =>
        base.Add(classificationUser);

    public void Delete(ClassificationUser classificationUser) =>
        Remove(null, classificationUser);

    public List<ClassificationUser> GetAll() =>
        Get(db => db.Query<ClassificationUser>(_queryClassification).ToList());

    public ClassificationUser GetByClassification(int classification) =>
        GetRecordBy(x => x.ClassificationId == classification);

    public List<ClassificationUser> GetClassificationUsers(int classification, string userCode) =>
        GetListBy(x => x.ClassificationId == classification && x.UserCode == userCode);

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var tablePrefix = AddonHelper.AddonPrefix(nameof(ClassificationUser));

        // UserName and ClassificationDescription have no column in the link table, so ignoring
        // them keeps inserts and mapped reads from referring to them.
        fluentMappingBuilder
            .Entity<ClassificationUser>()
            .HasTableName(tablePrefix)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id)
            .Ignore(x => x.UserName)
            .Ignore(x => x.ClassificationDescription);
    }
}
