/*
 * Builds and runs warehouse queries by branch, by active status, by company source or by warehouse
 * code. The GetQuery methods return an unexecuted TableQuery for callers to run, while
 * GetByCompany and ExistWhsCode fill the results themselves. Branch filtering in the active and
 * company queries depends on Setting.IsMultiBranch(). When that setting is false, those queries
 * cover the whole company database.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Warehouses;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Sbo;

/// <summary>
/// Implementação do repositório para recuperar informações de estoques
/// </summary>
public class WarehouseRepository : IWarehouseRepository
{
    /// <summary>
    /// Obtem a query para recuperar os estoques de acordo com a fillial
    /// </summary>
    public TableQuery GetQueryBy(int BPLId, string companyDb)
    {
        Warehouse warehouse = new Warehouse(companyDb);
        TableQuery tq = new TableQuery(warehouse);
        // Unlike GetQueryActivesBy, this query applies the branch filter whatever the multi-branch
        // setting is.
        tq.Where.Add(new QueryParam(warehouse.Collumns[Warehouse.FieldsName.BPLid], BPLId));

        return tq;
    }

    public TableQuery GetQueryActivesBy(int BPLId, string companyDb)
    {
        Warehouse warehouse = new Warehouse(companyDb);
        TableQuery tq = new TableQuery(warehouse);

        // The Inactive column is named directly here instead of being taken from the adapter's
        // Collumns.
        TableAdapterField numSerieField = new TableAdapterField("Inactive");

        if ((ContractOne.DI.Settings.Setting.IsMultiBranch()))
            tq.Where.Add(new QueryParam(warehouse.Collumns[Warehouse.FieldsName.BPLid], BPLId));

        // "N" keeps only warehouses not flagged inactive, and this condition applies whether or
        // not the branch filter was added.
        tq.Where.Add(new QueryParam(numSerieField, "N"));//Estoque ativo

        return tq;
    }

    /// <summary>
    /// Obtem a query para recuperar os estoques da empresa
    /// </summary>
    public TableQuery GetQueryByCompany(string companyDb, int cmpSourceId)
    {
        Warehouse warehouse = new Warehouse(companyDb);
        CompanySource companySource = DBContractOne.CreateObject<CompanySource>();

        TableQuery tq = new TableQuery(warehouse, true, "T0");
        TableQuery tqSbCmp = new TableQuery(companySource, false, "T1");

        if ((ContractOne.DI.Settings.Setting.IsMultiBranch()))
        {
            // The inner join keeps only warehouses whose BPLid equals the company source's
            // BusinessPlaceId. Combined with the Id filter below, a company source with
            // BusinessPlaceId 3 yields only the warehouses of branch 3.
            tq.Joins.Add(new Join(tqSbCmp, new WhereCollection(new QueryParam(warehouse.Collumns[Warehouse.FieldsName.BPLid])
            {
                Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId])
            }))
            {
                RelationShip = eJoinRelationShip.Inner
            });

            tq.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id], cmpSourceId));
        }
        
        // When the setting is not multi-branch, cmpSourceId has no effect and the query returns
        // every warehouse in companyDb.
        return tq;
    }

    /// <summary>
    /// Obtem os estoques da empresa
    /// </summary>
    public List<Warehouse> GetByCompany(string companyDb, int cmpSourceId)
    {
        Warehouse warehouse = new Warehouse(companyDb);
        CompanySource companySource = DBContractOne.CreateObject<CompanySource>();

        TableQuery tq = new TableQuery(warehouse, true, "T0");
        TableQuery tqSbCmp = new TableQuery(companySource, false, "T1");

        if ((ContractOne.DI.Settings.Setting.IsMultiBranch()))
        {             
            tq.Joins.Add(new Join(tqSbCmp, new WhereCollection(new QueryParam(warehouse.Collumns[Warehouse.FieldsName.BPLid])
            {
                Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId])
            }))
            {
                RelationShip = eJoinRelationShip.Inner
            });

            tq.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id], cmpSourceId));
        }

        // This runs the same query that GetQueryByCompany builds and returns the filled list.
        return warehouse.FillCollection<Warehouse>(tq);
    }

    /// <summary>
    /// Obtem um estoque pelo código informado
    /// </summary>
    public Warehouse? ExistWhsCode(string whsCode)
    {
        // The adapter is built through the factory rather than from a companyDb argument, so the
        // lookup runs against the database the factory targets.
        Warehouse warehouse = DBContractOne.CreateObject<Warehouse>();

        TableQuery tq = new TableQuery(warehouse);
        tq.Where.Add(new QueryParam(warehouse.Collumns[Warehouse.FieldsName.WhsCode], whsCode));

        // The result is null when no warehouse has that code.
        return warehouse.FillCollection<Warehouse>(tq).FirstOrDefault();
    }
}
