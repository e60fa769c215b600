#nullable disable
namespace ContractOne.DI.Undertakings.Products.ProductCharges.Services;

using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using Obberel.DI;

public class ProductChargeService : IProductChargeService
{
    public List<ProductCharge> GetCharges(DateTime startDate, DateTime endDate, int companyId)
    {
        var multiBranch = Setting.IsMultiBranch();
        var productCharge = DBContractOne.CreateObject<ProductCharge>();
        var companySource = DBContractOne.CreateObject<CompanySource>();
        var tableQuery = new TableQuery(productCharge, true, "T0");
        var companySourceQuery = new TableQuery(companySource, false, "T1");

        // The branch join and the company filter apply only when multi-branch is on; otherwise
        // companyId is ignored and charges of every branch are returned.
        if (multiBranch)
            tableQuery.Joins.Add(new Join(companySourceQuery, new WhereCollection(
                new QueryParam(productCharge.Collumns[ProductCharge.FieldsName.BPLId])
                {
                    Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId])
                }
            )));

        // Overlap test: the charge must start no later than the end of the end day and end no
        // earlier than the start of the start day, so a term touching the range counts. The end
        // date is compared with the term start, not the start date.
        tableQuery.Where.Add(new QueryParam(productCharge.Collumns[ProductCharge.FieldsName.DateTermInitial], eCondition.MinorEqual, endDate.LastHour()));
        tableQuery.Where.Add(new QueryParam(productCharge.Collumns[ProductCharge.FieldsName.DateTermFinal], eCondition.GreaterEqual, startDate.FirstHour()));

        if (multiBranch)
            tableQuery.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id], companyId));

        return productCharge.FillCollection<ProductCharge>(tableQuery);
    }

    public List<ProductCharge> GetChargesByDescription(string description)
        => DBContractOne.GetAll<ProductCharge>(new KeyValuePair<string, object>(ProductCharge.FieldsName.Description, description));

    public void Save(IList<ProductCharge> charges)
    {
        // Removed rows are saved before the others, so deleting a charge and adding one with its
        // description in the same call does not trip the duplicate check.
        var listToRemove = charges.ToList().Removeds();
        var validLines = charges.ToList().NotDeleteds();

        DBContractOne.SaveLines(listToRemove);
        foreach (var charge in validLines)
            FormatDescriptionAndValid(charge);

        // Unchanged rows are skipped; validation has already run for every inserted or updated
        // row, so one duplicate aborts the save of all valid lines.
        DBContractOne.SaveLines(validLines.Where(c => !eState.View.Equals(c.StateRecord)).ToList());
    }

    private void FormatDescriptionAndValid(ProductCharge charge)
    {
        if (!eState.Insert.Equals(charge.StateRecord) && !eState.Update.Equals(charge.StateRecord))
            return;

        // Trimming happens before the duplicate lookup, so descriptions that differ only by outer
        // spaces count as duplicates.
        if (charge.Description != charge.Description.Trim())
            charge.Description = charge.Description.Trim();

        ValidProductCharge(charge);
    }

    private void ValidProductCharge(ProductCharge charge)
    {
        var listProductCharges = GetChargesByDescription(charge.Description);
        if (eState.Insert.Equals(charge.StateRecord) && listProductCharges.Any())
            throw new Exception("Já existe encargo cadastrado com a descrição [{0}]"
                .i18n(charge.Description));
        
        // On update the stored row itself may be found by the lookup, so only a match with
        // another id is a duplicate.
        if (eState.Update.Equals(charge.StateRecord) && listProductCharges.Any(c => c.Id != charge.Id))
            throw new Exception("Já existe encargo cadastrado com a descrição [{0}]"
                .i18n(charge.Description));
    }
}
