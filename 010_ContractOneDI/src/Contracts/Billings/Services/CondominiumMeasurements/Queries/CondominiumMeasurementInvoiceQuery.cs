/*
 * Lists condominium-measurement invoices for customer contracts, each row combined with its order,
 * measurement, contract and company data, for the caller's billing filters and date range.
 * GetMeasurementInvoices builds a single TableQuery rooted on the invoice table (alias T0) and
 * joins the order (T1), measurement (T2), contract (T3) and company (T4) tables. It then adds
 * fixed status conditions, optional filter conditions and a date condition. The finished query is
 * handed to a CondominiumMeasurementDocMarketing object, which fills and returns the rows. Each
 * call creates its own model objects and query, so no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using Obberel.DI;


namespace ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements.Queries
{
    public class CondominiumMeasurementInvoiceQuery : ICondominiumMeasurementInvoiceQuery
    {
        /// <summary>
        /// dateType picks the column the date range applies to, and it must not be null because
        /// ToString is called on it. Filter values left at zero, null, empty or DateTime.MinValue
        /// add no condition, so a filters object with all defaults returns every matching invoice.
        /// </summary>
        public List<CondominiumMeasurementDocMarketing> GetMeasurementInvoices(BillingFilters filters, string dateType)
        {
            // This object is both the type of the returned rows and the object that runs the query
            // at the end. Its DocTotal column is also reused as a computed field.
            var invoice = DBContractOne.CreateObject<CondominiumMeasurementDocMarketing>();
            var medInvoice = DBContractOne.CreateObject<CondominiumMeasurementInvoice>();
            var order = DBContractOne.CreateObject<CondominiumMeasurementOrder>();
            var med = DBContractOne.CreateObject<CondominiumMeasurement>();
            var contract = DBContractOne.CreateObject<Contract>();
            var company = DBContractOne.CreateObject<CompanySource>();

            var queryMain = new TableQuery(medInvoice, false, "T0");
            var queryOrder = new TableQuery(order, false, "T1");
            var queryMed = new TableQuery(med, false, "T2");
            var queryContract = new TableQuery(contract, false, "T3");
            var queryCompany = new TableQuery(company, false, "T4");

            // Aliases are set before the columns are added to the field list, so each selected
            // column comes back under the name of the matching CondominiumMeasurementDocMarketing
            // field. Several tables have Id, CardCode, DocTotal and Status columns, and the
            // aliases keep those apart in a single row.
            med.Collumns[CondominiumMeasurement.FieldsName.Id].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementId;
            med.Collumns[CondominiumMeasurement.FieldsName.ContractId].Alias = CondominiumMeasurementDocMarketing.FieldsName.ContractId;
            med.Collumns[CondominiumMeasurement.FieldsName.DueDate].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementDueDate;
            med.Collumns[CondominiumMeasurement.FieldsName.DocTotal].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementDocTotal;
            med.Collumns[CondominiumMeasurement.FieldsName.Status].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementStatus;

            order.Collumns[CondominiumMeasurementOrder.FieldsName.Id].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderId;
            order.Collumns[CondominiumMeasurementOrder.FieldsName.CardCode].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderCardCode;
            order.Collumns[CondominiumMeasurementOrder.FieldsName.CardName].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderCardName;
            order.Collumns[CondominiumMeasurementOrder.FieldsName.DateAdd].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDateAdd;
            order.Collumns[CondominiumMeasurementOrder.FieldsName.DocEntry].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocEntry;
            order.Collumns[CondominiumMeasurementOrder.FieldsName.Status].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocStatus;
            order.Collumns[CondominiumMeasurementOrder.FieldsName.DocTotal].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocTotal;


            medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.Id].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceId;
            medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.CardCode].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceCardCode;
            medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.CardName].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceCardName;
            medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.DateAdd].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDateAdd;
            medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.DocEntry].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocEntry;
            medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.Status].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocStatus;
            medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.DocTotal].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocTotal;

            contract.Collumns[Contract.FieldsName.AlternateNumber].Alias = CondominiumMeasurementDocMarketing.FieldsName.ContractAlternateNumber;
            contract.Collumns[Contract.FieldsName.ClassificationId].Alias = CondominiumMeasurementDocMarketing.FieldsName.ContractClassificationId;
            contract.Collumns[Contract.FieldsName.ProjectId].Alias = CondominiumMeasurementDocMarketing.FieldsName.ContractProjectId;
            contract.Collumns[Contract.FieldsName.PaymentMethod].Alias = CondominiumMeasurementDocMarketing.FieldsName.ContractPaymentMethod;
            contract.Collumns[Contract.FieldsName.GroupNum].Alias = CondominiumMeasurementDocMarketing.FieldsName.ContractGroupNum;

            // The result's DocTotal is set as a content field whose value is the text T0."<invoice
            // DocTotal field name>", built from queryMain.Alias. It therefore carries the invoice
            // table's own total, apart from the aliased order and measurement totals.
            queryMain.Fields.Add(new TableAdapterField(invoice.Collumns[CondominiumMeasurementDocMarketing.FieldsName.DocTotal]) { FieldType = eFieldType.Content, Value = $@"{queryMain.Alias}.""{CondominiumMeasurementInvoice.FieldsName.DocTotal}""" });

            queryMain.Fields.Add(med.Collumns[CondominiumMeasurement.FieldsName.Id]);
            queryMain.Fields.Add(med.Collumns[CondominiumMeasurement.FieldsName.ContractId]);
            // ClassificationProvisionType, MeasurementId, CompanyId and the reference dates get no
            // alias, so they are selected under their own column names.
            queryMain.Fields.Add(med.Collumns[CondominiumMeasurement.FieldsName.ClassificationProvisionType]);
            queryMain.Fields.Add(med.Collumns[CondominiumMeasurement.FieldsName.MeasurementId]);
            queryMain.Fields.Add(med.Collumns[CondominiumMeasurement.FieldsName.CompanyId]);
            queryMain.Fields.Add(med.Collumns[CondominiumMeasurement.FieldsName.ReferenceDateInitial]);
            queryMain.Fields.Add(med.Collumns[CondominiumMeasurement.FieldsName.ReferenceDateFinal]);
            queryMain.Fields.Add(med.Collumns[CondominiumMeasurement.FieldsName.DueDate]);
            queryMain.Fields.Add(med.Collumns[CondominiumMeasurement.FieldsName.DocTotal]);
            queryMain.Fields.Add(med.Collumns[CondominiumMeasurement.FieldsName.Status]);


            queryMain.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.Id]);
            queryMain.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.CardCode]);
            queryMain.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.CardName]);
            queryMain.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.DateAdd]);
            queryMain.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.DocEntry]);
            queryMain.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.Status]);
            queryMain.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.DocTotal]);


            queryMain.Fields.Add(medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.Id]);
            queryMain.Fields.Add(medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.CardCode]);
            queryMain.Fields.Add(medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.CardName]);
            queryMain.Fields.Add(medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.DateAdd]);
            queryMain.Fields.Add(medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.DocEntry]);
            queryMain.Fields.Add(medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.Status]);
            queryMain.Fields.Add(medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.DocTotal]);


            queryMain.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
            queryMain.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
            queryMain.Fields.Add(contract.Collumns[Contract.FieldsName.ProjectId]);
            queryMain.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);
            queryMain.Fields.Add(contract.Collumns[Contract.FieldsName.GroupNum]);

            // The company's business place columns are selected without aliases. The same
            // BusinessPlaceId column is used by the BplId filter below.
            queryMain.Fields.Add(company.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
            queryMain.Fields.Add(company.Collumns[CompanySource.FieldsName.BusinessPlaceName]);



            // An order is linked to its invoice through the order's
            // CondominiumMeasurementInvoiceId, so an invoice with several orders produces one row
            // per order.
            queryMain.Joins.Add(new Join(queryOrder, new WhereCollection(
                new QueryParam(medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.Id])
                {

                    Value1Column = new QueryParam( order.Collumns[CondominiumMeasurementOrder.FieldsName.CondominiumMeasurementInvoiceId])

                }

            )));

            // The measurement is reached through the order, not through the invoice, so the T1
            // join must stay ahead of this one.
            queryMain.Joins.Add(new Join(queryMed, new WhereCollection(
                new QueryParam(order.Collumns[CondominiumMeasurementOrder.FieldsName.CondominiumMeasurementId])
                {

                    Value1Column = new QueryParam( med.Collumns[CondominiumMeasurement.FieldsName.Id])

                }

            )));



            // Contract and company are both joined on keys held by the measurement (T2), so they
            // depend on the join above.
            queryMain.Joins.Add(new Join(queryContract, new WhereCollection(
                new QueryParam(med.Collumns[CondominiumMeasurement.FieldsName.ContractId])
                {

                    Value1Column = new QueryParam( contract.Collumns[Contract.FieldsName.Id])

                }

            )));

            queryMain.Joins.Add(new Join(queryCompany, new WhereCollection(
                new QueryParam(med.Collumns[CondominiumMeasurement.FieldsName.CompanyId])
                {

                    Value1Column = new QueryParam(company.Collumns[CompanySource.FieldsName.Id])

                }

            )));



            // Only customer contracts are listed, whatever filters are passed.
            queryMain.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));

            // ClassificationId and BplId count as unset when they equal decimal zero, so zero
            // means no filter on that column.
            if (!(decimal.Zero.Equals(filters.ClassificationId)))
                queryMain.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));

            if (!string.IsNullOrEmpty(filters.PaymentMethodCode))
                queryMain.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));

            if (!string.IsNullOrEmpty(filters.ProjectId))
                queryMain.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.Equals, filters.ProjectId));

            if (!(decimal.Zero.Equals(filters.BplId)))
                queryMain.Where.Add(new QueryParam(company.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));

            // The card code filter is matched against the invoice's card code, not the order's.
            if (!string.IsNullOrEmpty(filters.CardCode))
                queryMain.Where.Add(new QueryParam(medInvoice.Collumns[CondominiumMeasurementInvoice.FieldsName.CardCode], filters.CardCode));

            // Both status conditions are always applied: the order must be Closed and the invoice
            // must be Open.
            queryMain.Where.Add(new QueryParam(order.Collumns[CondominiumMeasurementOrder.FieldsName.Status], CondominiumMeasurementDocStatusEnum.Closed));

            queryMain.Where.Add(new QueryParam(medInvoice.Collumns[CondominiumMeasurementOrder.FieldsName.Status], CondominiumMeasurementDocStatusEnum.Open));

            // The two measurement status tests sit in their own collection, added through Wheres
            // rather than Where. The second test carries eRelationship.Or, so a measurement passes
            // if it is either PartialAllowedProvisioned or Provisioned.
            var wherePrivate = new WhereCollection();

            wherePrivate.Add(new QueryParam(med.Collumns[CondominiumMeasurement.FieldsName.Status], CondominiumMeasurementStatusEnum.PartialAllowedProvisioned));

            wherePrivate.Add(new QueryParam(med.Collumns[CondominiumMeasurement.FieldsName.Status], CondominiumMeasurementStatusEnum.Provisioned)
            {
                Relationship = eRelationship.Or
            });

            queryMain.Wheres.Add(wherePrivate);



            // CompanyId and ContractId are only applied when they are greater than zero, so both
            // zero and negative values leave them unfiltered.
            if (filters.CompanyId > decimal.Zero) queryMain.Where.Add(new QueryParam(med.Collumns[CondominiumMeasurement.FieldsName.CompanyId], filters.CompanyId));

            if (filters.ContractId > decimal.Zero) queryMain.Where.Add(new QueryParam(med.Collumns[CondominiumMeasurement.FieldsName.ContractId], filters.ContractId));

            // If dateType's text equals the name of DateType.DateAdd, the range is checked against
            // the invoice-side DateAdd column. Any other value, including an unknown one, falls
            // back to the measurement's DueDate.
            var dateRaw = DateType.DateAdd.ToString().Equals(dateType.ToString()) ? medInvoice.Collumns[CondominiumMeasurementOrder.FieldsName.DateAdd] : med.Collumns[CondominiumMeasurement.FieldsName.DueDate];


            // Exactly one of the three date branches can match. If both dates are
            // DateTime.MinValue, no date condition is added at all.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
            {
                // The end date is moved forward by 23:59:59, so an end date at midnight covers
                // that whole day. For example, an end of 00:00:00 becomes 23:59:59 on the same
                // day, and an invoice added at 15:30 that day still falls inside the range.
                queryMain.Where.Add(new QueryParam(dateRaw, eCondition.Between, filters.StartDate, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));
            }

            // If only a start date is set, the range is open at the end and keeps everything from
            // the start value on, with no adjustment to the time.
            if (filters.StartDate > DateTime.MinValue && filters.EndDate.Equals(DateTime.MinValue))
                queryMain.Where.Add(new QueryParam(dateRaw, eCondition.MajorEquals, filters.StartDate));

            // The end bound here is extended to the end of the day like in the range case above.
            if (filters.StartDate.Equals(DateTime.MinValue) && filters.EndDate > DateTime.MinValue)
                queryMain.Where.Add(new QueryParam(dateRaw, eCondition.MinorEquals, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));

            // Rows are sorted by measurement Id in descending order, so newer measurement ids come
            // first. Rows for the same measurement have no further ordering set here.
            queryMain.OrderBy.Add(new OrderBy(new QueryParam(med.Collumns[CondominiumMeasurement.FieldsName.Id]), eOrder.Desc));

            // FillCollection runs the assembled query and maps each row onto a new
            // CondominiumMeasurementDocMarketing through the aliased column names set above.
            return invoice.FillCollection<CondominiumMeasurementDocMarketing>(queryMain);
        }
    }
}
