/*
 * Reads and writes Apportionment rows in the database named by the logged company's CompanyDb,
 * which every data method passes to the BaseRepository helpers. Two queries select apportionments
 * of one contract line up to a reference date. One returns the rows with their business partner
 * loaded, and the other returns only the latest effective date. DefineStructure adds the
 * association that lets the first query load BusinessPartnerDto by CardCode.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Extentions;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;
using System.Linq;

namespace ContractOne.Infra.Linq2Db.Contracts;

public class ApportionmentRepository : BaseRepository<Apportionment>, IApportionmentRepository
{
    /// <summary>
    /// CompanyDb is read on each call rather than copied at construction, so a change to it on this
    /// object is seen by later calls.
    /// </summary>
    private readonly ILoggedCompany _loggedCompany;

    public ApportionmentRepository(ITransactionControl transactionControl,
        IMappingCache mappingCache,
        ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public Apportionment Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, c => c.Id == id);
    }

    public List<Apportionment> GetEffectiveApportionments(int contractId, int contractLineId, DateTime currentDate)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // The inner join on ContractLine limits rows to the given contract and drops
            // apportionments with no matching contract line row. The bound is
            // currentDate.LastHour() rather than currentDate itself, and Distinct collapses
            // repeated rows.
            var query = (from apportionment in GetTable<Apportionment>(db).LoadWith(x => x.BusinessPartnerDto)
                join contractLine in GetTable<ContractLine>(db)
                    on apportionment.ContractLineId equals contractLine.Id
                where contractLine.ContractId == contractId
                      && contractLine.Id == contractLineId
                      && apportionment.EffectiveDate <= currentDate.LastHour()
                select apportionment).Distinct();

            return query.ToList();
        });
    }

    public DateTime GeteCurrentEffectiveDate(int contractId, int contractLineId, DateTime currentDate)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // Filters on the apportionment's own ContractId and ContractLineId without joining
            // ContractLine, then keeps the greatest EffectiveDate not after
            // currentDate.LastHour(). With no match, FirstOrDefault yields default(DateTime),
            // which is DateTime.MinValue, so that value means no apportionment qualifies.
            var result = GetTable<Apportionment>(db)
                .Where(c =>
                    c.EffectiveDate <= currentDate.LastHour()
                    && c.ContractId == contractId
                    && c.ContractLineId == contractLineId)
                .OrderByDescending(c => c.EffectiveDate)
                .Select(c => c.EffectiveDate)
                .FirstOrDefault();
            return result;
        });
    }

    /// <summary>
    /// Add, Update and Remove hand the entity to the base methods of the same name, always against
    /// the logged company's database.
    /// </summary>
    public void Update(Apportionment apportionment)
    {
        Update(_loggedCompany.CompanyDb, apportionment);
    }

    public void Add(Apportionment apportionment)
    {
        Add(_loggedCompany.CompanyDb, apportionment);
    }

    public void Remove(Apportionment apportionment)
    {
        Remove(_loggedCompany.CompanyDb, apportionment);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
        // Joins Apportionment.CardCode to the partner's CardCode, and the LoadWith call in
        // GetEffectiveApportionments depends on this association.
        fluentMappingBuilder.Entity<Apportionment>()
            .Association(x => x.BusinessPartnerDto, x => x.CardCode, bp => bp.CardCode);
    }

    public List<Apportionment> GetApportionmentsByContractLine(int contractLineId)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // A null connection yields an empty list instead of running the query.
            if (db == null)
            {
                return new List<Apportionment>();
            }
            var apportionmentTable = GetTable<Apportionment>(db);
            var contractLineTable = GetTable<ContractLine>(db);

            // The join only keeps apportionments whose ContractLineId has a ContractLine row.
            // Unlike GetEffectiveApportionments, there is no date bound, no Distinct and no
            // partner loading.
            var query = from apportionment in apportionmentTable
                        join contractLine in contractLineTable on apportionment.ContractLineId equals contractLine.Id
                        where contractLine.Id == contractLineId
                        select apportionment;

            return query.ToList();

        });
    }

}
