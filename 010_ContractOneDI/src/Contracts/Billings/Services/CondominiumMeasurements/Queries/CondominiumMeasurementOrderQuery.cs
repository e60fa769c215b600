/*
 * Builds the database queries that list measurement orders with their measurement, contract and
 * business place data, and that find orders by invoice. The listing query starts at the order
 * table and joins the measurement, its contract and the company source. It renames columns that
 * share names onto the view model's field names, adds constant invoice columns, and applies
 * whichever optional filters are set before filling view model rows. Three conditions are always
 * applied: customer contracts, open orders, and measurements in one of two statuses. The invoice
 * lookup is a single-table filter on the order's invoice id.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Settings;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements.Queries
{
	public class CondominiumMeasurementOrderQuery : ICondominiumMeasurementOrderQuery
	{
		#region Methods

		/// <summary>
		/// Returns one flattened view model row per matching order. Filters left at their default
		/// value (zero, empty string or DateTime.MinValue) add no condition. dateType picks which
		/// date column the date range applies to.
		/// </summary>
		public List<CondominiumMeasurementDocMarketing> GetMeasurementOrders(BillingFilters filters, string dateType)
		{
			// The view model object supplies the target columns and does the filling. The other
			// four objects only supply table columns for the select list, joins and filters.
			CondominiumMeasurementDocMarketing viewModel = DBContractOne.CreateObject<CondominiumMeasurementDocMarketing>();
			CondominiumMeasurementOrder order = DBContractOne.CreateObject<CondominiumMeasurementOrder>();
			CondominiumMeasurement measurement = DBContractOne.CreateObject<CondominiumMeasurement>();
			Contract contract = DBContractOne.CreateObject<Contract>();
			CompanySource company = DBContractOne.CreateObject<CompanySource>();

			TableQuery query = new TableQuery(order, false, "T0");
			TableQuery queryMsr = new TableQuery(measurement, false, "T1");
			TableQuery queryContract = new TableQuery(contract, false, "T2");
			TableQuery queryCompany = new TableQuery(company, false, "T3");

			// Measurement, order and contract all have columns named Id, Status or DocTotal. Each
			// selected column is given the view model field name it should land in, such as
			// measurement Id becoming CondominiumMeasurementId. Measurement columns that are not
			// renamed here keep their own names in the result.
			measurement.Collumns[CondominiumMeasurement.FieldsName.Id].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementId;
			measurement.Collumns[CondominiumMeasurement.FieldsName.ContractId].Alias = CondominiumMeasurementDocMarketing.FieldsName.ContractId;
			measurement.Collumns[CondominiumMeasurement.FieldsName.DueDate].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementDueDate;
			measurement.Collumns[CondominiumMeasurement.FieldsName.DocTotal].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementDocTotal;
			measurement.Collumns[CondominiumMeasurement.FieldsName.Status].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementStatus;

			// The aliases are set before the columns are added to Fields below, so the select list
			// picks up the renamed forms.
			order.Collumns[CondominiumMeasurementOrder.FieldsName.Id].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderId;
			order.Collumns[CondominiumMeasurementOrder.FieldsName.CardCode].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderCardCode;
			order.Collumns[CondominiumMeasurementOrder.FieldsName.CardName].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderCardName;
			order.Collumns[CondominiumMeasurementOrder.FieldsName.DateAdd].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDateAdd;
			order.Collumns[CondominiumMeasurementOrder.FieldsName.DocEntry].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocEntry;
			order.Collumns[CondominiumMeasurementOrder.FieldsName.Status].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocStatus;
			order.Collumns[CondominiumMeasurementOrder.FieldsName.DocTotal].Alias = CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementOrderDocTotal;

			contract.Collumns[Contract.FieldsName.AlternateNumber].Alias = CondominiumMeasurementDocMarketing.FieldsName.ContractAlternateNumber;
			contract.Collumns[Contract.FieldsName.ClassificationId].Alias = CondominiumMeasurementDocMarketing.FieldsName.ContractClassificationId;
			contract.Collumns[Contract.FieldsName.ProjectId].Alias = CondominiumMeasurementDocMarketing.FieldsName.ContractProjectId;
			contract.Collumns[Contract.FieldsName.PaymentMethod].Alias = CondominiumMeasurementDocMarketing.FieldsName.ContractPaymentMethod;
			contract.Collumns[Contract.FieldsName.GroupNum].Alias = CondominiumMeasurementDocMarketing.FieldsName.ContractGroupNum;

			// The view model's own DocTotal is filled from a raw table-field expression, the query
			// alias plus the order's DocTotal column name in double quotes, for example
			// T0."<column>". This copies the order total into it, separate from the aliased order
			// and measurement totals.
			query.Fields.Add(new Obberel.DI.TableAdapterField(viewModel.Collumns[CondominiumMeasurementDocMarketing.FieldsName.DocTotal]) { FieldType = eFieldType.TableField, Value = query.Alias + ".\"" + CondominiumMeasurementOrder.FieldsName.DocTotal + "\"" });
			query.Fields.Add(measurement.Collumns[CondominiumMeasurement.FieldsName.Id]);
			query.Fields.Add(measurement.Collumns[CondominiumMeasurement.FieldsName.ContractId]);
			query.Fields.Add(measurement.Collumns[CondominiumMeasurement.FieldsName.ClassificationProvisionType]);
			query.Fields.Add(measurement.Collumns[CondominiumMeasurement.FieldsName.MeasurementId]);
			query.Fields.Add(measurement.Collumns[CondominiumMeasurement.FieldsName.CompanyId]);
			query.Fields.Add(measurement.Collumns[CondominiumMeasurement.FieldsName.ReferenceDateInitial]);
			query.Fields.Add(measurement.Collumns[CondominiumMeasurement.FieldsName.ReferenceDateFinal]);
			query.Fields.Add(measurement.Collumns[CondominiumMeasurement.FieldsName.DueDate]);
			query.Fields.Add(measurement.Collumns[CondominiumMeasurement.FieldsName.DocTotal]);
			query.Fields.Add(measurement.Collumns[CondominiumMeasurement.FieldsName.Status]);

			query.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.Id]);
			query.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.CardCode]);
			query.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.CardName]);
			query.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.DateAdd]);
			query.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.DocEntry]);
			query.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.Status]);
			query.Fields.Add(order.Collumns[CondominiumMeasurementOrder.FieldsName.DocTotal]);

			query.Fields.Add(contract.Collumns[Contract.FieldsName.AlternateNumber]);
			query.Fields.Add(contract.Collumns[Contract.FieldsName.ClassificationId]);
			query.Fields.Add(contract.Collumns[Contract.FieldsName.ProjectId]);
			query.Fields.Add(contract.Collumns[Contract.FieldsName.PaymentMethod]);
			query.Fields.Add(contract.Collumns[Contract.FieldsName.GroupNum]);

			query.Fields.Add(company.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
			query.Fields.Add(company.Collumns[CompanySource.FieldsName.BusinessPlaceName]);

			// This query reads no invoice table, so the invoice columns are emitted as constants
			// to complete every field of the view model row.
			AddInvoiceFields(query, viewModel);

			// Each join condition uses a column from a table already attached: order to
			// measurement, then measurement to contract, then measurement to company source.
			query.Joins.Add(new Obberel.DI.Join(queryMsr, new Obberel.DI.WhereCollection(new Obberel.DI.QueryParam(order.Collumns[CondominiumMeasurementOrder.FieldsName.CondominiumMeasurementId]) { Value1Column = new Obberel.DI.QueryParam(measurement.Collumns[CondominiumMeasurement.FieldsName.Id]) })));
			query.Joins.Add(new Obberel.DI.Join(queryContract, new Obberel.DI.WhereCollection(new Obberel.DI.QueryParam(measurement.Collumns[CondominiumMeasurement.FieldsName.ContractId]) { Value1Column = new Obberel.DI.QueryParam(contract.Collumns[Contract.FieldsName.Id]) })));
			query.Joins.Add(new Obberel.DI.Join(queryCompany, new Obberel.DI.WhereCollection(new Obberel.DI.QueryParam(measurement.Collumns[CondominiumMeasurement.FieldsName.CompanyId]) { Value1Column = new Obberel.DI.QueryParam(company.Collumns[CompanySource.FieldsName.Id]) })));

			// Only customer contracts are listed, whatever the filters say.
			query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));
			// A classification id equal to decimal zero means no filter. The same check applies to
			// BplId below.
			if (!default(decimal).Equals(filters.ClassificationId))
				query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], filters.ClassificationId));
			if (!string.IsNullOrEmpty(filters.PaymentMethodCode))
				query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.PaymentMethod], filters.PaymentMethodCode));
			// The project filter uses eCondition.Start instead of the plain equality used by the
			// other filters.
			if (!string.IsNullOrEmpty(filters.ProjectId))
				query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.Start, filters.ProjectId));
			if (!default(decimal).Equals(filters.BplId))
				query.Where.Add(new QueryParam(company.Collumns[CompanySource.FieldsName.BusinessPlaceId], filters.BplId));
			if (!string.IsNullOrEmpty(filters.CardCode))
				query.Where.Add(new QueryParam(order.Collumns[CondominiumMeasurementOrder.FieldsName.CardCode], filters.CardCode));
			// Orders must be Open. The measurement status must be PartialAllowedProvisioned or
			// Allowed.
			query.Where.Add(new QueryParam(order.Collumns[CondominiumMeasurementOrder.FieldsName.Status], CondominiumMeasurementDocStatusEnum.Open));
			// The two status tests go into their own WhereCollection with an OR relationship,
			// added to Wheres, so the OR joins only these two tests and not the other AND
			// conditions.
			WhereCollection whereCollection = new WhereCollection();
			whereCollection.Add(new QueryParam(measurement.Collumns[CondominiumMeasurement.FieldsName.Status], CondominiumMeasurementStatusEnum.PartialAllowedProvisioned));
			whereCollection.Add(new QueryParam(measurement.Collumns[CondominiumMeasurement.FieldsName.Status], CondominiumMeasurementStatusEnum.Allowed) { Relationship = eRelationship.OR });
			query.Wheres.Add(whereCollection);
			// Company and contract filters apply only to positive ids; zero or negative ids are
			// ignored.
			if (filters.CompanyId > 0)
				query.Where.Add(new QueryParam(measurement.Collumns[CondominiumMeasurement.FieldsName.CompanyId], filters.CompanyId));
			if (filters.ContractId > 0)
				query.Where.Add(new QueryParam(measurement.Collumns[CondominiumMeasurement.FieldsName.ContractId], filters.ContractId));
			// If dateType matches the DateAdd name, the range filters on the order's creation
			// date; any other value uses the measurement due date. dateType must not be null,
			// because ToString is called on it.
			Obberel.DI.TableAdapterField fieldDate = DateType.DateAdd.ToString().Equals(dateType.ToString()) ? order.Collumns[CondominiumMeasurementOrder.FieldsName.DateAdd] : measurement.Collumns[CondominiumMeasurement.FieldsName.DueDate];
			// An unset date is DateTime.MinValue. With both dates set, the end is pushed to
			// 23:59:59, so an end of midnight still includes that whole day in the BETWEEN.
			if (filters.StartDate > System.DateTime.MinValue && filters.EndDate > System.DateTime.MinValue)
				query.Where.Add(new QueryParam(fieldDate, eCondition.BETWEEN, filters.StartDate, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));
			// With only a start date, the range is open-ended from that instant onward.
			if (filters.StartDate > System.DateTime.MinValue && filters.EndDate == System.DateTime.MinValue)
				query.Where.Add(new QueryParam(fieldDate, eCondition.HigherThanOrEqual, filters.StartDate));
			// When only the end is set it is extended the same way, so that whole day is included.
			if (filters.StartDate == System.DateTime.MinValue && filters.EndDate > System.DateTime.MinValue)
				query.Where.Add(new QueryParam(fieldDate, eCondition.LessThanOrEqual, filters.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59)));

			// Rows are sorted by measurement Id in descending order.
			query.OrderBy.Add(new OrderBy(new QueryParam(measurement.Collumns[CondominiumMeasurement.FieldsName.Id]), eOrder.DESC));

			// Each result row becomes one view model, matched by the aliases and field names set
			// above. No matches gives an empty list.
			return viewModel.FillCollection<CondominiumMeasurementDocMarketing>(query);
		}

		/// <summary>
		/// Appends seven constant select fields for the invoice part of the view model. Each Value
		/// is written into the query as literal SQL text.
		/// </summary>
		private void AddInvoiceFields(TableQuery query, TableAdapter viewModel)
		{
			// HANA reads the current date with SELECT CURRENT_DATE FROM DUMMY; other databases use
			// SQL Server's GetDate().
			string dateAdd = SqlFormat.IsHana() ? "(SELECT CURRENT_DATE FROM DUMMY)" : "GetDate()";
			query.Fields.Add(new Obberel.DI.TableAdapterField(viewModel.Collumns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceId]) { FieldType = eFieldType.Constant, Value = default(decimal) });
			// The value "''" is the SQL literal for an empty string, so the quotes are part of the
			// text placed in the query.
			query.Fields.Add(new Obberel.DI.TableAdapterField(viewModel.Collumns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceCardCode]) { FieldType = eFieldType.Constant, Value = "''" });
			query.Fields.Add(new Obberel.DI.TableAdapterField(viewModel.Collumns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceCardName]) { FieldType = eFieldType.Constant, Value = "''" });
			query.Fields.Add(new Obberel.DI.TableAdapterField(viewModel.Collumns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDateAdd]) { FieldType = eFieldType.Constant, Value = dateAdd });
			query.Fields.Add(new Obberel.DI.TableAdapterField(viewModel.Collumns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocEntry]) { FieldType = eFieldType.Constant, Value = default(decimal) });
			query.Fields.Add(new Obberel.DI.TableAdapterField(viewModel.Collumns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocStatus]) { FieldType = eFieldType.Constant, Value = 0 });
			query.Fields.Add(new Obberel.DI.TableAdapterField(viewModel.Collumns[CondominiumMeasurementDocMarketing.FieldsName.CondominiumMeasurementInvoiceDocTotal]) { FieldType = eFieldType.Constant, Value = default(decimal) });
		}

		/// <summary>
		/// Loads all orders linked to one measurement invoice from the order table alone, with no
		/// joins. An unknown id gives an empty list.
		/// </summary>
		public List<CondominiumMeasurementOrder> GetMsrOrdersByMsrInvoiceId(int msrInvoiceId)
		{
			CondominiumMeasurementOrder condMsrOrder = DBContractOne.CreateObject<CondominiumMeasurementOrder>();

			Obberel.DI.TableQuery query = new Obberel.DI.TableQuery(condMsrOrder, false);

			// This is the only condition, so every order that carries this invoice id is returned,
			// in no stated order.
			query.Where.Add(new Obberel.DI.QueryParam(condMsrOrder.Collumns[CondominiumMeasurementOrder.FieldsName.CondominiumMeasurementInvoiceId], msrInvoiceId));

			return condMsrOrder.FillCollection<CondominiumMeasurementOrder>(query);
		}
		#endregion
	}
}
