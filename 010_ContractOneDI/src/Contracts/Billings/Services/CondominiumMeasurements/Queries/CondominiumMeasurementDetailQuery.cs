/*
 * Runs three read-only queries over condominium measurement data with the
 * TableQuery/Join/QueryParam builder. The first returns a filtered list of measurement headers
 * joined to their contracts. The second returns the lines of one measurement. The third returns
 * the undertaking breakdown of one line, joined through products, owners, orders, invoices and
 * product types. Each method works in the same order: create a descriptor and table adapters with
 * DBContractOne.CreateObject, wrap each adapter in a TableQuery aliased T0, T1 and so on, rename
 * columns to the detail view model's field names, add every selected column to the root T0 query,
 * add joins and where conditions, then pass the root to the descriptor's FillCollection. The id
 * columns returned by one method are the kind of value the next one filters by.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels.CondominiumMeasurementDetails;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using Obberel.DI;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements.Queries
{
    /// <summary>
    /// Implements ICondominiumMeasurementDetailQuery. It holds no fields, so its three methods
    /// share no state and can be called in any order.
    /// </summary>
    public class CondominiumMeasurementDetailQuery : ICondominiumMeasurementDetailQuery
    {
        /// <summary>
        /// Builds a T0 measurement / T1 contract query and narrows it only by the filter values
        /// that are set, then returns the rows with the highest measurement Id first.
        /// </summary>
        public List<CondominiumMeasurementDetail> GetCondominiumMeasurementDetails(CondominiumMsrViewModelFilter filters)
        {
            // The descriptor is used only at the end, to run the finished query through
            // FillCollection and get CondominiumMeasurementDetail objects back.
            CondominiumMeasurementDetail cmdDescriptor = DBContractOne.CreateObject<CondominiumMeasurementDetail>();
            CondominiumMeasurement condominiumMeasurementTableAdapter = DBContractOne.CreateObject<CondominiumMeasurement>();
            Contract contractTableAdapter = DBContractOne.CreateObject<Contract>();

            // T0 is the root of the query. Every selected column, join and condition hangs off
            // tbCondMsr, even columns that belong to the contract table.
            TableQuery tbCondMsr = new TableQuery(condominiumMeasurementTableAdapter, false, "T0");
            // tbContract is never queried on its own. It is reached only through the join added on
            // tbCondMsr below.
            TableQuery tbContract = new TableQuery(contractTableAdapter, false, "T1");

            #region fields
            // These aliases give the output columns the detail's names. For example, the
            // measurement's Id comes back as CondominiumMeasurementId, and the contract's
            // AlternateNumber comes back as ContractAlternateNumber. Columns without an alias keep
            // their own names.
            condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.Id].Alias = CondominiumMeasurementDetail.FieldsName.CondominiumMeasurementId;
            condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.DueDate].Alias = CondominiumMeasurementDetail.FieldsName.CondominiumMeasurementDueDate;
            condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.DocTotal].Alias = CondominiumMeasurementDetail.FieldsName.CondominiumMeasurementDocTotal;
            condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.Status].Alias = CondominiumMeasurementDetail.FieldsName.CondominiumMeasurementStatus;
            contractTableAdapter.Collumns[Contract.FieldsName.AlternateNumber].Alias = CondominiumMeasurementDetail.FieldsName.ContractAlternateNumber;
            contractTableAdapter.Collumns[Contract.FieldsName.ClassificationId].Alias = CondominiumMeasurementDetail.FieldsName.ContractClassificationId;

            // Columns are added to the root's Fields in this order, which sets the select list.
            // The contract columns near the end are added here too, not to tbContract.
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.Id]);
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.ContractId]);
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.ClassificationProvisionType]);
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.MeasurementId]);
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.CompanyId]);
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.ReferenceDateInitial]);
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.ReferenceDateFinal]);
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.DateAdd]);
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.DueDate]);
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.DocTotal]);
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.Status]);
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.BusinessPlaceId]);
            tbCondMsr.Fields.Add(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.BusinessPlaceName]);
            // These four contract columns can only resolve because of the T1 join added after the
            // field list.
            tbCondMsr.Fields.Add(contractTableAdapter.Collumns[Contract.FieldsName.AlternateNumber]);
            tbCondMsr.Fields.Add(contractTableAdapter.Collumns[Contract.FieldsName.ClassificationId]);
            tbCondMsr.Fields.Add(contractTableAdapter.Collumns[Contract.FieldsName.ProjectId]);
            tbCondMsr.Fields.Add(contractTableAdapter.Collumns[Contract.FieldsName.PaymentMethod]);
            #endregion

            // Matches each measurement's ContractId to Contract.Id. No RelationShip is set here,
            // unlike the LeftJoin joins in GetCondominiumMeasurementUndertakingDetails, so this
            // join uses whatever Join defaults to.
            tbCondMsr.Joins.Add(new Join(tbContract, new WhereCollection(new QueryParam(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.ContractId])
            {
                Value1Column = new QueryParam(contractTableAdapter.Collumns[Contract.FieldsName.Id])
            })));

            // Each filter is added only when it holds a value. A zero id, a None status, or a
            // MinValue date leaves that condition out, so an all-default filter adds no where
            // condition at all.
            if (Decimal.Zero.Equals(filters.CompanyId) == false)
                tbCondMsr.Where.Add(new QueryParam(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.CompanyId], filters.CompanyId));

            // A non-zero CondominiumMeasurementId narrows the result to the measurement with that
            // Id.
            if (Decimal.Zero.Equals(filters.CondominiumMeasurementId) == false)
                tbCondMsr.Where.Add(new QueryParam(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.Id], filters.CondominiumMeasurementId));


            // Filters on the measurement's own ContractId column, not on the joined contract's Id.
            // Both hold the same value because of the join condition.
            if (Decimal.Zero.Equals(filters.ContractId) == false)
                tbCondMsr.Where.Add(new QueryParam(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.ContractId], filters.ContractId));

            // None is the "not filtered" status. Any other enum value is passed as the parameter
            // value for the Status column.
            if (CondominiumMeasurementStatusEnum.None.Equals(filters.CondMsrStatusEnum) == false)
                tbCondMsr.Where.Add(new QueryParam(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.Status], filters.CondMsrStatusEnum));

            // This is the only filter on a T1 column, so it relies on the contract join being
            // present.
            if (Decimal.Zero.Equals(filters.ClassificationId) == false)
                tbCondMsr.Where.Add(new QueryParam(contractTableAdapter.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

            // The three date branches are mutually exclusive, so at most one DateAdd condition is
            // added. With both dates set, this is a between condition on the .Date parts. For
            // example, a StartDate at 14:30 becomes midnight of that day, and the EndDate bound is
            // also midnight at the start of its day.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                tbCondMsr.Where.Add(new QueryParam(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.DateAdd], eCondition.BetweenValue, filters.StartDate.Date, filters.EndDate.Date));

            // Start date only: DateAdd must be on or after midnight of StartDate.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
                tbCondMsr.Where.Add(new QueryParam(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.DateAdd], eCondition.GreaterEqual, filters.StartDate.Date));

            // End date only: DateAdd must be at or before midnight at the start of EndDate's day,
            // because the time part is dropped by .Date.
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                tbCondMsr.Where.Add(new QueryParam(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.DateAdd], eCondition.LessEqual, filters.EndDate.Date));

            // Sorts by measurement Id descending, so the highest Id comes first.
            tbCondMsr.OrderBy.Add(new OrderBy(new QueryParam(condominiumMeasurementTableAdapter.Collumns[CondominiumMeasurement.FieldsName.Id]), eOrder.Desc));

            // FillCollection runs the query built on tbCondMsr and maps each row into a
            // CondominiumMeasurementDetail.
            return cmdDescriptor.FillCollection<CondominiumMeasurementDetail>(tbCondMsr);
        }

        /// <summary>
        /// Returns every line row whose CondominiumMeasurementId equals condominiumMsrId, from a
        /// single table with no joins.
        /// </summary>
        public List<CondominiumMeasurementLineDetail> GetCondominiumMeasurementLineDetails(int condominiumMsrId)
        {
            // Descriptor used only for the FillCollection call at the end.
            CondominiumMeasurementLineDetail CmldDescriptor = DBContractOne.CreateObject<CondominiumMeasurementLineDetail>();
            CondominiumMeasurementLine condominiumMeasurementLineTableAdapter = DBContractOne.CreateObject<CondominiumMeasurementLine>();

            // Root query over the measurement line table, aliased T0. The variable name is kept as
            // it stands.
            TableQuery tbRuleGroBussPlace = new TableQuery(condominiumMeasurementLineTableAdapter, false, "T0");

            #region fields
            // Only Id is renamed, to CondominiumMeasurementLineId. The other selected columns keep
            // their own names in the result.
            condominiumMeasurementLineTableAdapter.Collumns[CondominiumMeasurementLine.FieldsName.Id].Alias = CondominiumMeasurementLineDetail.FieldsName.CondominiumMeasurementLineId;

            // Select list in output order. CondominiumMeasurementId is not selected; it is used
            // only in the where condition.
            tbRuleGroBussPlace.Fields.Add(condominiumMeasurementLineTableAdapter.Collumns[CondominiumMeasurementLine.FieldsName.Id]);
            tbRuleGroBussPlace.Fields.Add(condominiumMeasurementLineTableAdapter.Collumns[CondominiumMeasurementLine.FieldsName.DocLineId]);
            tbRuleGroBussPlace.Fields.Add(condominiumMeasurementLineTableAdapter.Collumns[CondominiumMeasurementLine.FieldsName.MeasurementDocLineId]);
            tbRuleGroBussPlace.Fields.Add(condominiumMeasurementLineTableAdapter.Collumns[CondominiumMeasurementLine.FieldsName.ItemCode]);
            tbRuleGroBussPlace.Fields.Add(condominiumMeasurementLineTableAdapter.Collumns[CondominiumMeasurementLine.FieldsName.ItemName]);
            tbRuleGroBussPlace.Fields.Add(condominiumMeasurementLineTableAdapter.Collumns[CondominiumMeasurementLine.FieldsName.PriceUnit]);
            tbRuleGroBussPlace.Fields.Add(condominiumMeasurementLineTableAdapter.Collumns[CondominiumMeasurementLine.FieldsName.MeasurementValue]);
            tbRuleGroBussPlace.Fields.Add(condominiumMeasurementLineTableAdapter.Collumns[CondominiumMeasurementLine.FieldsName.CondominiumIndexTypeId]);

            #endregion


            // Unlike the zero checks in GetCondominiumMeasurementDetails, this condition is always
            // added. A value of 0 is searched for as an id rather than treated as "no filter".
            tbRuleGroBussPlace.Where.Add(new QueryParam(condominiumMeasurementLineTableAdapter.Collumns[CondominiumMeasurementLine.FieldsName.CondominiumMeasurementId], condominiumMsrId));

            // Runs the query and maps each row into a CondominiumMeasurementLineDetail.
            return CmldDescriptor.FillCollection<CondominiumMeasurementLineDetail>(tbRuleGroBussPlace);
        }

        /// <summary>
        /// Returns the undertaking breakdown for one measurement line. The joins chain T0
        /// undertaking to T1 product to T2 owner to T3 order to T4 invoice, and T1 product to T5
        /// product to T6 type. There is one result row per matching undertaking, product and owner
        /// combination, so an undertaking with 2 products of 3 owners each gives 6 rows.
        /// </summary>
        public List<CondominiumMeasurementUndertakingDetail> GetCondominiumMeasurementUndertakingDetails(int condMsrLineId)
        {
            // Descriptor used only to run FillCollection on the finished query.
            CondominiumMeasurementUndertakingDetail cmudDescriptor = DBContractOne.CreateObject<CondominiumMeasurementUndertakingDetail>();
            CondominiumMeasurementUndertaking condominiumMeasurementUndertakingTableAdapter = DBContractOne.CreateObject<CondominiumMeasurementUndertaking>();
            CondominiumMeasurementProduct condominiumMeasurementProductTableAdapter = DBContractOne.CreateObject<CondominiumMeasurementProduct>();
            CondominiumMeasurementOwner condominiumMeasurementOwnerTableAdapter = DBContractOne.CreateObject<CondominiumMeasurementOwner>();
            CondominiumMeasurementOrder condominiumMeasurementOrderTableAdapter = DBContractOne.CreateObject<CondominiumMeasurementOrder>();
            CondominiumMeasurementInvoice condominiumMeasurementInvoiceTableAdapter = DBContractOne.CreateObject<CondominiumMeasurementInvoice>();
            UndertakingProduct productTableAdapter = DBContractOne.CreateObject<UndertakingProduct>();
            ProductType productTypeTableAdapter = DBContractOne.CreateObject<ProductType>();

            // Seven TableQuery wrappers, aliased T0 to T6. Only T0 is queried directly; the others
            // are reached through the joins added on it.
            TableQuery tbCMsrUndertaking = new TableQuery(condominiumMeasurementUndertakingTableAdapter, false, "T0");
            TableQuery tbCMsrProduct = new TableQuery(condominiumMeasurementProductTableAdapter, false, "T1");
            TableQuery tbCMsrOwner = new TableQuery(condominiumMeasurementOwnerTableAdapter, false, "T2");
            TableQuery tbCMsrOrder = new TableQuery(condominiumMeasurementOrderTableAdapter, false, "T3");
            TableQuery tbCMsrInvoice = new TableQuery(condominiumMeasurementInvoiceTableAdapter, false, "T4");
            TableQuery tbProduct = new TableQuery(productTableAdapter, false, "T5");
            TableQuery tbProductType = new TableQuery(productTypeTableAdapter, false, "T6");

            #region fields
            //Table: CondominiumMeasurementUndertaking (tbCMsrUndertaking)
            condominiumMeasurementUndertakingTableAdapter.Collumns[CondominiumMeasurementUndertaking.FieldsName.Id].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementUndertakingId;

            //Table: CondominiumMeasurementProduct (tbCMsrProduct)
            condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.Id].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementProductId;
            // Owner, order and invoice all carry Id, CardCode, CardName, Status and DocTotal
            // columns. Without these aliases they would share those names in one row, so each is
            // given a table-specific detail name.
            condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.Code].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.ProductCode;
            condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.Name].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.ProductName;

            //Table: CondominiumMeasurementOwner (tbCMsrOwner)
            condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.Id].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOwnerId;
            // Owner columns are prefixed as Owner or CondominiumMeasurementOwner so they stay
            // distinct from the order and invoice columns of the same row.
            condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.CardCode].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.OwnerCardCode;
            condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.CardName].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.OwnerCardName;
            condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.DocTotal].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOwnerDocTotal;
            condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.Status].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOwnerStatus;

            //Table: CondominiumMeasurementOrder (tbCMsrOrder)
            condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.Id].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderId;
            // Order columns get a CondominiumMeasurementOrder prefix. Status is exposed as
            // ...OrderDocStatus, not ...OrderStatus.
            condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.CardCode].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderCardCode;
            condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.CardName].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderCardName;
            condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.DateAdd].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderDateAdd;
            condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.DocEntry].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderDocEntry;
            condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.Status].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderDocStatus;
            condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.DocTotal].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderDocTotal;

            //Table: CondominiumMeasurementInvoice (tbCMsrInvoice)
            condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.Id].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceId;
            // Invoice columns follow the same pattern as the order columns, with a
            // CondominiumMeasurementInvoice prefix and Status exposed as ...InvoiceDocStatus.
            condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.CardCode].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceCardCode;
            condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.CardName].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceCardName;
            condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.DateAdd].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceDateAdd;
            condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.DocEntry].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceDocEntry;
            condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.Status].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceDocStatus;
            condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.DocTotal].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceDocTotal;

            //Table: Product (tbProduct)
            productTableAdapter.Collumns[UndertakingProduct.FieldsName.ProductUnitTypeId].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.ProductTypeId;

            //Table: ProductType (tbProductType)
            productTypeTableAdapter.Collumns[ProductType.FieldsName.Description].Alias = CondominiumMeasurementUndertakingDetail.FieldsName.ProductTypeDesc;

            // Every selected column from all seven tables goes into the root's Fields, grouped by
            // table. This order is the select list order.
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementUndertakingTableAdapter.Collumns[CondominiumMeasurementUndertaking.FieldsName.Id]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementUndertakingTableAdapter.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingId]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementUndertakingTableAdapter.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingCode]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementUndertakingTableAdapter.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingName]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementUndertakingTableAdapter.Collumns[CondominiumMeasurementUndertaking.FieldsName.DistributionPrct]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementUndertakingTableAdapter.Collumns[CondominiumMeasurementUndertaking.FieldsName.DistributionValue]);

            // The T1 product columns. ProductId keeps its own name and is also the key for the T5
            // join.
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.Id]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.ProductId]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.Code]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.Name]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.CommonCharges]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.CondominiumFee]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.CalculationIndex]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.TransferValue]);

            // The T2 owner columns, including PercentageParticipation, which is selected without
            // an alias.
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.Id]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.OwnerId]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.CardCode]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.CardName]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.PercentageParticipation]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.DocTotal]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.Status]);

            // The T3 order columns. Since T3 is left-joined, these can be empty for an owner with
            // no order.
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.Id]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.CardCode]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.CardName]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.DateAdd]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.DocEntry]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.Status]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.DocTotal]);

            // The T4 invoice columns. These can be empty when there is no order or the order has
            // no invoice.
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.Id]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.CardCode]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.CardName]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.DateAdd]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.DocEntry]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.Status]);
            tbCMsrUndertaking.Fields.Add(condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.DocTotal]);

            // One column each from T5 and T6. The T6 description is empty when no product type
            // matches, because that join is a LeftJoin.
            tbCMsrUndertaking.Fields.Add(productTableAdapter.Collumns[UndertakingProduct.FieldsName.ProductUnitTypeId]);
            tbCMsrUndertaking.Fields.Add(productTypeTableAdapter.Collumns[ProductType.FieldsName.Description]);
            #endregion

            // Joins are added so that each condition refers only to T0 or to a table joined
            // earlier in the list. This one matches T0.Id to the product's
            // CondominiumMeasurementUndertakingId and uses the Join default relationship.
            tbCMsrUndertaking.Joins.Add(new Join(tbCMsrProduct, new WhereCollection(new QueryParam(condominiumMeasurementUndertakingTableAdapter.Collumns[CondominiumMeasurementUndertaking.FieldsName.Id])
            {
                Value1Column = new QueryParam(condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.CondominiumMeasurementUndertakingId]),
            })));
            // Owners hang off products, not off the undertaking: T1.Id is matched to the owner's
            // CondominiumMeasurementProductId. Like the T1 join, this one uses the default
            // relationship.
            tbCMsrUndertaking.Joins.Add(new Join(tbCMsrOwner, new WhereCollection(new QueryParam(condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.Id])
            {
                Value1Column = new QueryParam(condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementProductId]),
            })));
            // The owner row points to its order through CondominiumMeasurementOrderId. As a
            // LeftJoin, this keeps owners that have no matching order and leaves the order columns
            // empty.
            tbCMsrUndertaking.Joins.Add(new Join(tbCMsrOrder, new WhereCollection(new QueryParam(condominiumMeasurementOwnerTableAdapter.Collumns[CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementOrderId])
            {
                Value1Column = new QueryParam(condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.Id]),
            }))
            {
                RelationShip = eJoinRelationShip.LeftJoin
            });
            // The invoice is reached from the order's CondominiumMeasurementInvoiceId. This is
            // also a LeftJoin, so an owner without an order has no invoice either, and the row is
            // still kept.
            tbCMsrUndertaking.Joins.Add(new Join(tbCMsrInvoice, new WhereCollection(new QueryParam(condominiumMeasurementOrderTableAdapter.Collumns[CondominiumMeasurementOrder.FieldsName.CondominiumMeasurementInvoiceId])
            {
                Value1Column = new QueryParam(condominiumMeasurementInvoiceTableAdapter.Collumns[CondominiumMeasurementInvoice.FieldsName.Id]),
            }))
            {
                RelationShip = eJoinRelationShip.LeftJoin
            });
            // Matches the measurement product's ProductId to the UndertakingProduct Id, using the
            // default relationship, to reach the unit type.
            tbCMsrUndertaking.Joins.Add(new Join(tbProduct, new WhereCollection(new QueryParam(condominiumMeasurementProductTableAdapter.Collumns[CondominiumMeasurementProduct.FieldsName.ProductId])
            {
                Value1Column = new QueryParam(productTableAdapter.Collumns[UndertakingProduct.FieldsName.Id]),
            })));
            // The product type is looked up from T5's ProductUnitTypeId as a LeftJoin, so a
            // product with no matching type keeps its row.
            tbCMsrUndertaking.Joins.Add(new Join(tbProductType, new WhereCollection(new QueryParam(productTableAdapter.Collumns[UndertakingProduct.FieldsName.ProductUnitTypeId])
            {
                Value1Column = new QueryParam(productTypeTableAdapter.Collumns[ProductType.FieldsName.Id]),
            }))
            {
                RelationShip = eJoinRelationShip.LeftJoin
            });

            // Always filters on the undertaking's CondominiumMeasurementLineId, with no zero
            // check. A line Id from GetCondominiumMeasurementLineDetails is the value this
            // expects.
            tbCMsrUndertaking.Where.Add(new QueryParam(condominiumMeasurementUndertakingTableAdapter.Collumns[CondominiumMeasurementUndertaking.FieldsName.CondominiumMeasurementLineId], condMsrLineId));

            // Runs the seven-table query and maps each row into a
            // CondominiumMeasurementUndertakingDetail.
            return cmudDescriptor.FillCollection<CondominiumMeasurementUndertakingDetail>(tbCMsrUndertaking);
        }
    }
}
