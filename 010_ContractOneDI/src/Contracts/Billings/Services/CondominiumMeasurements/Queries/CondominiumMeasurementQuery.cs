/*
 * Builds database query objects for condominium measurement billing and, in one case, runs the
 * query and returns view models. Four methods only assemble and return a TableQuery over
 * undertaking products or product owners, filtered by a fixed flag or an active period status and
 * optionally by a code; the caller runs it. The fifth method joins eleven tables from a
 * measurement down to its owners, orders and invoices. It gives result columns aliases that match
 * the view model's field names, adds a condition only for each filter value that is set, and fills
 * a list through the view model's FillCollection. The methods share no state: every call creates
 * fresh entity instances through DBContractOne.CreateObject, so the queries do not affect one
 * another.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using Obberel.DI;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements.Queries
{
    /// <summary>
    /// Holds no fields, so an instance can be reused for any number of calls without carrying
    /// anything from one call to the next.
    /// </summary>
    public class CondominiumMeasurementQuery : ICondominiumMeasurementQuery
    {
        /// <summary>
        /// Returns an unexecuted query over undertaking products; callers can add more conditions,
        /// joins or ordering before they run it.
        /// </summary>
        public TableQuery GetProductsPostableQuery()
        {
            // The entity instance serves two purposes: the TableQuery wraps it, and its Collumns
            // map supplies the column objects used in the conditions below.
            UndertakingProduct undertakingProduct = DBContractOne.CreateObject<UndertakingProduct>();

            // "T0" is the table alias for the root table of this query; the joined queries in the
            // other methods take T1, T2 and so on, so each alias stays unique within one query.
            TableQuery queryUndertakingProduct = new TableQuery(undertakingProduct, true, "T0");

            // The only condition is Postable equal to 1, so every product is returned regardless
            // of its undertaking.
            queryUndertakingProduct.Where.Add(new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.Postable], 1));

            return queryUndertakingProduct;
        }

        /// <summary>
        /// Works like the method above but is narrowed to one undertaking. The product table holds
        /// only the undertaking's Id, so the method joins the undertaking table to compare against
        /// its Code.
        /// </summary>
        public TableQuery GetProductsPostableByUndertakingQuery(string undertakingCode)
        {
            UndertakingProduct undertakingProduct = DBContractOne.CreateObject<UndertakingProduct>();

            Undertaking undertaking = DBContractOne.CreateObject<Undertaking>();

            // The product table stays the root (T0) and the undertaking table is added as T1 only
            // through the join below, so the query returned is still a product query.
            TableQuery queryUndertakingProduct = new TableQuery(undertakingProduct, true, "T0");

            TableQuery queryUndertaking = new TableQuery(undertaking, false, "T1");

            // The join condition compares the product's UndertakingId column with the
            // undertaking's Id column; Value1Column makes the right side a column rather than a
            // literal value.
            queryUndertakingProduct.Joins.Add(new Join(queryUndertaking,
                                           new WhereCollection
                                           (
                                               new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.UndertakingId])
                                               {
                                                   Value1Column = new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Id])
                                               }
                                           )));

            // Uses the same Postable = 1 rule as GetProductsPostableQuery, so this method's result
            // is always a subset of that one's.
            queryUndertakingProduct.Where.Add(new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.Postable], 1));

            // Matches the Code column of the joined T1 table against the argument exactly as
            // given; no check for null or empty is made first, so the argument goes into the
            // condition unchanged.
            queryUndertakingProduct.Where.Add(new QueryParam(undertaking.Collumns[Undertaking.FieldsName.Code], undertakingCode));

            return queryUndertakingProduct;
        }

        /// <summary>
        /// Returns product owners whose product period has Active status. Status lives on the
        /// period table and not on the owner table, so the period must be joined in.
        /// </summary>
        public TableQuery GetProductOwnersByPeriodActiveQuery()
        {
            UndertakingProductOwner undertakingProductOwner = DBContractOne.CreateObject<UndertakingProductOwner>();

            UndertakingProductPeriod undertakingProductPeriod = DBContractOne.CreateObject<UndertakingProductPeriod>();

            // Owners form the root (T0), so each result row is one owner record; the period data
            // is used only for the filter.
            TableQuery queryUndertakingProductOwner = new TableQuery(undertakingProductOwner, true, "T0");

            TableQuery queryUndertakingProductPeriod = new TableQuery(undertakingProductPeriod, false, "T1");

            // Links each owner to its period through UndertakingProductPeriodId = period Id.
            queryUndertakingProductOwner.Joins.Add(new Join(queryUndertakingProductPeriod,
                                           new WhereCollection
                                           (
                                               new QueryParam(undertakingProductOwner.Collumns[UndertakingProductOwner.FieldsName.UndertakingProductPeriodId])
                                               {
                                                   Value1Column = new QueryParam(undertakingProductPeriod.Collumns[UndertakingProductPeriod.FieldsName.Id])
                                               }
                                           )));


            // The condition is on T1 (the period) and compares it with the enum value Active; an
            // owner whose period has any other status is left out.
            queryUndertakingProductOwner.Where.Add(new QueryParam(undertakingProductPeriod.Collumns[UndertakingProductPeriod.FieldsName.Status], UndertakingProductPeriodStatusEnum.Active));

            return queryUndertakingProductOwner;
        }

        /// <summary>
        /// Extends the active-period owner query with a product code. The chain runs owner → period
        /// → product, because in this code the product is reached through the period's ProductId
        /// and not directly from the owner.
        /// </summary>
        public TableQuery GetProductOwnersByPeriodActiveAndProductCodeQuery(string productCode)
        {
            UndertakingProductOwner undertakingProductOwner = DBContractOne.CreateObject<UndertakingProductOwner>();

            UndertakingProductPeriod undertakingProductPeriod = DBContractOne.CreateObject<UndertakingProductPeriod>();

            UndertakingProduct undertakingProduct = DBContractOne.CreateObject<UndertakingProduct>();

            TableQuery queryUndertakingProductOwner = new TableQuery(undertakingProductOwner, true, "T0");

            TableQuery queryUndertakingProductPeriod = new TableQuery(undertakingProductPeriod, false, "T1");

            TableQuery queryUndertakingProduct = new TableQuery(undertakingProduct, false, "T2");

            // The first join is the same owner-to-period link used in
            // GetProductOwnersByPeriodActiveQuery.
            queryUndertakingProductOwner.Joins.Add(new Join(queryUndertakingProductPeriod, new WhereCollection
                                           (
                                               new QueryParam(undertakingProductOwner.Collumns[UndertakingProductOwner.FieldsName.UndertakingProductPeriodId])
                                               {
                                                   Value1Column = new QueryParam(undertakingProductPeriod.Collumns[UndertakingProductPeriod.FieldsName.Id])
                                               }
                                           )));

            // The second join uses a column of the period table (T1) and not of the owner table,
            // so it depends on the period join above it in the list.
            queryUndertakingProductOwner.Joins.Add(new Join(queryUndertakingProduct, new WhereCollection
                                           (
                                               new QueryParam(undertakingProductPeriod.Collumns[UndertakingProductPeriod.FieldsName.ProductId])
                                               {
                                                   Value1Column = new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.Id])
                                               }
                                           )));


            // A period must be Active and, in the next condition, its product must match
            // productCode; both conditions are on joined tables and not on the root owner table.
            queryUndertakingProductOwner.Where.Add(new QueryParam(undertakingProductPeriod.Collumns[UndertakingProductPeriod.FieldsName.Status], UndertakingProductPeriodStatusEnum.Active));

            // Compares with the product's Code and not its Id, so callers can pass the business
            // code they have on hand.
            queryUndertakingProductOwner.Where.Add(new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.Code], productCode));

            return queryUndertakingProductOwner;
        }

        /// <summary>
        /// Runs the full measurement query and returns one view model per result row. A measurement
        /// fans out through lines, undertakings, products and owners, so a single measurement gives
        /// many rows: with 2 lines, 1 undertaking per line, 3 products per undertaking and 2 owners
        /// per product, all matched, it yields 2×1×3×2 = 12 rows with the same
        /// CondominiumMeasurementId. Filter fields left at zero, None, empty or DateTime.MinValue
        /// add no condition.
        /// </summary>
        public List<CondominiumMeasurementViewModel> GetCondominiumMeasurementViewModels(CondominiumMsrViewModelFilter filters)
        {
            // This instance is not a table in the query; it is used only at the end to call
            // FillCollection, which turns the result rows into the list.
            CondominiumMeasurementViewModel condominiumMeasurementViewModel = DBContractOne.CreateObject<CondominiumMeasurementViewModel>();

            CondominiumMeasurement condominiumMeasurement = DBContractOne.CreateObject<CondominiumMeasurement>();

            CondominiumMeasurementLine condominiumMeasurementLine = DBContractOne.CreateObject<CondominiumMeasurementLine>();

            CondominiumMeasurementUndertaking condominiumMeasurementUndertaking = DBContractOne.CreateObject<CondominiumMeasurementUndertaking>();

            CondominiumMeasurementProduct condominiumMeasurementProduct = DBContractOne.CreateObject<CondominiumMeasurementProduct>();

            CondominiumMeasurementOwner condominiumMeasurementOwner = DBContractOne.CreateObject<CondominiumMeasurementOwner>();

            CondominiumMeasurementOrder condominiumMeasurementOrder = DBContractOne.CreateObject<CondominiumMeasurementOrder>();

            CondominiumMeasurementInvoice condominiumMeasurementInvoice = DBContractOne.CreateObject<CondominiumMeasurementInvoice>();

            Contract contract = DBContractOne.CreateObject<Contract>();

            CompanySource companySource = DBContractOne.CreateObject<CompanySource>();

            UndertakingProduct undertakingProduct = DBContractOne.CreateObject<UndertakingProduct>();

            ProductType productType = DBContractOne.CreateObject<ProductType>();

            // Every table, root included, is created with false as the second argument; the four
            // simpler methods pass true for their root. Aliases T0 to T10 must stay unique because
            // the conditions below refer to columns of several of these tables.
            TableQuery queryCondominiumMeasurement = new TableQuery(condominiumMeasurement, false, "T0");

            TableQuery queryCondominiumMeasurementLine = new TableQuery(condominiumMeasurementLine, false, "T1");

            TableQuery queryCondominiumMeasurementUndertaking = new TableQuery(condominiumMeasurementUndertaking, false, "T2");

            TableQuery queryCondominiumMeasurementProduct = new TableQuery(condominiumMeasurementProduct, false, "T3");

            TableQuery queryCondominiumMeasurementOwner = new TableQuery(condominiumMeasurementOwner, false, "T4");

            TableQuery queryCondominiumMeasurementOrder = new TableQuery(condominiumMeasurementOrder, false, "T5");

            TableQuery queryCondominiumMeasurementInvoice = new TableQuery(condominiumMeasurementInvoice, false, "T6");

            TableQuery queryContract = new TableQuery(contract, false, "T7");

            TableQuery queryCompanySource = new TableQuery(companySource, false, "T8");

            TableQuery queryUndertakingProduct = new TableQuery(undertakingProduct, false, "T9");

            TableQuery queryProductType = new TableQuery(productType, false, "T10");

            // Several tables share column names such as Id, Status, DocTotal, CardCode, CardName,
            // DateAdd and DocEntry. Setting each column's Alias to a distinct view model field
            // name gives them separate names in the one flat result row. Columns left without an
            // alias, such as ContractId or ItemCode, keep their own names.
            condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.Id].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementId;
            condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.DueDate].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementDueDate;
            condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.DocTotal].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementDocTotal;
            condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.Status].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementStatus;

            // The line's Id is renamed so that it does not clash with the measurement's Id, which
            // is aliased just above.
            condominiumMeasurementLine.Collumns[CondominiumMeasurementLine.FieldsName.Id].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementLineId;

            condominiumMeasurementUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.Id].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementUndertakingId;

            condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.Id].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementProductId;
            // Product code and name get aliases because the ProductCode filter further down
            // compares against this same Code column of T3.
            condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.Code].Alias = CondominiumMeasurementViewModel.FieldsName.ProductCode;
            condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.Name].Alias = CondominiumMeasurementViewModel.FieldsName.ProductName;

            condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Id].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOwnerId;
            // Owner CardCode and CardName are renamed so they stay distinct from the order and
            // invoice card columns aliased next, which come from tables using the same field
            // names.
            condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CardCode].Alias = CondominiumMeasurementViewModel.FieldsName.OwnerCardCode;
            condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CardName].Alias = CondominiumMeasurementViewModel.FieldsName.OwnerCardName;
            condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.DocTotal].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOwnerDocTotal;
            condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOwnerStatus;

            condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.Id].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderId;
            // The order's Status becomes ...OrderDocStatus; note the different suffix when you map
            // these fields, because the measurement and owner statuses keep plain ...Status names.
            condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.CardCode].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderCardCode;
            condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.CardName].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderCardName;
            condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.DateAdd].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderDateAdd;
            condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.DocEntry].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderDocEntry;
            condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.Status].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderDocStatus;
            condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.DocTotal].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementOrderDocTotal;

            // The invoice columns follow the same pattern as the order's, using the Invoice
            // prefix; both tables are left joined, so these fields can come back empty.
            condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.Id].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceId;
            condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.CardCode].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceCardCode;
            condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.CardName].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceCardName;
            condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.DateAdd].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceDateAdd;
            condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.DocEntry].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceDocEntry;
            condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.Status].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceDocStatus;
            condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.DocTotal].Alias = CondominiumMeasurementViewModel.FieldsName.CondominiumMeasurementInvoiceDocTotal;

            // Only four contract columns are renamed and selected; the contract is used mainly for
            // display and for the ClassificationId filter.
            contract.Collumns[Contract.FieldsName.AlternateNumber].Alias = CondominiumMeasurementViewModel.FieldsName.ContractAlternateNumber;
            contract.Collumns[Contract.FieldsName.ClassificationId].Alias = CondominiumMeasurementViewModel.FieldsName.ContractClassificationId;
            contract.Collumns[Contract.FieldsName.ProjectId].Alias = CondominiumMeasurementViewModel.FieldsName.ContractProjectId;
            contract.Collumns[Contract.FieldsName.PaymentMethod].Alias = CondominiumMeasurementViewModel.FieldsName.ContractPaymentMethod;

            // The product's ProductUnitTypeId is exposed as ProductTypeId; the same column is the
            // join key to the product type table (T10) further down.
            undertakingProduct.Collumns[UndertakingProduct.FieldsName.ProductUnitTypeId].Alias = CondominiumMeasurementViewModel.FieldsName.ProductTypeId;

            // The product type description is the only column taken from T10, and it is aliased as
            // ProductTypeDesc.
            productType.Collumns[ProductType.FieldsName.Description].Alias = CondominiumMeasurementViewModel.FieldsName.ProductTypeDesc;

            // Fields defines the select list; all columns go into the root query's list even when
            // they belong to joined tables, because the query is run from the root.
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.Id]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.ContractId]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.ClassificationProvisionType]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.MeasurementId]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.CompanyId]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.ReferenceDateInitial]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.ReferenceDateFinal]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.DateAdd]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.DueDate]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.DocTotal]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.Status]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.BusinessPlaceId]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.BusinessPlaceName]);


            // These line columns describe the measured item; PriceUnit and MeasurementValue are
            // returned as stored, and no calculation is done here.
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementLine.Collumns[CondominiumMeasurementLine.FieldsName.Id]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementLine.Collumns[CondominiumMeasurementLine.FieldsName.DocLineId]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementLine.Collumns[CondominiumMeasurementLine.FieldsName.MeasurementDocLineId]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementLine.Collumns[CondominiumMeasurementLine.FieldsName.ItemCode]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementLine.Collumns[CondominiumMeasurementLine.FieldsName.ItemName]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementLine.Collumns[CondominiumMeasurementLine.FieldsName.PriceUnit]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementLine.Collumns[CondominiumMeasurementLine.FieldsName.MeasurementValue]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementLine.Collumns[CondominiumMeasurementLine.FieldsName.CondominiumIndexTypeId]);

            // DistributionPrct and DistributionValue come from the undertaking link row, so they
            // differ from one undertaking row to another within the same line.
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.Id]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingId]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingCode]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingName]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.DistributionPrct]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.DistributionValue]);

            // The product's own Id is aliased, but ProductId is the column used to join the
            // undertaking product table (T9).
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.Id]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.ProductId]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.Code]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.Name]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.CommonCharges]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.CondominiumFee]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.CalculationIndex]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.TransferValue]);

            // PercentageParticipation and the owner DocTotal are per owner row, which is the
            // finest level of the fan-out; each result row maps to one owner.
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Id]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.OwnerId]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CardCode]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CardName]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.PercentageParticipation]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.DocTotal]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status]);

            // The order columns are selected even though the order join is a left join; for owners
            // with no order these fields are null.
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.Id]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.CardCode]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.CardName]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.DateAdd]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.DocEntry]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.Status]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.DocTotal]);

            // The invoice is reached only through an order, so it is null whenever the order is
            // null.
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.Id]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.CardCode]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.CardName]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.DateAdd]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.DocEntry]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.Status]);
            queryCondominiumMeasurement.Fields.Add(condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.DocTotal]);


            // The contract columns added here correspond to the four aliases set earlier.
            queryCondominiumMeasurement.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            queryCondominiumMeasurement.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            queryCondominiumMeasurement.Fields.Add(contract.Collumns[Contract.FieldsName.ProjectId]);
            queryCondominiumMeasurement.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);

            // The same column object serves as both an output field and a join key, so the alias
            // set earlier applies to it in both places.
            queryCondominiumMeasurement.Fields.Add(undertakingProduct.Collumns[UndertakingProduct.FieldsName.ProductUnitTypeId]);

            // When no product type matches, the left join below leaves this description null
            // instead of dropping the row.
            queryCondominiumMeasurement.Fields.Add(productType.Collumns[ProductType.FieldsName.Description]);


            // Measurement to line: line.CondominiumMeasurementId = measurement Id. The joins are
            // added in dependency order; each one refers to a table joined before it.
            queryCondominiumMeasurement.Joins.Add(new Join(queryCondominiumMeasurementLine,
                                                           new WhereCollection(new QueryParam(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.Id])
                                                           {
                                                               Value1Column = new QueryParam(condominiumMeasurementLine.Collumns[CondominiumMeasurementLine.FieldsName.CondominiumMeasurementId])
                                                           })));

            // Line to undertaking link row, keyed by the line Id.
            queryCondominiumMeasurement.Joins.Add(new Join(queryCondominiumMeasurementUndertaking,
                                                           new WhereCollection(new QueryParam(condominiumMeasurementLine.Collumns[CondominiumMeasurementLine.FieldsName.Id])
                                                           {
                                                               Value1Column = new QueryParam(condominiumMeasurementUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.CondominiumMeasurementLineId])
                                                           })));

            // Undertaking link row to product, keyed by the undertaking link Id and not by the
            // undertaking's own Id.
            queryCondominiumMeasurement.Joins.Add(new Join(queryCondominiumMeasurementProduct,
                                                           new WhereCollection(new QueryParam(condominiumMeasurementUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.Id])
                                                           {
                                                               Value1Column = new QueryParam(condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.CondominiumMeasurementUndertakingId])
                                                           })));

            // Product to owner: each product row fans out into one row per owner.
            queryCondominiumMeasurement.Joins.Add(new Join(queryCondominiumMeasurementOwner,
                                                           new WhereCollection(new QueryParam(condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.Id])
                                                           {
                                                               Value1Column = new QueryParam(condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementProductId])
                                                           })));

            // The contract join hangs directly off the root by ContractId, so it does not multiply
            // rows; each row matches at most the contract its ContractId points to.
            queryCondominiumMeasurement.Joins.Add(new Join(queryContract,
                                                           new WhereCollection(new QueryParam(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.ContractId])
                                                           {
                                                               Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id])
                                                           })));

            // A left join keeps owner rows that have no CondominiumMeasurementOrderId match, so
            // measurements that have no order yet still appear, with empty order fields.
            queryCondominiumMeasurement.Joins.Add(new Join(queryCondominiumMeasurementOrder,
                                                           new WhereCollection(new QueryParam(condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementOrderId])
                                                           {
                                                               Value1Column = new QueryParam(condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.Id])
                                                           }))
            { RelationShip = eJoinRelationShip.LeftJoin });

            // Also a left join, and it refers to order columns, so it must follow the order join;
            // a missing order or invoice leaves the invoice fields null without removing the row.
            queryCondominiumMeasurement.Joins.Add(new Join(queryCondominiumMeasurementInvoice,
                                                           new WhereCollection(new QueryParam(condominiumMeasurementOrder.Collumns[CondominiumMeasurementOrder.FieldsName.CondominiumMeasurementInvoiceId])
                                                           {
                                                               Value1Column = new QueryParam(condominiumMeasurementInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.Id])
                                                           }))
            { RelationShip = eJoinRelationShip.LeftJoin });

            // Joins the catalog product by CondominiumMeasurementProduct.ProductId and sets no
            // explicit relationship, unlike the order, invoice and product type joins.
            queryCondominiumMeasurement.Joins.Add(new Join(queryUndertakingProduct,
                                                           new WhereCollection(new QueryParam(condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.ProductId])
                                                           {
                                                               Value1Column = new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.Id])
                                                           })));

            // A left join means a product with no ProductUnitTypeId, or one pointing to a missing
            // type, still returns its row.
            queryCondominiumMeasurement.Joins.Add(new Join(queryProductType,
                                                           new WhereCollection(new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.ProductUnitTypeId])
                                                           {
                                                               Value1Column = new QueryParam(productType.Collumns[ProductType.FieldsName.Id])
                                                           }))
            { RelationShip = eJoinRelationShip.LeftJoin });


            // Zero means no filter: a CompanyId of 0 adds no condition, while any other value
            // restricts rows to that company.
            if (!decimal.Zero.Equals(filters.CompanyId))
                queryCondominiumMeasurement.Where.Add(new QueryParam(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.CompanyId], filters.CompanyId));

            // A nonzero CondominiumMeasurementId narrows the result to the fan-out rows of one
            // measurement.
            if (!decimal.Zero.Equals(filters.CondominiumMeasurementId))
                queryCondominiumMeasurement.Where.Add(new QueryParam(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.Id], filters.CondominiumMeasurementId));

            // The contract filter compares the measurement's ContractId, so it needs no joined
            // table.
            if (!decimal.Zero.Equals(filters.ContractId))
                queryCondominiumMeasurement.Where.Add(new QueryParam(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.ContractId], filters.ContractId));

            // CondominiumMeasurementStatusEnum.None means no filter; any other status is compared
            // with the measurement's Status column and not with the owner's or the order's.
            if (!CondominiumMeasurementStatusEnum.None.Equals(filters.CondMsrStatusEnum))
                queryCondominiumMeasurement.Where.Add(new QueryParam(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.Status], filters.CondMsrStatusEnum));

            // This filter is on the contract table (T7), so it depends on the contract join above.
            if (!decimal.Zero.Equals(filters.ClassificationId))
                queryCondominiumMeasurement.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

            // Null and empty strings both skip the filter; otherwise the match is on the
            // undertaking code stored in the link row (T2).
            if (!string.IsNullOrEmpty(filters.UndertakingCode))
                queryCondominiumMeasurement.Where.Add(new QueryParam(condominiumMeasurementUndertaking.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingCode], filters.UndertakingCode));

            // Filters by the product code held on the measurement product row (T3) and not by the
            // catalog product (T9).
            if (!string.IsNullOrEmpty(filters.ProductCode))
                queryCondominiumMeasurement.Where.Add(new QueryParam(condominiumMeasurementProduct.Collumns[CondominiumMeasurementProduct.FieldsName.Code], filters.ProductCode));

            // Filters on the owner's CardCode; measurements that have no matching owner rows drop
            // out entirely.
            if (!string.IsNullOrEmpty(filters.CardCode))
                queryCondominiumMeasurement.Where.Add(new QueryParam(condominiumMeasurementOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CardCode], filters.CardCode));

            // DateTime.MinValue stands for an unset bound. With both bounds set, DateAdd is
            // compared with Between, and .Date drops each bound's time of day, so a start at 14:30
            // becomes midnight of that day.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                queryCondominiumMeasurement.Where.Add(new QueryParam(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.DateAdd], eCondition.Between, filters.StartDate.Date, filters.EndDate.Date));

            // With only a start set, rows with DateAdd from that day's midnight onward are kept.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
                queryCondominiumMeasurement.Where.Add(new QueryParam(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.DateAdd], eCondition.GreaterOrEquals, filters.StartDate.Date));

            // With only an end set, rows with DateAdd up to that day's midnight are kept. With
            // neither bound set, none of the three conditions applies and no date filter is added.
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                queryCondominiumMeasurement.Where.Add(new QueryParam(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.DateAdd], eCondition.LessOrEquals, filters.EndDate.Date));


            // Sorting by measurement Id descending puts the highest Id first and keeps all fan-out
            // rows of a measurement together; no secondary order is set within a measurement.
            queryCondominiumMeasurement.OrderBy.Add(new OrderBy(new QueryParam(condominiumMeasurement.Collumns[CondominiumMeasurement.FieldsName.Id]), eOrder.Desc));

            // FillCollection takes the fully built query and returns the typed list; the joins,
            // filters and ordering must all be in place before this call.
            List<CondominiumMeasurementViewModel> listCondominiumMeasurementViewModel =
                 condominiumMeasurementViewModel.FillCollection<CondominiumMeasurementViewModel>(queryCondominiumMeasurement);
            
            return listCondominiumMeasurementViewModel;
        }
    }
}
