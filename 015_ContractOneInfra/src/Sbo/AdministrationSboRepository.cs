/*
 * Reads administration settings for the given companyDb. Each method builds its own entity and
 * TableQuery, so calls share no state. One method returns the first administration record, and the
 * other reads the single PercentDec column.
 */
using System.Data;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.AdministrationServices;
using Obberel.DI;
using Obberel.DI.B1.Administrations;

namespace ContractOne.Infra.Sbo;

public class AdministrationSboRepository : IAdministrationSboRepository
{
    public AdministrationSbo GetAdministrationSbo(string companyDb)
    {
        AdministrationSbo sbo = new AdministrationSbo(companyDb);

        TableQuery query = new TableQuery(sbo, false);

        // FirstOrDefault gives null when the query returns no rows.
        return sbo.FillCollection<AdministrationSbo>(query).FirstOrDefault();
    }

    public short GetPercentDesc(string companyDb)
    {
        Administration administration = new Administration(companyDb);
        
        TableQuery Query = new TableQuery(administration, false, "T0");
       
        Query.Fields.Add(administration.Collumns[Administration.FieldsName.PercentDec]);
        
        System.Data.DataTable Collection = administration.GetData(Query);

        // An empty result falls back to 2 instead of failing.
        if (Collection.Rows.Count <= 0) return 2;
        
        // Field<short> throws if the column holds DBNull, because short cannot be null.
        return Collection.Rows[0].Field<short>(Administration.FieldsName.PercentDec);
    }
}
