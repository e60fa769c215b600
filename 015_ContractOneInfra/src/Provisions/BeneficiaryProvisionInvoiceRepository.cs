/*
 * Reads and writes beneficiary provision invoice records through the DBContractOne data layer.
 * GetProvisionInvoices builds a single TableQuery rooted at the invoice table (T0) and joins order
 * (T1), provision (T2), contract (T3) and company (T4) rows. It renames the joined columns to
 * BeneficiaryProvisionDocMarketing field names, applies the optional filters from IProvisionFilter
 * and fills a list of that view model. The other methods fetch invoices by key or by provision id,
 * or persist one invoice and mark it Unchanged. The class holds no fields, so each call builds its
 * own objects and queries.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.Settings;
using Obberel.DI;

namespace ContractOne.Infra.Provisions;

/// <summary>
/// Repository with no state of its own; every method creates fresh adapter objects from
/// DBContractOne.
/// </summary>
public class BeneficiaryProvisionInvoiceRepository : IBeneficiaryProvisionInvoiceRepository
{

    /// <summary>
    /// Returns closed orders whose invoices are still open, with their provision, contract and
    /// business-place data, filtered by whichever IProvisionFilter values are set and by the date
    /// column that dateType selects.
    /// </summary>
    public List<BeneficiaryProvisionDocMarketing> GetProvisionInvoices(IProvisionFilter filters, string dateType)
    {
        // Serves only as the target shape: its columns define the formula fields and
        // FillCollection maps each result row into it.
        var docMarketingViewModel = DBContractOne.CreateObject<BeneficiaryProvisionDocMarketing>();
        var order = DBContractOne.CreateObject<BeneficiaryProvisionInvoice>();
        var nota = DBContractOne.CreateObject<BeneficiaryProvisionOrder>();
        var beneficiaryProvision = DBContractOne.CreateObject<BeneficiaryProvision>();
        var contractProvision = DBContractOne.CreateObject<Contract>();
        var bpl = DBContractOne.CreateObject<CompanySource>();

        // The variable named order holds the invoice adapter and is the root table T0; nota holds
        // the order adapter as T1. Every field, join and condition below is added to q.
        var q = new TableQuery(order, false, "T0");
        var q2 = new TableQuery(nota, false, "T1");
        var q3 = new TableQuery(beneficiaryProvision, false, "T2");
        var q4 = new TableQuery(contractProvision, false, "T3");
        var q5 = new TableQuery(bpl, false, "T4");

        // Aliases rename joined columns to the view-model field names, so each selected column
        // comes back under the name it fills in the result.
        beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.Id].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionId;
        beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.ContractId].Alias = BeneficiaryProvisionDocMarketing.FieldsName.ContractId;
        beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.DueDate].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionDueDate;
        beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.DocTotal].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionDocTotal;
        beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.Status].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionStatus;
        
        nota.Collumns[BeneficiaryProvisionOrder.FieldsName.Id].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderId;
        nota.Collumns[BeneficiaryProvisionOrder.FieldsName.CardCode].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderCardCode;
        nota.Collumns[BeneficiaryProvisionOrder.FieldsName.CardName].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderCardName;
        nota.Collumns[BeneficiaryProvisionOrder.FieldsName.DateAdd].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDateAdd;
        nota.Collumns[BeneficiaryProvisionOrder.FieldsName.DocEntry].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocEntry;
        nota.Collumns[BeneficiaryProvisionOrder.FieldsName.Status].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocStatus;
        nota.Collumns[BeneficiaryProvisionOrder.FieldsName.DocTotal].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocTotal;
        
        order.Collumns[BeneficiaryProvisionInvoice.FieldsName.Id].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceId;
        order.Collumns[BeneficiaryProvisionInvoice.FieldsName.CardCode].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceCardCode;
        order.Collumns[BeneficiaryProvisionInvoice.FieldsName.CardName].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceCardName;
        order.Collumns[BeneficiaryProvisionInvoice.FieldsName.DateAdd].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDateAdd;
        order.Collumns[BeneficiaryProvisionInvoice.FieldsName.DocEntry].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocEntry;
        order.Collumns[BeneficiaryProvisionInvoice.FieldsName.Status].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocStatus;
        order.Collumns[BeneficiaryProvisionInvoice.FieldsName.DocTotal].Alias = BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocTotal;

        contractProvision.Collumns[Contract.FieldsName.AlternateNumber].Alias = BeneficiaryProvisionDocMarketing.FieldsName.ContractAlternateNumber;
        contractProvision.Collumns[Contract.FieldsName.ClassificationId].Alias = BeneficiaryProvisionDocMarketing.FieldsName.ContractClassificationId;
        contractProvision.Collumns[Contract.FieldsName.ProjectId].Alias = BeneficiaryProvisionDocMarketing.FieldsName.ContractProjectId;
        contractProvision.Collumns[Contract.FieldsName.PaymentMethod].Alias = BeneficiaryProvisionDocMarketing.FieldsName.ContractPaymentMethod;
        contractProvision.Collumns[Contract.FieldsName.GroupNum].Alias = BeneficiaryProvisionDocMarketing.FieldsName.ContractGroupNum;
        
        // Formula field that fills the view model's DocTotal from T0's DocTotal column, quoted and
        // prefixed with the root alias, giving q.Alias "T0" and the result T0."DocTotal"-style
        // SQL.
        q.Fields.Add(new TableAdapterField(docMarketingViewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.DocTotal]) { FieldType = eFieldType.Formula, Value = $"{q.Alias}.\"{BeneficiaryProvisionInvoice.FieldsName.DocTotal}\"" });

        q.Fields.Add(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.Id]);
        q.Fields.Add(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.ContractId]);
        // No alias is set for this column or the next four, so they come back under their own
        // field names.
        q.Fields.Add(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.ClassificationProvisionType]);
        q.Fields.Add(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.MeasurementId]);
        q.Fields.Add(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.CompanyId]); //BPL
        q.Fields.Add(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.ReferenceDateInitial]);
        q.Fields.Add(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.ReferenceDateFinal]);
        
        q.Fields.Add(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.DueDate]);
        q.Fields.Add(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.DocTotal]);
        q.Fields.Add(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.Status]);

        q.Fields.Add(nota.Collumns[BeneficiaryProvisionOrder.FieldsName.Id]);
        q.Fields.Add(nota.Collumns[BeneficiaryProvisionOrder.FieldsName.CardCode]);
        q.Fields.Add(nota.Collumns[BeneficiaryProvisionOrder.FieldsName.CardName]);
        q.Fields.Add(nota.Collumns[BeneficiaryProvisionOrder.FieldsName.DateAdd]);
        q.Fields.Add(nota.Collumns[BeneficiaryProvisionOrder.FieldsName.DocEntry]);
        q.Fields.Add(nota.Collumns[BeneficiaryProvisionOrder.FieldsName.Status]);
        q.Fields.Add(nota.Collumns[BeneficiaryProvisionOrder.FieldsName.DocTotal]);

        q.Fields.Add(order.Collumns[BeneficiaryProvisionInvoice.FieldsName.Id]);
        q.Fields.Add(order.Collumns[BeneficiaryProvisionInvoice.FieldsName.CardCode]);
        q.Fields.Add(order.Collumns[BeneficiaryProvisionInvoice.FieldsName.CardName]);
        q.Fields.Add(order.Collumns[BeneficiaryProvisionInvoice.FieldsName.DateAdd]);
        q.Fields.Add(order.Collumns[BeneficiaryProvisionInvoice.FieldsName.DocEntry]);
        q.Fields.Add(order.Collumns[BeneficiaryProvisionInvoice.FieldsName.Status]);
        q.Fields.Add(order.Collumns[BeneficiaryProvisionInvoice.FieldsName.DocTotal]);

        q.Fields.Add(contractProvision.Collumns[Contract.FieldsName.AlternateNumber]);
        q.Fields.Add(contractProvision.Collumns[Contract.FieldsName.ClassificationId]);
        q.Fields.Add(contractProvision.Collumns[Contract.FieldsName.ProjectId]);
        q.Fields.Add(contractProvision.Collumns[Contract.FieldsName.PaymentMethod]);
        q.Fields.Add(contractProvision.Collumns[Contract.FieldsName.GroupNum]);

        // The business-place columns keep their own names; no alias is assigned to them.
        q.Fields.Add(bpl.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
        q.Fields.Add(bpl.Collumns[CompanySource.FieldsName.BusinessPlaceName]);

        // Appends constant placeholder columns that the view model expects but this query has no
        // source for.
        AddBeneficiaryFields(q, docMarketingViewModel);

        // Links an order to its invoice through the order's BeneficiaryProvisionInvoiceId.
        q.Joins.Add(new Join(q2, new WhereCollection(new QueryParam(order.Collumns[BeneficiaryProvisionInvoice.FieldsName.Id]) { Value1Column = new QueryParam(nota.Collumns[BeneficiaryProvisionOrder.FieldsName.BeneficiaryProvisionInvoiceId]) })));
        
        // The order, not the invoice, carries the key to the provision row.
        q.Joins.Add(new Join(q3, new WhereCollection(new QueryParam(nota.Collumns[BeneficiaryProvisionOrder.FieldsName.BeneficiaryProvisionId]) { Value1Column = new QueryParam(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.Id]) })));
        
        // Reaches the contract and then the company through the provision's ContractId and
        // CompanyId, so contract and business-place filters act through the provision.
        q.Joins.Add(new Join(q4, new WhereCollection(new QueryParam(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.ContractId]) { Value1Column = new QueryParam(contractProvision.Collumns[Contract.FieldsName.Id]) })));
        
        q.Joins.Add(new Join(q5, new WhereCollection(new QueryParam(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.CompanyId]) { Value1Column = new QueryParam(bpl.Collumns[CompanySource.FieldsName.Id]) })));
        
        // Only contracts of the Provisions type are included, whatever the filters say.
        q.Where.Add(new QueryParam(contractProvision.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Provisions));
        
        // A zero ClassificationId means no classification filter; any other value must match
        // exactly.
        if (!decimal.Zero.Equals(filters.ClassificationId))
            q.Where.Add(new QueryParam(contractProvision.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

        if (!string.IsNullOrEmpty(filters.PaymentMethodCode))
            q.Where.Add(new QueryParam(contractProvision.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));

        // ProjectId uses Contains rather than equality, so a partial project id can match.
        if (!string.IsNullOrEmpty(filters.ProjectId))
            q.Where.Add(new QueryParam(contractProvision.Collumns[Contract.FieldsName.ProjectId], eCondition.Contains, filters.ProjectId));

        // Filters on the business-place id of the joined company row, not on the provision's
        // CompanyId column.
        if (!decimal.Zero.Equals(filters.BplId))
            q.Where.Add(new QueryParam(bpl.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));

        if (!string.IsNullOrEmpty(filters.CardCode))
            q.Where.Add(new QueryParam(order.Collumns[BeneficiaryProvisionInvoice.FieldsName.CardCode], filters.CardCode));

        // The order must be Closed while its invoice is still Open.
        q.Where.Add(new QueryParam(nota.Collumns[BeneficiaryProvisionOrder.FieldsName.Status],
                BeneficiaryProvisionDocStatusEnum.Closed));
        
        q.Where.Add(new QueryParam(order.Collumns[BeneficiaryProvisionOrder.FieldsName.Status],
                BeneficiaryProvisionDocStatusEnum.Open));


        // Status alternatives go in a separate WhereCollection added to q.Wheres, so their Or
        // relationships stay among these three values: a provision that is Opened, Analysed or
        // DistributionMade passes.
        var wc = new WhereCollection();
        wc.Add(new QueryParam(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.Status],
            BeneficiaryProvisionStatusEnum.Opened));
        wc.Add(new QueryParam(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.Status],
                BeneficiaryProvisionStatusEnum.Analysed) { Relationship = eRelationship.Or });
        wc.Add(new QueryParam(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.Status],
                BeneficiaryProvisionStatusEnum.DistributionMade) { Relationship = eRelationship.Or });
        q.Wheres.Add(wc);
        
        // Only a positive ContractId filters; zero or a negative value returns every contract.
        if (filters.ContractId > decimal.Zero)
            q.Where.Add(new QueryParam(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.ContractId], filters.ContractId));

        // When dateType equals the name of DateType.EmissaoNf, the date filters apply to the
        // DateAdd column; any other text selects the provision's DueDate. A null dateType throws
        // at ToString.
        var dataEmissaoNf = dateType.ToString().Equals(DateType.EmissaoNf.ToString())
            ? order.Collumns[BeneficiaryProvisionOrder.FieldsName.DateAdd]
            : beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.DueDate];

        // DateTime.MinValue means unset. With both bounds set, EndDate is moved forward by
        // 23:59:59, so an EndDate at midnight covers rows stamped any time later that same day.
        if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
            q.Where.Add(new QueryParam(dataEmissaoNf, eCondition.Between, filters.StartDate, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));
        // Only a start date set: open-ended from StartDate onward.
        if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
            q.Where.Add(new QueryParam(dataEmissaoNf, eCondition.GreatherOrEqualThan, filters.StartDate));
        // Only an end date set: EndDate is used as given, without the end-of-day extension.
        if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
            q.Where.Add(new QueryParam(dataEmissaoNf, eCondition.LowerOrEqualThan, filters.EndDate));

        // Newest provisions first, assuming ids grow with insertion; rows sharing a provision id
        // have no further ordering.
        q.OrderBy.Add(new OrderBy(new QueryParam(beneficiaryProvision.Collumns[BeneficiaryProvision.FieldsName.Id]), eOrder.Descending));

        // Runs the query and maps each row into a BeneficiaryProvisionDocMarketing by field name;
        // this is where the aliases set above take effect.
        var modelList = docMarketingViewModel.FillCollection<BeneficiaryProvisionDocMarketing>(q);

        return modelList;
    }
    
    /// <summary>
    /// Adds contact-person and bank fields as formula columns with fixed literals: 0 for numeric
    /// codes and '' (an empty SQL string) for text. Every returned row therefore carries these
    /// fields with the same default values.
    /// </summary>
    private void AddBeneficiaryFields(TableQuery query, TableAdapter viewModel)
    {
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.CntctPrsnCode]) { FieldType = eFieldType.Formula, Value = 0m });
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.CntctPrsnName]) { FieldType = eFieldType.Formula, Value = "''" });
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BankAbsEntry]) { FieldType = eFieldType.Formula, Value = 0m });
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BankCode]) { FieldType = eFieldType.Formula, Value = "''" });
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BankAccount]) { FieldType = eFieldType.Formula, Value = "''" });
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BankAccountName]) { FieldType = eFieldType.Formula, Value = "''" });
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[BeneficiaryProvisionDocMarketing.FieldsName.BankBranch]) { FieldType = eFieldType.Formula, Value = "''" });
    }

    /// <summary>
    /// Loads a single invoice by its key; the second argument is a text label passed along with the
    /// key.
    /// </summary>
    public BeneficiaryProvisionInvoice Get(int id)
    {
        return DBContractOne.GetByKey<BeneficiaryProvisionInvoice>(id, "nota da distribuição");
    }
    /// <summary>
    /// Returns every invoice linked to the given provision id, or an empty list when none are.
    /// </summary>
    public List<BeneficiaryProvisionInvoice> GetByBeneficiaryProvisionId(int beneficiaryProvisionId)
    {
        var benef = DBContractOne.CreateObject<BeneficiaryProvisionInvoice>();
        // Only the invoice table is queried here, with no alias, joins or ordering.
        var q = new TableQuery(benef, false);
        q.Where.Add(new QueryParam(benef.Collumns[BeneficiaryProvisionInvoice.FieldsName.BeneficiaryProvisionId], beneficiaryProvisionId));
        return benef.FillCollection<BeneficiaryProvisionInvoice>(q);
    }

    /// <summary>
    /// Inserts the invoice, then marks it Unchanged so the data layer treats the object as matching
    /// the stored row. If Add throws, the state is left as it was.
    /// </summary>
    public void Add(BeneficiaryProvisionInvoice beneficiaryProvisionInvoice)
    {
        beneficiaryProvisionInvoice.Add();
        beneficiaryProvisionInvoice.StateRecord = eState.Unchanged;
    }
    /// <summary>
    /// Same pattern as Add: persist the changes, then reset StateRecord so the same edits are not
    /// written again.
    /// </summary>
    public void Update(BeneficiaryProvisionInvoice beneficiaryProvisionInvoice)
    {
        beneficiaryProvisionInvoice.Update();
        beneficiaryProvisionInvoice.StateRecord = eState.Unchanged;
    }
}
