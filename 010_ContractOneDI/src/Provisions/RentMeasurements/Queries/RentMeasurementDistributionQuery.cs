/*
 * Builds one flattened read of rent distribution data for a tax value range: each row is a
 * beneficiary with its product, undertaking and rent measurement, plus its order and invoice where
 * they exist. The method first renames column objects to the view model's field names, then
 * chooses the selected fields, then wires the joins, filters and ordering. Finally, FillCollection
 * maps the rows into RentMeasurementDistributionViewModel objects.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using Obberel.DI;

namespace ContractOne.DI.Provisions.RentMeasurements.Queries;

public class RentMeasurementDistributionQuery : IRentMeasurementDistributionQuery
{
	/// <summary>
	/// Returns distributions whose beneficiary rows carry taxValueRangeId, skips measurements in
	/// Canceled status, and lists the newest measurement Id first.
	/// </summary>
	public List<RentMeasurementDistributionViewModel> GetRentMeasurementDistributions(int taxValueRangeId)
	{
		#region TableQueries

		// This instance is used only at the end, as the target of FillCollection; it takes no part
		// in building the query.
		RentMeasurementDistributionViewModel rentMeasurementDistribution = DBContractOne.CreateObject<RentMeasurementDistributionViewModel>();
		RentMeasurementBeneficiary rentMsrBeneficiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();
		RentMeasurementProduct rentMsrProduct = DBContractOne.CreateObject<RentMeasurementProduct>();
		RentMeasurementUndertaking rentMsrUndertaking = DBContractOne.CreateObject<RentMeasurementUndertaking>();
		RentMeasurement rentMsr = DBContractOne.CreateObject<RentMeasurement>();

		RentMeasurementOrder rentMsrOrder = DBContractOne.CreateObject<RentMeasurementOrder>();
		RentMeasurementInvoice rentMsrInvoice = DBContractOne.CreateObject<RentMeasurementInvoice>();

		// The beneficiary is the root table, so the result has one row per beneficiary that
		// survives the joins and filters. T0 to T5 give each table its own prefix, so that Id,
		// CardCode, CardName, DateAdd, Status and DocTotal, which appear in several tables, can be
		// told apart.
		TableQuery viwRentMsrDistributions = new(rentMsrBeneficiary, false, "T0");
		TableQuery viwRentMsrProduct = new(rentMsrProduct, false, "T1");
		TableQuery viwRentMsrUndt = new(rentMsrUndertaking, false, "T2");
		TableQuery viwRentMsr = new(rentMsr, false, "T3");

		// Order and invoice are optional for a beneficiary and are joined further down as left
		// joins.
		TableQuery viwRentMsrOrder = new(rentMsrOrder, false, "T4");
		TableQuery viwRentMsrInvoice = new(rentMsrInvoice, false, "T5");

		#endregion

		#region Adding Alias

		// Aliases give the selected columns the view model's field names, so the result lines up
		// with RentMeasurementDistributionViewModel for FillCollection. They also keep apart the
		// five Id columns and the repeated CardCode, CardName, DateAdd, Status and DocTotal
		// columns, whose shared names would otherwise collide in one result. Columns selected
		// below with no alias, such as ClassificationProvisionType or the undertaking fields, come
		// back under their own names.
		rentMsr.Collumns[RentMeasurement.FieldsName.Id].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementId;
		rentMsr.Collumns[RentMeasurement.FieldsName.ContractId].Alias = RentMeasurementDistributionViewModel.FieldsName.ContractId;
		rentMsr.Collumns[RentMeasurement.FieldsName.DueDate].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementDueDate;
		rentMsr.Collumns[RentMeasurement.FieldsName.DocTotal].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementDocTotal;
		rentMsr.Collumns[RentMeasurement.FieldsName.Status].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementStatus;

		rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementProductId;
		rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Code].Alias = RentMeasurementDistributionViewModel.FieldsName.ProductCode;
		rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Name].Alias = RentMeasurementDistributionViewModel.FieldsName.ProductName;

		rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementBeneficiaryId;
		rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardCode].Alias = RentMeasurementDistributionViewModel.FieldsName.BeneficiaryCardCode;
		rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardName].Alias = RentMeasurementDistributionViewModel.FieldsName.BeneficiaryCardName;
		rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementBeneficiaryStatus;
		rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.DateAdd].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementBeneficiaryDateAdd;

		// Order columns map to RentMeasurementOrder... names, with Status going to
		// RentMeasurementOrderDocStatus. This keeps them distinct from the beneficiary's CardCode,
		// CardName, DateAdd and Status and from the invoice columns below.
		rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.Id].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementOrderId;
		rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.CardCode].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementOrderCardCode;
		rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.CardName].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementOrderCardName;
		rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DateAdd].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementOrderDateAdd;
		rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DocEntry].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementOrderDocEntry;
		rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.Status].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementOrderDocStatus;
		rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DocTotal].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementOrderDocTotal;

		rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.Id].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementInvoiceId;
		rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.CardCode].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementInvoiceCardCode;
		rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.CardName].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementInvoiceCardName;
		rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.DateAdd].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementInvoiceDateAdd;
		rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.DocEntry].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementInvoiceDocEntry;
		rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.Status].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementInvoiceDocStatus;
		rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.DocTotal].Alias = RentMeasurementDistributionViewModel.FieldsName.RentMeasurementInvoiceDocTotal;

		#endregion

		#region Adding Rent Data

		// Every selected field is added to the root query, whichever table it comes from; each
		// column object belongs to the entity instance passed to that table's TableQuery above.
		viwRentMsrDistributions.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.Id]);
		viwRentMsrDistributions.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.ContractId]);
		viwRentMsrDistributions.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.ClassificationProvisionType]);
		viwRentMsrDistributions.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.MeasurementId]);
		viwRentMsrDistributions.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.CompanyId]);
		viwRentMsrDistributions.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.ReferenceDateInitial]);
		viwRentMsrDistributions.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.ReferenceDateFinal]);
		viwRentMsrDistributions.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.DueDate]);
		viwRentMsrDistributions.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.DocTotal]);
		viwRentMsrDistributions.Fields.Add(rentMsr.Collumns[RentMeasurement.FieldsName.Status]);

		// Undertaking data arrives through the product join; the undertaking's own Id is not
		// selected, only its identifiers and distribution percentage and value.
		viwRentMsrDistributions.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingId]);
		viwRentMsrDistributions.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingCode]);
		viwRentMsrDistributions.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.UndertakingName]);
		viwRentMsrDistributions.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.DistributionPrct]);
		viwRentMsrDistributions.Fields.Add(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.DistributionValue]);

		viwRentMsrDistributions.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id]);
		viwRentMsrDistributions.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.ProductId]);
		viwRentMsrDistributions.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Code]);
		viwRentMsrDistributions.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Name]);
		viwRentMsrDistributions.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Weight]);
		viwRentMsrDistributions.Fields.Add(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.TransferValue]);

		// TaxValueRangeId is both selected and filtered on, so every row repeats the requested id.
		viwRentMsrDistributions.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id]);
		viwRentMsrDistributions.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.BeneficiaryId]);
		viwRentMsrDistributions.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.DateAdd]);
		viwRentMsrDistributions.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardCode]);
		viwRentMsrDistributions.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.CardName]);
		viwRentMsrDistributions.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.PercentageRent]);
		viwRentMsrDistributions.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentTotal]);
		viwRentMsrDistributions.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.TaxSum]);
		viwRentMsrDistributions.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status]);
		viwRentMsrDistributions.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.TaxValueRangeId]);

		#endregion

		#region Adding Order

		// For a beneficiary with no order, the left join leaves all seven order fields null in
		// that row; the invoice fields below behave the same way.
		viwRentMsrDistributions.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.Id]);
		viwRentMsrDistributions.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.CardCode]);
		viwRentMsrDistributions.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.CardName]);
		viwRentMsrDistributions.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DateAdd]);
		viwRentMsrDistributions.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DocEntry]);
		viwRentMsrDistributions.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.Status]);
		viwRentMsrDistributions.Fields.Add(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.DocTotal]);

		#endregion

		#region Adding Invoice

		viwRentMsrDistributions.Fields.Add(rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.Id]);
		viwRentMsrDistributions.Fields.Add(rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.CardCode]);
		viwRentMsrDistributions.Fields.Add(rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.CardName]);
		viwRentMsrDistributions.Fields.Add(rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.DateAdd]);
		viwRentMsrDistributions.Fields.Add(rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.DocEntry]);
		viwRentMsrDistributions.Fields.Add(rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.Status]);
		viwRentMsrDistributions.Fields.Add(rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.DocTotal]);

		#endregion

		#region Adding Joins

		// Path from beneficiary up to the measurement: beneficiary.RentMeasurementProductId =
		// product.Id, product.RentMeasurementUndertakingId = undertaking.Id,
		// undertaking.RentMeasurementId = measurement.Id. These three joins keep the Join default
		// relationship; only order and invoice are set to LeftJoin.
		viwRentMsrDistributions.Joins.Add(new(viwRentMsrProduct, new WhereCollection
		{
			new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId]) { Value1Column = new(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id]) }
		}));

		viwRentMsrDistributions.Joins.Add(new(viwRentMsrUndt, new WhereCollection
		{
			new QueryParam(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.RentMeasurementUndertakingId]) { Value1Column = new(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.Id]) }
		}));

		// This third join is required by the Canceled filter and the ordering below, which both
		// read the measurement table.
		viwRentMsrDistributions.Joins.Add(new(viwRentMsr, new WhereCollection
		{
			new QueryParam(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.RentMeasurementId]) { Value1Column = new(rentMsr.Collumns[RentMeasurement.FieldsName.Id]) }
		}));

		// Built in a local so its RelationShip can be set to LeftJoin before it is added; the left
		// join keeps beneficiaries with no matching order instead of dropping them.
		Join rentMsrOrderJoin = new(viwRentMsrOrder, new WhereCollection
		{
			new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementOrderId]) { Value1Column = new(rentMsrOrder.Collumns[RentMeasurementOrder.FieldsName.Id]) }
		});
		rentMsrOrderJoin.RelationShip = eJoinRelationShip.LeftJoin;
		viwRentMsrDistributions.Joins.Add(rentMsrOrderJoin);

		// Same pattern for the invoice, keyed by the beneficiary's RentMeasurementInvoiceId; order
		// and invoice are matched independently, so a row may have either, both or neither.
		Join rentMsrInvoiceJoin = new(viwRentMsrInvoice, new WhereCollection
		{
			new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementInvoiceId]) { Value1Column = new(rentMsrInvoice.Collumns[RentMeasurementInvoice.FieldsName.Id]) }
		});
		rentMsrInvoiceJoin.RelationShip = eJoinRelationShip.LeftJoin;
		viwRentMsrDistributions.Joins.Add(rentMsrInvoiceJoin);

		#endregion

		#region Adding Where & Order by

		// Filters on the beneficiary's own TaxValueRangeId, so only that range's beneficiaries are
		// returned, not every beneficiary of the measurements they belong to.
		viwRentMsrDistributions.Where.Add(new(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.TaxValueRangeId], taxValueRangeId));
		// Excludes whole measurements in Canceled status; the beneficiary's own status is not
		// filtered, so any beneficiary status still appears under a live measurement.
		viwRentMsrDistributions.Where.Add(new(rentMsr.Collumns[RentMeasurement.FieldsName.Status], eCondition.Different, RentMeasurementStatusEnum.Canceled));

		// Descending on measurement Id, so rows for measurements 7, 12 and 9 come back as 12, 9,
		// 7; rows sharing a measurement have no further sort key here.
		viwRentMsrDistributions.OrderBy.Add(new(new(rentMsr.Collumns[RentMeasurement.FieldsName.Id]), eOrder.DESC));

		#endregion

		// Runs the query and maps each row onto a RentMeasurementDistributionViewModel through the
		// aliased names set above.
		return rentMeasurementDistribution.FillCollection<RentMeasurementDistributionViewModel>(viwRentMsrDistributions);
	}
}
