/*
 * Looks up one withholding tax record by its code.
 */
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.WithholdingTaxes;
using Obberel.DI;

namespace ContractOne.Infra.Measurements;

public class MeasurementLineTaxRepository : IMeasurementLineTaxRepository
{
    public WithholdingTaxDto? GetBywtCode(string wtCode)
    {
        WithholdingTaxDto whtax = DBContractOne.CreateObject<WithholdingTaxDto>();

        // The query selects only the code, name and account columns, so only those three fields
        // are loaded. It returns the first match, or null.
        TableQuery query = new(whtax, alias: "T0");
        query.Fields.Add(whtax.Collumns[WithholdingTaxDto.FieldsName.WTCode]);
        query.Fields.Add(whtax.Collumns[WithholdingTaxDto.FieldsName.WTName]);
        query.Fields.Add(whtax.Collumns[WithholdingTaxDto.FieldsName.Account]);

        query.Where.Add(new QueryParam(whtax.Collumns[WithholdingTaxDto.FieldsName.WTCode], wtCode));

        return whtax.FillCollection<WithholdingTaxDto>(query).FirstOrDefault();
    }
}
