/*
 * Finds contract lines whose unit price differs from the current price-list price and applies the
 * new price, logging each change as a PriceReplacementHist row. GetPriceReplacements runs a joined
 * query over contracts, contract lines, company sources, business partners and item prices, then
 * keeps only the rows where the two prices differ. ChangePriceUnitFromContractLine takes such a
 * list, rechecks each entry against the stored line, and updates the line and writes its history
 * in one transaction per line. Progress is reported through the three IProcess events: 0 at the
 * start, a percentage after each applied line, and 100 at the end.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Itens;

namespace ContractOne.DI.Contracts.PriceReplaments.Services;
public class PriceReplacementService(IItemService itemService, IPercentageCalculator percCalculator) : IPriceReplacementService, IProcess
{
    /// <summary>
    /// The percentage calculator turns the count of applied lines into the progress value that
    /// SetOnProcessDoc raises.
    /// </summary>
    private IPercentageCalculator _percCalculator = percCalculator;
    private IItemService _itemService = itemService;
    
    /// <summary>
    /// Filters on both ContractId and ContractLineId, so the result holds only the history rows of
    /// that exact line, and it may be empty.
    /// </summary>
    public List<PriceReplacementHist> GetPriceReplamentHists(int contractId, int contractlineId)
    {
        var repHist = DBContractOne.CreateObject<PriceReplacementHist>();
        var filter = new TableQuery(repHist, false);
        filter.Where.Add(new QueryParam(repHist.Collumns[PriceReplacementHist.FieldsName.ContractId], contractId));
        filter.Where.Add(new QueryParam(repHist.Collumns[PriceReplacementHist.FieldsName.ContractLineId], contractlineId));
        return repHist.FillCollection<PriceReplacementHist>(filter);
    }
    
    /// <summary>
    /// Drops candidates whose current price already equals the list price: a line at 10.00 with a
    /// list price of 10.00 is left out, while one at 10.00 with a list price of 12.50 is kept.
    /// </summary>
    public List<PriceReplacement> GetPriceReplacements(int contractId, string itemCode, string companyDb)
    {
        var lines = GetPriceReplacementsBy(contractId, itemCode, companyDb);
        var result = lines.Where(c => c.PriceUnit != c.NewPriceUnit).ToList();
        return result;
    }

    /// <summary>
    /// Builds one query rooted at the contract table (T0), joined to lines (T1), company sources
    /// (T2), business partners (T3) and item prices (T4); the business partner and item price
    /// tables are read from companyDb.
    /// </summary>
    private List<PriceReplacement> GetPriceReplacementsBy(int contractId, string itemCode, string companyDb)
    {
        var repl = DBContractOne.CreateObject<PriceReplacement>();
        var countract = DBContractOne.CreateObject<Contract>();
        var line = DBContractOne.CreateObject<ContractLine>();
        var companySource = DBContractOne.CreateObject<CompanySource>();
        var bp = new BusinessPartner(companyDb);
        var itemPrice = new ItemPrice(companyDb);

        var contractQuery = new TableQuery(countract, false, "T0");
        var lineQuery = new TableQuery(line, false, "T1");
        var companySourceQuery = new TableQuery(companySource, false, "T2");
        var bpQuery = new TableQuery(bp, false, "T3");
        var tableItemPrice = new TableQuery(itemPrice, false, "T4");

        // The aliases rename the line's Id and the price list's Price in the result set, so those
        // columns carry PriceReplacement's ContractLineId and NewPriceUnit names.
        line.Collumns[ContractLineAbstract.FieldsName.Id].Alias = PriceReplacement.FieldsName.ContractLineId;
        itemPrice.Collumns[ItemPrice.FieldsName.Price].Alias = PriceReplacement.FieldsName.NewPriceUnit;

        contractQuery.Fields.Add(line.Collumns[ContractLineAbstract.FieldsName.Id]);
        contractQuery.Fields.Add(countract.Collumns[Contract.FieldsName.AlternateNumber]);
        contractQuery.Fields.Add(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
        contractQuery.Fields.Add(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceName]);
        contractQuery.Fields.Add(countract.Collumns[Contract.FieldsName.CardCode]);
        contractQuery.Fields.Add(countract.Collumns[Contract.FieldsName.CardName]);
        contractQuery.Fields.Add(itemPrice.Collumns[ItemPrice.FieldsName.Price]);

        // Adds each line column whose name also exists on PriceReplacement, so the line's own
        // values fill the properties of the same name.
        foreach (var column in line.Collumns)
        {
            if (repl.Collumns.Any(c => c.Name.Equals(column.Name)))
                contractQuery.Fields.Add(line.Collumns[column.Name]);
        }        

        contractQuery.Joins.Add(new Join(lineQuery, new WhereCollection(new QueryParam(countract.Collumns[Contract.FieldsName.Id]) {
            Value1Column = new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.ContractId])})));
        
        contractQuery.Joins.Add(new Join(companySourceQuery, new WhereCollection(new QueryParam(countract.Collumns[Contract.FieldsName.CompanyId])
            {
                Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id])
            })));

        contractQuery.Joins.Add(new Join(bpQuery, new WhereCollection(new QueryParam(countract.Collumns[Contract.FieldsName.CardCode])
            {
                Value1Column = new QueryParam(bp.Collumns[BusinessPartner.FieldsName.CardCode])
            })));

        // The item price row is matched on two conditions, the business partner's price list
        // number and the line's item code, giving the partner's list price for the contracted
        // item.
        contractQuery.Joins.Add(new Join(tableItemPrice, new WhereCollection(
                new QueryParam(bp.Collumns[BusinessPartner.FieldsName.ListNum])
                {
                    Value1Column = new QueryParam(itemPrice.Collumns[ItemPrice.FieldsName.PriceList])
                },
                new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.ItemCode])
                {
                    Value1Column = new QueryParam(itemPrice.Collumns[ItemPrice.FieldsName.ItemCode])
                })));

        // Only active customer contracts whose lines are billed by calculation are candidates;
        // ChangePriceUnitFromContractLine checks the billing type again before applying.
        contractQuery.Where.Add(new QueryParam(countract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
        contractQuery.Where.Add(new QueryParam(countract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));
        contractQuery.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.BillingType], BillingTypeEnum.Calculation));

        // A contractId of 0 or less searches all contracts, and a null or empty itemCode searches
        // all items; when an item code is given, it filters both the line and the price table.
        if (contractId > 0)
            contractQuery.Where.Add(new QueryParam(countract.Collumns[Contract.FieldsName.Id], contractId));

        if (!string.IsNullOrEmpty(itemCode))
        {
            contractQuery.Where.Add(new QueryParam(line.Collumns[ContractLineAbstract.FieldsName.ItemCode], itemCode));
            contractQuery.Where.Add(new QueryParam(itemPrice.Collumns[ItemPrice.FieldsName.ItemCode], itemCode));
        }

        var result = repl.FillCollection<PriceReplacement>(contractQuery);

        return result;
    }

    /// <summary>
    /// Applies the new prices in the list; entries with an unchanged price or a billing type other
    /// than Calculation are skipped without touching the database.
    /// </summary>
    public List<PriceReplacementHist> ChangePriceUnitFromContractLine(List<PriceReplacement> priceReplaments)
    {
        SetOnStartProcessDoc("Atualização de preço...".i18n());

        List<PriceReplacementHist> result = [];

        var databaseName = Connection.Instance.ConnectionParameter.CompanyDb;

        // Lines are processed group by group per item, but progress is measured against the total
        // entry count across all groups.
        var items =  priceReplaments.GroupBy(c => c.ItemCode);
        var qtcItems = priceReplaments.Count();
        var perc = 0;
        var counter = 0;
        foreach (var item in items)
        {
            var firstItem = item.FirstOrDefault();
            
            foreach (var contractLine in item)
            {
                if (contractLine.NewPriceUnit.Equals(contractLine.PriceUnit) 
                    || !contractLine.BillingTypeEnum.Equals(BillingTypeEnum.Calculation))
                    continue;
                
                    // The line is reloaded by key and its billing is checked on the stored state,
                    // so the decision rests on the database row rather than on the queried
                    // snapshot.
                    var line = DBContractOne.GetByKey<ContractLine>(contractLine.ContractLineId);
                
                if(!line.IsBillingByCalculation())
                    continue;
                
                // Each line has its own transaction, and Complete is reached only after both the
                // price update and the history insert return; transactions for earlier lines have
                // already completed if a later one throws.
                using (var trans = TransManager.GetTrans("default", true))
                {
                    UpdateContractLine(line, contractLine.NewPriceUnit);
                    result.Add(AddPriceReplamentHist(contractLine));
                    trans.Complete();
                }
                    
                // Skipped entries do not advance the counter, so with 4 entries and 1 skipped the
                // last progress call uses 3 of 4, and the end event then reports 100.
                counter++;
                perc = _percCalculator.CalcPercentageProcess(counter, qtcItems);
                SetOnProcessDoc(perc);

            }
        }

        SetOnEndProcessDoc();

        return result;
    }

    /// <summary>
    /// Builds the history row from the queried values: LineTotal is the old total copied as is,
    /// while NewLineTotal is recomputed, so quantity 3 at a new price of 12.3456789 gives
    /// 37.0370367, rounded to 37.037037.
    /// </summary>
    private PriceReplacementHist AddPriceReplamentHist(PriceReplacement line)
    {
      var replamentHist = DBContractOne.CreateObject<PriceReplacementHist>();
      replamentHist.ContractId = line.ContractId;
      replamentHist.ContractLineId = line.ContractLineId;
      replamentHist.Quantity = line.Quantity;
      replamentHist.PriceUnit = line.PriceUnit;
      replamentHist.LineTotal = line.LineTotal;
      replamentHist.NewPriceUnit = line.NewPriceUnit;
      replamentHist.NewLineTotal = Math.Round(line.Quantity * line.NewPriceUnit, 6);
      replamentHist.AlternateNumber = line.AlternateNumber;
      replamentHist.CardCode = line.CardCode;
      replamentHist.CardName = line.CardName;
      replamentHist.ItemCode = line.ItemCode;
      replamentHist.ItemName = line.ItemName;
      // Add triggers the PriceReplacementHist OnBeforeAdd handler, which stamps CreateDate,
      // UserName and MachineName.
      replamentHist.Add();
      return replamentHist;
    }

    /// <summary>
    /// Only PriceUnit is changed on the line entity, and it is marked as modified before Update is
    /// called.
    /// </summary>
    private void UpdateContractLine(ContractLine contractLine, decimal priceUnit)
    {
        contractLine.PriceUnit = priceUnit;
        contractLine.SetModifyState();           
        contractLine.Update();
    }

    public event OnProcessDocumentsHandle OnProcessDoc;
    public event OnProcessDocumentsHandle OnStartProcessDoc;
    public event OnProcessDocumentsHandle OnEndProcessDoc;

    /// <summary>
    /// The start event always carries 0 percent and the given description.
    /// </summary>
    public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
    {
        OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar,""));
    }

    /// <summary>
    /// The end event always carries 100, whatever percentage was last reported.
    /// </summary>
    public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)    
    {
        OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar,""));
    }

    /// <summary>
    /// Only percent and showProgressBar are forwarded; the description and status text in the event
    /// args are empty strings.
    /// </summary>
    public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
    {
        OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, ""));
    }
}
