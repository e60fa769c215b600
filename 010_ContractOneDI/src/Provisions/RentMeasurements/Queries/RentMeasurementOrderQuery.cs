/*
 * Reads open rent-measurement orders as a flat list of RentMeasurementViewModel, one row per
 * allowed beneficiary. GetRentMeasurementOrders builds a single TableQuery rooted at the
 * beneficiary table. It chains joins through order, product, undertaking, measurement, contract
 * and company, and renames clashing columns to view-model names. It then adds conditions taken
 * from BillingFilters, plus a date range on either the order's add date or the measurement's due
 * date. AddInvoiceFields fills the invoice columns of those rows with constant SQL values, since
 * no invoice table is joined. GetRentOrdersByRentInvoiceId separately loads the order records
 * linked to one invoice id.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using Obberel.DI;

namespace ContractOne.DI.Provisions.RentMeasurements.Queries;

/// <summary>
/// Both query methods build a TableQuery over objects from DBContractOne.CreateObject and pass it
/// to FillCollection on a target object, which turns the result rows into a list; the class keeps
/// no state between calls.
/// </summary>
public class RentMeasurementOrderQuery : IRentMeasurementOrderQuery
{
    /// <summary>
    /// Returns one row per beneficiary that passes the fixed status and provider-contract tests
    /// plus any filters that are set, newest measurement id first; dateType picks the column the
    /// date range applies to. An unset filter is recognised by zero, an empty string or
    /// DateTime.MinValue and adds no condition, so a filter object with nothing set returns every
    /// qualifying row.
    /// </summary>
    public List<RentMeasurementViewModel> GetRentMeasurementOrders(BillingFilters filters, string dateType)
    {
        // viewModel serves only as a template: its columns back the constant fields added below,
        // and its FillCollection turns the query's rows into the returned list.
        var viewModel = DBContractOne.CreateObject<RentMeasurementViewModel>();
        var rentMsrBeneficiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();
        var rentMsrOrder = DBContractOne.CreateObject<RentMeasurementOrder>();
        var rentMsrProduct = DBContractOne.CreateObject<RentMeasurementProduct>();
        var rentMsrUndertaking = DBContractOne.CreateObject<RentMeasurementUndertaking>();
        var rentMsr = DBContractOne.CreateObject<RentMeasurement>();
        var contract = DBContractOne.CreateObject<Contract>();
        var company = DBContractOne.CreateObject<Settings.CompanySource>();
        
        // T0 to T6 name each table in the generated SQL. The DocTotal constant below builds its
        // SQL text from rentMsrOrderQuery.Alias, so it follows whatever alias the order table is
        // given here.
        var rentMsrBeneficiaryQuery = new TableQuery(rentMsrBeneficiary, false, "T0");
        var rentMsrOrderQuery = new TableQuery(rentMsrOrder, false, "T1");
        var rentMsrProductQuery = new TableQuery(rentMsrProduct, false, "T2");
        var rentMsrUndertakingQuery = new TableQuery(rentMsrUndertaking, false, "T3");
        var rentMsrQuery = new TableQuery(rentMsr, false, "T4");
        var contractQuery = new TableQuery(contract, false, "T5");
        var companyQuery = new TableQuery(company, false, "T6");

        //Alias
        rentMsr.Collumns[RentMeasurement.FieldsName.Id].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementId;
        rentMsr.Collumns[RentMeasurement.FieldsName.ContractId].Alias = RentMeasurementViewModel.FieldsName.ContractId;
        rentMsr.Collumns[RentMeasurement.FieldsName.DueDate].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementDueDate;
        rentMsr.Collumns[RentMeasurement.FieldsName.DocTotal].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementDocTotal;
        rentMsr.Collumns[RentMeasurement.FieldsName.Status].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementStatus;

        rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementProductId;
        rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Code].Alias = RentMeasurementViewModel.FieldsName.ProductCode;
        rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Name].Alias = RentMeasurementViewModel.FieldsName.ProductName;

        // Beneficiary, order and measurement tables share column names such as Id, CardCode,
        // CardName, Status, DateAdd and DocTotal; each shared column gets a distinct view-model
        // name here and above, so one flat row can hold all of them side by side.
        rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementBeneficiaryId;
        rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardCode].Alias = RentMeasurementViewModel.FieldsName.BeneficiaryCardCode;
        rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardName].Alias = RentMeasurementViewModel.FieldsName.BeneficiaryCardName;
        rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementBeneficiaryStatus;
        rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.DateAdd].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementBeneficiaryDateAdd;

        rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.Id].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementOrderId;
        rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.CardCode].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementOrderCardCode;
        rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.CardName].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementOrderCardName;
        rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DateAdd].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementOrderDateAdd;
        rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DocEntry].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocEntry;
        rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.Status].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocStatus;
        rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DocTotal].Alias = RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocTotal;

        // Contract columns get prefixed names as well; contract Id, CompanyId and ContractTypeId
        // are used only in the joins and conditions below and are never selected.
        contract.Collumns[Contract.FieldsName.AlternateNumber].Alias = RentMeasurementViewModel.FieldsName.ContractAlternateNumber;
        contract.Collumns[Contract.FieldsName.ClassificationId].Alias = RentMeasurementViewModel.FieldsName.ContractClassificationId;
        contract.Collumns[Contract.FieldsName.ProjectId].Alias = RentMeasurementViewModel.FieldsName.ContractProjectId;
        contract.Collumns[Contract.FieldsName.PaymentMethod].Alias = RentMeasurementViewModel.FieldsName.ContractPaymentMethod;

        //Fields
        rentMsrBeneficiaryQuery.Fields.Add(new TableAdapterField(viewModel.Collumns[RentMeasurementViewModel.FieldsName.DocTotal])
        {
            FieldType = eFieldType.Constant, Value = $"{rentMsrOrderQuery.Alias}.\"{RentMeasurementOrder.FieldsName.DocTotal}\"",
        });

        // The view model's own DocTotal, added just above as a constant SQL expression, carries
        // the order table's DocTotal, the same value also selected as RentMeasurementOrderDocTotal
        // further down. Measurement fields follow, with Id, ContractId, DueDate, DocTotal and
        // Status under the names set above.
        rentMsrBeneficiaryQuery.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.Id]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.ContractId]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.ClassificationProvisionType]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.MeasurementId]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.CompanyId]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.ReferenceDateInitial]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.ReferenceDateFinal]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.DueDate]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.DocTotal]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.Status]);

        // Undertaking fields keep their own column names; of the product fields only Id, Code and
        // Name were renamed above.
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingId]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingCode]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingName]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.DistributionPrct]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.DistributionValue]);

        rentMsrBeneficiaryQuery.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.ProductId]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Code]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Name]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Weight]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.TransferValue]);

        // The beneficiary's RentMeasurementOrderId and RentMeasurementProductId are used by the
        // joins below but are not selected.
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.BeneficiaryId]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.DateAdd]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardCode]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardName]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.PercentageRent]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentTotal]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.TaxSum]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.TaxValueRangeId]);

        rentMsrBeneficiaryQuery.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.Id]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.CardCode]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.CardName]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DateAdd]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DocEntry]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.Status]);
        rentMsrBeneficiaryQuery.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DocTotal]);

        rentMsrBeneficiaryQuery.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
        rentMsrBeneficiaryQuery.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
        rentMsrBeneficiaryQuery.Fields.Add(contract.Collumns[Contract.FieldsName.ProjectId]);
        rentMsrBeneficiaryQuery.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);

        // Only the business place id and name are read from the company table; the same
        // BusinessPlaceId column is the target of the BplId filter below.
        rentMsrBeneficiaryQuery.Fields.Add(company.Collumns[Settings.CompanySource.FieldsName.BusinessPlaceId]);
        rentMsrBeneficiaryQuery.Fields.Add(company.Collumns[Settings.CompanySource.FieldsName.BusinessPlaceName]);

        //RentMeasurmentInvoice
        AddInvoiceFields(rentMsrBeneficiaryQuery, viewModel);
        
        //Joins
        rentMsrBeneficiaryQuery.Joins.Add(new Join(rentMsrOrderQuery, new WhereCollection() {
            new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementOrderId])
            {
                // The QueryParam holds the beneficiary's RentMeasurementOrderId and Value1Column
                // the order's Id, so each beneficiary row is paired with the order it points to.
                Value1Column = new QueryParam(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.Id]),
            }
        }));

        // Each later join starts from a table already brought in, giving the chain beneficiary to
        // product to undertaking to measurement to contract to company; keep that order, since
        // every condition names a column of an earlier table.
        rentMsrBeneficiaryQuery.Joins.Add(new Join(rentMsrProductQuery, new WhereCollection() {
            new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId])
            {
                Value1Column = new QueryParam(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id]),
            }
        }));

        rentMsrBeneficiaryQuery.Joins.Add(new Join(rentMsrUndertakingQuery, new WhereCollection {
            new QueryParam(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.RentMeasurementUndertakingId])
            {
                Value1Column = new QueryParam(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.Id]),
            }
        }));

        rentMsrBeneficiaryQuery.Joins.Add(new Join(rentMsrQuery, new WhereCollection {
            new QueryParam(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.RentMeasurementId])
            {
                Value1Column = new QueryParam(rentMsr.Collumns[RentMeasurement.FieldsName.Id]),
            }
        }));

        rentMsrBeneficiaryQuery.Joins.Add(new Join(contractQuery, new WhereCollection {
            new QueryParam(rentMsr.Collumns[RentMeasurement.FieldsName.ContractId])
            {
                Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]),
            }
        }));

        // The company is reached through the contract's CompanyId, while the CompanyId filter
        // further down tests the measurement's own CompanyId column.
        rentMsrBeneficiaryQuery.Joins.Add(new Join(companyQuery, new WhereCollection {
            new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId])
            {
                Value1Column = new QueryParam(company.Collumns[Settings.CompanySource.FieldsName.Id]),
            }
        }));

        if (decimal.Zero.Equals(filters.BplId) == false)
        {
            // Any non-zero BplId restricts rows to that business place, whereas CompanyId and
            // ContractId below only filter when greater than zero.
            rentMsrBeneficiaryQuery.Where.Add(new QueryParam(company.Collumns[Settings.CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
        }

        //Wheres
        rentMsrBeneficiaryQuery.Where.Add(
            new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Provider)
        );
        
        // The payment method filter compares against the contract's PaymentMethod and is skipped
        // when the code is null or empty, as are the project and card code filters.
        if (string.IsNullOrEmpty(filters.PaymentMethodCode) == false)
            rentMsrBeneficiaryQuery.Where.Add(
                new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode)
            );
        
        if (string.IsNullOrEmpty(filters.ProjectId) == false)
            rentMsrBeneficiaryQuery.Where.Add(
                new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.IsEqual, filters.ProjectId)
        );
        
        // The card code is matched against the beneficiary's CardCode, not the order's.
        if (string.IsNullOrEmpty(filters.CardCode) == false)
            rentMsrBeneficiaryQuery.Where.Add(
            new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardCode], filters.CardCode)
        );
        
        // Together with the provider contract-type test above, these two conditions are always
        // applied: only beneficiaries with status Allowed and orders with status Open are
        // returned.
        rentMsrBeneficiaryQuery.Where.Add(
            new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status],
                RentMeasurementBeneficiaryStatusEnum.Allowed
        ));

        rentMsrBeneficiaryQuery.Where.Add(
            new QueryParam(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.Status], RentMeasurementDocStatusEnum.Open)
        );

        // The second test is joined to the first with Or, so a measurement qualifies when its
        // status is either PartialAllowedProvisioned or Allowed.
        var statusCondition = new WhereCollection() {
            new QueryParam(rentMsr.Collumns[RentMeasurement.FieldsName.Status], RentMeasurementStatusEnum.PartialAllowedProvisioned),
            new QueryParam(rentMsr.Collumns[RentMeasurement.FieldsName.Status], RentMeasurementStatusEnum.Allowed)
            {
                Relationship = eRelationship.Or,
            },
        };
        
        // The status pair goes in as its own WhereCollection in Wheres rather than as single
        // conditions in Where, so its Or relationship is kept between those two tests alone.
        rentMsrBeneficiaryQuery.Wheres.Add(statusCondition);
        
        // Zero or negative CompanyId adds no condition; ContractId below follows the same rule.
        if (filters.CompanyId > decimal.Zero)
            rentMsrBeneficiaryQuery.Where.Add(
            new QueryParam(rentMsr.Collumns[RentMeasurement.FieldsName.CompanyId], filters.CompanyId)
            );
        
        if (filters.ContractId > decimal.Zero)
            rentMsrBeneficiaryQuery.Where.Add(
            new QueryParam(rentMsr.Collumns[RentMeasurement.FieldsName.ContractId], filters.ContractId)
            );
        
        // When dateType equals the name of DateType.DateAdd, the range tests the order's DateAdd;
        // any other value, such as the name of DueDate, tests the measurement's DueDate.
        var dates = dateType.ToString().Equals(DateType.DateAdd.ToString()) ? rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DateAdd]
            : rentMsr.Collumns[RentMeasurement.FieldsName.DueDate];
        
        // With both bounds set, EndDate is pushed to 23:59:59 of its day: an EndDate at midnight
        // would otherwise exclude rows stamped later that same day. With neither bound set, no
        // date condition is added.
        if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
            rentMsrBeneficiaryQuery.Where.Add(new QueryParam(
                dates, eCondition.Between, filters.StartDate, filters.EndDate
                .AddHours(23)
                .AddMinutes(59)
                .AddSeconds(59))
            );
        
        // With only a start date, rows from StartDate on are returned, StartDate included as in
        // the two-bound case above.
        if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
            rentMsrBeneficiaryQuery.Where.Add(new QueryParam(
                dates, eCondition.IsGreaterEqualThan,  filters.StartDate)
            );

        // With only an end date, the end is extended to 23:59:59 like in the two-bound case above.
        if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
            rentMsrBeneficiaryQuery.Where.Add(
                new QueryParam(dates, eCondition.IsLessEqualThan, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59))
            );
        
        //OrderBy
        rentMsrBeneficiaryQuery.OrderBy.Add(
            new OrderBy(new QueryParam(rentMsr.Collumns[RentMeasurement.FieldsName.Id]), eOrder.Desc)
        );
        
        // FillCollection runs the assembled query and maps each result row onto a new
        // RentMeasurementViewModel by the column names and aliases set above.
        return viewModel.FillCollection<RentMeasurementViewModel>(rentMsrBeneficiaryQuery);
    }
    
    /// <summary>
    /// Adds the view model's invoice columns as constant SQL values instead of reading them from a
    /// table, so every row gets zero for invoice id, doc entry, status and total, empty card code
    /// and name, and the database's current date.
    /// </summary>
    private void AddInvoiceFields(TableQuery query, RentMeasurementViewModel viewModel)
    {
        // The current-date expression depends on the database: HANA reads CURRENT_DATE from its
        // one-row DUMMY table, while the other branch calls SQL Server's GetDate().
        var date = SqlFormat.IsHana() ? "(SELECT CURRENT_DATE FROM DUMMY)" : "GetDate()";
        
        // Constant values are written into the SQL text as they are, as the DocTotal expression in
        // GetRentMeasurementOrders also shows; decimal zero therefore appears as a literal 0.
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceId])
        {
            FieldType = eFieldType.Constant,
            Value = decimal.Zero,
        });
        
        // The value is two single quotes, an SQL empty-string literal; a C# empty string here
        // would leave no value in the generated text.
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceCardCode])
        {
            FieldType = eFieldType.Constant,
            Value = "''",
        });
        
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceCardName]
        ) { FieldType = eFieldType.Constant, Value = "''", });
        
        // The date is the expression chosen above, so the invoice date is the database server's
        // current date when the query runs, not a value from the application.
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDateAdd])
        {
            FieldType = eFieldType.Constant,
            Value = date,
        });
        
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDocEntry])
        {
            FieldType = eFieldType.Constant,
            Value = decimal.Zero,
        });
        
        // Status is the integer 0, unlike the decimal zeros used for the numeric columns.
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDocStatus])
        {
            FieldType = eFieldType.Constant,
            Value = 0,
        });
        
        query.Fields.Add(new TableAdapterField(viewModel.Collumns[RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDocTotal]
        ) { FieldType = eFieldType.Constant, Value = decimal.Zero, });
    }

    /// <summary>
    /// Returns the order records whose RentMeasurementInvoiceId equals rentMsrInvoiceId, with no
    /// joins, aliases or status filter, so orders of every status are included.
    /// </summary>
    public List<RentMeasurementOrder> GetRentOrdersByRentInvoiceId(int rentMsrInvoiceId)
    {
        var rentMeasurementOrder = DBContractOne.CreateObject<RentMeasurementOrder>();
        // No table alias is given here, unlike the joined query above, since only the order table
        // is read.
        var query = new TableQuery(rentMeasurementOrder, false);
        query.Where.Add(new QueryParam(rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.RentMeasurementInvoiceId], rentMsrInvoiceId));
        return rentMeasurementOrder.FillCollection<RentMeasurementOrder>(query);
    }
}
