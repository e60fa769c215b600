/*
 * Stores and queries disagreement contract lines through the shared base repository, with mapping
 * for both disagreement lines and contract modification lines set up in DefineMappingScheme. Most
 * methods pass straight to base filters and writes. GetByContractModification joins the two tables
 * to find the disagreement lines tied to one contract modification and place.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractModification;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts;

public class DisagreementContractLineRepository(IConnectionControl connectionControl)
    : BaseRepository<DisagreementContractLine>(connectionControl),
        IDisagreementContractLineRepository
{
    public void Add(DisagreementContractLine disagreementContractLine) =>
        base.Add(disagreementContractLine);

    public void Remove(DisagreementContractLine disagreementContractLine) =>
        Remove(null, disagreementContractLine);

    public void Update(DisagreementContractLine disagreementContractLine) =>
        base.Update(disagreementContractLine);

    public List<DisagreementContractLine> GetAllByDisagreementContractId(
        int disagreementContractId
    ) => GetListBy(x => x.DisagreementContractId == disagreementContractId);

    public List<DisagreementContractLine> GetAll() => base.GetAll();

    public DisagreementContractLine GetByKey(int id) => GetRecordBy(x => x.Id == id);

    /// <summary>
    /// Links a disagreement line to a modification line when its DisagreementContractId equals the
    /// modification line's DocId, keeping only modification lines of the given modification and
    /// place. As an inner join, a disagreement line matched by two such modification lines is
    /// returned twice, and no match gives an empty list.
    /// </summary>
    public List<DisagreementContractLine> GetByContractModification(
        int contractModificationId,
        int placeId
    ) =>
        Get(db =>
            (
                from disagreementContractLine in GetTable<DisagreementContractLine>(db)
                join contractModificationLine in GetTable<ContractModificationLine>(db)
                    on disagreementContractLine.DisagreementContractId equals contractModificationLine.DocId
                where
                    contractModificationLine.ContractModificationId == contractModificationId
                    && contractModificationLine.PlaceId == placeId
                select new DisagreementContractLine()
                {
                    // Only the listed columns are copied into the new objects, so other
                    // properties, such as DisagreementContractId, are not set from the row.
                    Id = disagreementContractLine.Id,
                    ItemCode = disagreementContractLine.ItemCode,
                    ItemName = disagreementContractLine.ItemName,
                    BillingType = disagreementContractLine.BillingType,
                    PriceUnit = disagreementContractLine.PriceUnit,
                    QuantityBalance = disagreementContractLine.QuantityBalance,
                    LineTotalBalance = disagreementContractLine.LineTotalBalance,
                    InstallmentsTotal = disagreementContractLine.InstallmentsTotal,
                    BalanceDisContQuantity = disagreementContractLine.BalanceDisContQuantity,
                    BalanceDisCont = disagreementContractLine.BalanceDisCont,
                    BalanceDisContTotal = disagreementContractLine.BalanceDisContTotal
                }
            ).ToList()
        );

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var tableName = AddonHelper.AddonPrefix(nameof(DisagreementContractLine));

        // The two enum properties have no column of their own, so they are kept out of the
        // mapping.
        fluentMappingBuilder
            .Entity<DisagreementContractLine>()
            .HasTableName(tableName)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id)
            .Ignore(x => x.BillingTypeEnum)
            .Ignore(x => x.CalculationTypeEnum);

        // ContractModificationLine is mapped here too because GetTable<ContractModificationLine>
        // in GetByContractModification needs its table name and key to build the join.
        var tableNameContractModificationLine = AddonHelper.AddonPrefix(nameof(ContractModificationLine));

        fluentMappingBuilder
            .Entity<ContractModificationLine>()
            .HasTableName(tableNameContractModificationLine)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id)
            .Ignore(x => x.PlaceEnum);
    }
}
