/*
 * Builds and runs one database query that lists rent measurement invoices, returning one
 * RentMeasurementViewModel per joined row. The invoice table is the root of a chain of joins
 * through the beneficiary, order, product, undertaking, measurement, contract and company tables,
 * so each row pairs one beneficiary line with its related records. Column aliases are set first so
 * that same-named columns from different tables land in distinct view-model fields. Fields, joins,
 * fixed status conditions and the optional conditions taken from BillingFilters are then added to
 * a single TableQuery, and FillCollection executes it.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using ContractOne.DI.Settings;
using Obberel.DI;
using System;
using System.Collections.Generic;
using static ContractOne.DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel;

namespace ContractOne.DI.Provisions.RentMeasurements.Queries
{
    /// <summary>
    /// Holds no fields, so nothing is kept between calls: each call builds its own table objects
    /// and query.
    /// </summary>
    public class RentMeasurementInvoiceQuery : IRentMeasurementInvoiceQuery
    {
        /// <summary>
        /// filters narrows the result by business place, company, contract, project, payment
        /// method, card code and a date range; zero, empty or DateTime.MinValue values skip the
        /// matching condition. dateType chooses which date column the range applies to. dateType is
        /// read through ToString, so a null value throws NullReferenceException before any query
        /// runs.
        /// </summary>
        public List<RentMeasurementViewModel> GetRentMeasurementInvoices(BillingFilters filters, string dateType)
        {
            // viewModel plays two roles: it supplies the DocTotal column definition selected
            // below, and it is the object whose FillCollection runs the finished query.
            var viewModel = DBContractOne.CreateObject<RentMeasurementViewModel>();
            // One object per table. Their Collumns entries are the column definitions that the
            // aliases, selected fields, joins and conditions below all refer to, so each table is
            // referenced through the same instance throughout.
            var rentMeasurementInvoice = DBContractOne.CreateObject<RentMeasurementInvoice>();
            var rentMeasurementBeneficiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();
            var rentMeasurementOrder = DBContractOne.CreateObject<RentMeasurementOrder>();
            var rentMeasurementProduct = DBContractOne.CreateObject<RentMeasurementProduct>();
            var rentMeasurementUndertaking = DBContractOne.CreateObject<RentMeasurementUndertaking>();
            var rentMeasurement = DBContractOne.CreateObject<RentMeasurement>();
            var contract = DBContractOne.CreateObject<Contract>();
            var company = DBContractOne.CreateObject<CompanySource>();

            // Each table is wrapped with a fixed alias from T0 to T7. Only query, on the invoice
            // table, is executed; query1 to query7 serve only as join targets.
            var query = new TableQuery(rentMeasurementInvoice, false, "T0");
            var query1 = new TableQuery(rentMeasurementBeneficiary, false, "T1");
            var query2 = new TableQuery(rentMeasurementOrder, false, "T2");
            var query3 = new TableQuery(rentMeasurementProduct, false, "T3");
            var query4 = new TableQuery(rentMeasurementUndertaking, false, "T4");
            var query5 = new TableQuery(rentMeasurement, false, "T5");
            var query6 = new TableQuery(contract, false, "T6");
            var query7 = new TableQuery(company, false, "T7");

            // Renames selected columns to RentMeasurementViewModel field names. Several tables
            // have columns called Id, Status, DocTotal or CardCode, and the aliases keep these
            // from colliding in the result row.
            rentMeasurement.Collumns[RentMeasurement.FieldsName.Id].Alias = FieldsName.RentMeasurementId;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.ContractId].Alias = FieldsName.ContractId;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.DueDate].Alias = FieldsName.RentMeasurementDueDate;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.DocTotal].Alias = FieldsName.RentMeasurementDocTotal;
            rentMeasurement.Collumns[RentMeasurement.FieldsName.Status].Alias = FieldsName.RentMeasurementStatus;

            rentMeasurementProduct.Collumns[RentMeasurementProduct.FieldsName.Id].Alias = FieldsName.RentMeasurementProductId;
            rentMeasurementProduct.Collumns[RentMeasurementProduct.FieldsName.Code].Alias = FieldsName.ProductCode;
            rentMeasurementProduct.Collumns[RentMeasurementProduct.FieldsName.Name].Alias = FieldsName.ProductName;

            rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id].Alias = FieldsName.RentMeasurementBeneficiaryId;
            rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardCode].Alias = FieldsName.BeneficiaryCardCode;
            rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardName].Alias = FieldsName.BeneficiaryCardName;
            rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status].Alias = FieldsName.RentMeasurementBeneficiaryStatus;
            rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.DateAdd].Alias = FieldsName.RentMeasurementBeneficiaryDateAdd;

            rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.Id].Alias = FieldsName.RentMeasurementOrderId;
            rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.CardCode].Alias = FieldsName.RentMeasurementOrderCardCode;
            rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.CardName].Alias = FieldsName.RentMeasurementOrderCardName;
            rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.DateAdd].Alias = FieldsName.RentMeasurementOrderDateAdd;
            rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.DocEntry].Alias = FieldsName.RentMeasurementOrderDocEntry;
            rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.Status].Alias = FieldsName.RentMeasurementOrderDocStatus;
            rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.DocTotal].Alias = FieldsName.RentMeasurementOrderDocTotal;

            // The invoice and order tables share the field names CardCode, CardName, DateAdd,
            // DocEntry, Status and DocTotal. Each set gets its own Invoice or Order alias so that
            // both copies survive in one row.
            rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.Id].Alias = FieldsName.RentMeasurementInvoiceId;
            rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.CardCode].Alias = FieldsName.RentMeasurementInvoiceCardCode;
            rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.CardName].Alias = FieldsName.RentMeasurementInvoiceCardName;
            rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.DateAdd].Alias = FieldsName.RentMeasurementInvoiceDateAdd;
            rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.DocEntry].Alias = FieldsName.RentMeasurementInvoiceDocEntry;
            rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.Status].Alias = FieldsName.RentMeasurementInvoiceDocStatus;
            rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.DocTotal].Alias = FieldsName.RentMeasurementInvoiceDocTotal;

            contract.Collumns[Contract.FieldsName.AlternateNumber].Alias = FieldsName.ContractAlternateNumber;
            contract.Collumns[Contract.FieldsName.ClassificationId].Alias = FieldsName.ContractClassificationId;
            contract.Collumns[Contract.FieldsName.ProjectId].Alias = FieldsName.ContractProjectId;
            contract.Collumns[Contract.FieldsName.PaymentMethod].Alias = FieldsName.ContractPaymentMethod;

            // Campos de retorno
            query.Fields.Add(new TableAdapterField(viewModel.Collumns[FieldsName.DocTotal]) { FieldType = eFieldType.QueryColumn, Value = $"{query.Alias}.\"{RentMeasurementInvoice.FieldsName.DocTotal}\"" });
            // Selects columns from every joined table except the invoice wrapper's own key joins.
            // The view model's DocTotal, added just above, is a raw column expression built from
            // T0's alias, so it carries the invoice total under the view-model name.
            query.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id]);
            query.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.ContractId]);
            query.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.ClassificationProvisionType]);
            query.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.MeasurementId]);
            query.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.CompanyId]);
            query.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.ReferenceDateInitial]);
            query.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.ReferenceDateFinal]);
            query.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.DueDate]);
            query.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.DocTotal]);
            query.Fields.Add(rentMeasurement.Collumns[RentMeasurement.FieldsName.Status]);
            query.Fields.Add(rentMeasurementUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingId]);
            query.Fields.Add(rentMeasurementUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingCode]);
            query.Fields.Add(rentMeasurementUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingName]);
            query.Fields.Add(rentMeasurementUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.DistributionPrct]);
            query.Fields.Add(rentMeasurementUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.DistributionValue]);
            query.Fields.Add(rentMeasurementProduct.Collumns[RentMeasurementProduct.FieldsName.Id]);
            query.Fields.Add(rentMeasurementProduct.Collumns[RentMeasurementProduct.FieldsName.ProductId]);
            query.Fields.Add(rentMeasurementProduct.Collumns[RentMeasurementProduct.FieldsName.Code]);
            query.Fields.Add(rentMeasurementProduct.Collumns[RentMeasurementProduct.FieldsName.Name]);
            query.Fields.Add(rentMeasurementProduct.Collumns[RentMeasurementProduct.FieldsName.Weight]);
            query.Fields.Add(rentMeasurementProduct.Collumns[RentMeasurementProduct.FieldsName.TransferValue]);
            query.Fields.Add(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id]);
            query.Fields.Add(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.BeneficiaryId]);
            query.Fields.Add(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.DateAdd]);
            query.Fields.Add(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardCode]);
            query.Fields.Add(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardName]);
            query.Fields.Add(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.PercentageRent]);
            query.Fields.Add(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentTotal]);
            query.Fields.Add(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.TaxSum]);
            query.Fields.Add(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status]);
            query.Fields.Add(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.TaxValueRangeId]);
            query.Fields.Add(rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.Id]);
            query.Fields.Add(rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.CardCode]);
            query.Fields.Add(rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.CardName]);
            query.Fields.Add(rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.DateAdd]);
            query.Fields.Add(rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.DocEntry]);
            query.Fields.Add(rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.Status]);
            query.Fields.Add(rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.DocTotal]);
            query.Fields.Add(rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.Id]);
            query.Fields.Add(rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.CardCode]);
            query.Fields.Add(rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.CardName]);
            query.Fields.Add(rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.DateAdd]);
            query.Fields.Add(rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.DocEntry]);
            query.Fields.Add(rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.Status]);
            query.Fields.Add(rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.DocTotal]);
            query.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            query.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            query.Fields.Add(contract.Collumns[Contract.FieldsName.ProjectId]);
            query.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
            query.Fields.Add(company.Collumns[CompanySource.FieldsName.BusinessPlaceName]);

            // Joins de tabela
            query.Joins.Add(new Join(query1, new WhereCollection(new QueryParam(rentMeasurementInvoice.Collumns[RentMeasurementInvoice.FieldsName.Id]) { Value1Column = new QueryParam(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementInvoiceId]) })));
            // Together with the previous join, this forms a chain: T0 invoice Id to T1 beneficiary
            // RentMeasurementInvoiceId, beneficiary to its order (T2) and product (T3), product to
            // undertaking (T4), undertaking to measurement (T5), measurement ContractId to
            // contract (T6), and contract CompanyId to company (T7). An invoice with three
            // matching beneficiary lines therefore yields three rows.
            query.Joins.Add(new Join(query2, new WhereCollection(new QueryParam(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementOrderId]) { Value1Column = new QueryParam(rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.Id]) })));
            query.Joins.Add(new Join(query3, new WhereCollection(new QueryParam(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId]) { Value1Column = new QueryParam(rentMeasurementProduct.Collumns[RentMeasurementProduct.FieldsName.Id]) })));
            query.Joins.Add(new Join(query4, new WhereCollection(new QueryParam(rentMeasurementProduct.Collumns[RentMeasurementProduct.FieldsName.RentMeasurementUndertakingId]) { Value1Column = new QueryParam(rentMeasurementUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.Id]) })));
            query.Joins.Add(new Join(query5, new WhereCollection(new QueryParam(rentMeasurementUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.RentMeasurementId]) { Value1Column = new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id]) })));
            query.Joins.Add(new Join(query6, new WhereCollection(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.ContractId]) { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) })));
            query.Joins.Add(new Join(query7, new WhereCollection(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId]) { Value1Column = new QueryParam(company.Collumns[CompanySource.FieldsName.Id]) })));

            // Filtra pela filial correta
            if (decimal.Zero.Equals(filters.BplId) == false)
            {
                // This condition is added only when BplId is nonzero. A negative BplId still
                // filters, unlike CompanyId and ContractId below, which must be positive to apply.
                query.Where.Add(new QueryParam(company.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));

            }

            // Filtros de condição
            query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Provider));
            // The text filters apply only when they are non-empty, so null and "" both mean no
            // condition on payment method, project or card code.
            if (!string.IsNullOrEmpty(filters.PaymentMethodCode)) query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));
            if (!string.IsNullOrEmpty(filters.ProjectId)) query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.Equal, filters.ProjectId));
            if (!string.IsNullOrEmpty(filters.CardCode)) query.Where.Add(new QueryParam(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardCode], filters.CardCode));
            // These conditions are always applied, besides the Provider contract type above: the
            // beneficiary line must be Provisioned, and both its order and its invoice must be
            // Open.
            query.Where.Add(new QueryParam(rentMeasurementBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status], RentMeasurementBeneficiaryStatusEnum.Provisioned));
            query.Where.Add(new QueryParam(rentMeasurementOrder.Collumns[RentMeasurementOrder.FieldsName.Status], RentMeasurementDocStatusEnum.Open));
            query.Where.Add(new QueryParam(rentMeasurementInvoice.Collumns[RentMeasurementOrder.FieldsName.Status], RentMeasurementDocStatusEnum.Open));

            // where1 holds two alternative measurement statuses, the second tied to the first with
            // Or. It goes into Wheres as its own group rather than into Where with the other
            // conditions, so a row passes when its status is either PartialAllowedProvisioned or
            // Provisioned.
            var where1 = new WhereCollection();
            where1.Add(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Status], RentMeasurementStatusEnum.PartialAllowedProvisioned));
            where1.Add(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Status], RentMeasurementStatusEnum.Provisioned) { Relationship = eRelationship.Or });
            query.Wheres.Add(where1);

            // A CompanyId of zero or less adds no company condition.
            if (filters.CompanyId > decimal.Zero)
                query.Where.Add(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.CompanyId], filters.CompanyId));

            // A ContractId of zero or less adds no contract condition.
            if (filters.ContractId > decimal.Zero)
                query.Where.Add(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.ContractId], filters.ContractId));

            // Filtrando por Período
            var dateCondition = DateType.DateAdd.ToString().Equals(dateType.ToString()) ? rentMeasurementInvoice.Collumns[RentMeasurementOrder.FieldsName.DateAdd] : rentMeasurement.Collumns[RentMeasurement.FieldsName.DueDate];

            // Filtrando por Período
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
            {
                // dateCondition is the invoice table's date column when dateType equals the name
                // of DateType.DateAdd, and the measurement DueDate otherwise. The upper bound is
                // moved to 23:59:59 after EndDate, so a midnight EndDate covers the whole day,
                // while an EndDate at 10:00 would reach 09:59:59 on the next day. The three date
                // blocks exclude each other, and leaving both dates at MinValue adds no date
                // condition.
                query.Where.Add(new QueryParam(dateCondition, eCondition.Between, filters.StartDate, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));
            }
            // Filtrando apenas pela data inicial
            if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
            {
                // With only a start date, the lower bound is open-ended and StartDate is used as
                // given, including any time part.
                query.Where.Add(new QueryParam(dateCondition, eCondition.GreaterOrEqual, filters.StartDate));
            }
            // Filtrando apenas pela data final
            if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
            {
                // Only an end date is given. It is extended to the end of the day like in the range
                // case above.
                query.Where.Add(new QueryParam(dateCondition, eCondition.LessOrEqual, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));
            }

            // Ordenação
            query.OrderBy.Add(new OrderBy(new QueryParam(rentMeasurement.Collumns[RentMeasurement.FieldsName.Id]), eOrder.Desc));

            // Runs the query and maps each row to a RentMeasurementViewModel, ordered by
            // measurement Id descending. Several rows can share one measurement Id when that
            // measurement has several beneficiary lines.
            return viewModel.FillCollection<RentMeasurementViewModel>(query);
        }
    }
}
