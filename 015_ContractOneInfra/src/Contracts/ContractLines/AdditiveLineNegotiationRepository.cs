/*
 * Reads additive-line negotiations with raw SQL against [IV_C1_AdditiveLineNegotiation]. Each
 * query is built from one shared select prefix, converted by ToSQLAnsi, and then run through
 * db.Query. Separately, the fluent mapping binds the entity to the add-on-prefixed table with an
 * identity key.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Services.Contracts.ContractAdditives;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractLines;

public class AdditiveLineNegotiationRepository(IConnectionControl connectionControl)
    : BaseRepository<AdditiveLineNegotiation>(connectionControl), IAdditiveLineNegotiationRepository
{
    /// <summary>
    /// The trailing space lets a WHERE clause be appended directly, as GetAllByAdditiveLineId does.
    /// </summary>
    private const string defaultSelect = "SELECT * FROM [IV_C1_AdditiveLineNegotiation] ";

    public List<AdditiveLineNegotiation> GetAll()
    {
        return Get(db => db.Query<AdditiveLineNegotiation>(defaultSelect.ToSQLAnsi())
                           .ToList());
    }

    public List<AdditiveLineNegotiation> GetAllByAdditiveLineId(int additiveLineId)
    {
        // For additiveLineId 42, the text becomes SELECT * FROM [IV_C1_AdditiveLineNegotiation]
        // WHERE [AdditiveLineId] = 42 before the ToSQLAnsi conversion.
        return Get(db => db.Query<AdditiveLineNegotiation>(
                           $"{defaultSelect}WHERE [AdditiveLineId] = {additiveLineId} "
                           .ToSQLAnsi())
                       .ToList());
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var objectName = AddonHelper.AddonPrefix(nameof(AdditiveLineNegotiation));

        // Id is both the primary key and the identity column; NegotiationTypeEnum is left out of
        // column mapping.
        fluentMappingBuilder.Entity<AdditiveLineNegotiation>()
            .HasTableName(objectName)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id)
            .Ignore(x => x.NegotiationTypeEnum);
    }
}
