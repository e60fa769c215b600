/*
 * Persists measurement discounts through the generic base repository, with lookup by id, a
 * per-measurement filter and a raw SQL version of that filter. The discount, TypeValue and
 * DiscountGroup table names all come from AddonHelper.AddonPrefix, so the mapping and the raw
 * query resolve to the same prefixed table.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings.DiscountGroups;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using MeasurementDiscount = ContractOne.Domain.Measurements.MeasurementDiscounts.MeasurementDiscount;

namespace ContractOne.Infra.Measurements;

public class MeasurementDiscountRepository(IConnectionControl connectionControl) : BaseRepository<MeasurementDiscount>(connectionControl), IMeasurementDiscountRepository
{
    public void Add(MeasurementDiscount measurementDiscount)
    {
        base.Add(measurementDiscount);
    }

    public MeasurementDiscount GetByKey(int id)
    {
        return GetRecordBy(x => x.Id == id);
    }

    public List<MeasurementDiscount> GetByMeasurementId(int measurementId)
    {
        return GetListBy(x => x.MeasurementId == measurementId);
    }

    public List<MeasurementDiscount> GetDiscountByMeasurementId(int measurementId)
    {
        // Reads every column of the prefixed table without going through a LINQ predicate. Because
        // measurementId is an int, its interpolated text is only digits or a minus sign.
        return Get(db => db.Query<MeasurementDiscount>(
            $"SELECT * " +
            $"FROM [{AddonHelper.AddonPrefix("MeasurementDiscount")}] T0  " +
            $"WHERE [MeasurementId]={measurementId}").ToList());
    }

    public void Remove(MeasurementDiscount measurementDiscount)
    {
        base.Remove(null, measurementDiscount);
    }

    public void Update(MeasurementDiscount measurementDiscount)
    {
        base.Update(measurementDiscount);
    }

    /// <summary>
    /// Each of the three entities gets its prefixed table name, with Id or ID as both primary key
    /// and identity, so inserts leave that key to the database.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        string tableName = AddonHelper.AddonPrefix("MeasurementDiscount");
        fluentMappingBuilder.Entity<MeasurementDiscount>()
            .HasTableName(tableName)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id);

        string tableNameTypeValue = AddonHelper.AddonPrefix("TypeValue");

        fluentMappingBuilder.Entity<TypeValue>()
            .HasTableName(tableNameTypeValue)
            .HasPrimaryKey(x => x.ID)
            .HasIdentity(x => x.ID);


        string tableNameDiscount = AddonHelper.AddonPrefix("DiscountGroup");

        fluentMappingBuilder.Entity<DiscountGroup>()
            .HasTableName(tableNameDiscount)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id);
    }
}
