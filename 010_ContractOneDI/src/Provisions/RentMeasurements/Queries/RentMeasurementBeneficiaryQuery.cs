/*
 * Answers read-only questions about the beneficiaries of a rent measurement by building TableQuery
 * objects over the beneficiary, product and undertaking tables. A beneficiary reaches its
 * measurement only through its product and that product's undertaking. So every measurement-scoped
 * query joins beneficiary to product to undertaking and filters on the undertaking's
 * RentMeasurementId. The private GetRentBeneficiaryQueryToValidateStatus builds that chain with a
 * status exclusion, and the three All... checks run it through GetData and treat an empty result
 * as success. GetRentBeneficiariesByRentOrderId reads the beneficiary table alone, by its order
 * id.
 */
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.DI.Provisions.RentMeasurements.Queries;

public class RentMeasurementBeneficiaryQuery : IRentMeasurementBeneficiaryQuery
{
	/// <summary>
	/// Returns an unexecuted query for the Ids of beneficiaries in measurement rentMsrId whose
	/// Status differs from rentMsrBenefStatus; callers only count its rows, so an empty result
	/// means every beneficiary of that measurement has that status.
	/// </summary>
	private TableQuery GetRentBeneficiaryQueryToValidateStatus(int rentMsrId, RentMeasurementBeneficiaryStatusEnum rentMsrBenefStatus)
	{
		RentMeasurementBeneficiary rentMsrBeneficiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();
		RentMeasurementProduct rentMsrProduct = DBContractOne.CreateObject<RentMeasurementProduct>();
		RentMeasurementUndertaking rentMsrUndertaking = DBContractOne.CreateObject<RentMeasurementUndertaking>();

		TableQuery viwBenefRentToValidate = new(rentMsrBeneficiary, false, "T0");
		TableQuery viwRentProduct = new(rentMsrProduct, false, "T1");
		TableQuery viwRentUndt = new(rentMsrUndertaking, false, "T2");

		// Only the Id is selected, since callers only look at whether any row comes back.
		viwBenefRentToValidate.Fields.Add(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Id]);

		// Beneficiary joins product on RentMeasurementProductId = Id, and the next join reaches
		// the undertaking, the only table here holding RentMeasurementId; both joins are needed
		// before the measurement filter below can apply.
		viwBenefRentToValidate.Joins.Add(new(viwRentProduct, new WhereCollection
		{
			new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId]) { Value1Column = new(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id]) }
		}));

		viwBenefRentToValidate.Joins.Add(new(viwRentUndt, new WhereCollection
		{
			new QueryParam(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.RentMeasurementUndertakingId]) { Value1Column = new(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.Id]) }
		}));

		viwBenefRentToValidate.Where.Add(new(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.RentMeasurementId], rentMsrId));
		// eCondition.Different makes this a "status is not X" test, which is what lets an empty
		// result stand for "all are X".
		viwBenefRentToValidate.Where.Add(new(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.Status], eCondition.Different, rentMsrBenefStatus));

		return viwBenefRentToValidate;
	}

	/// <summary>
	/// Uses the same join chain as the status helper but with no status filter, and returns full
	/// beneficiary entities; the root query is built with true instead of false and has no explicit
	/// Fields list.
	/// </summary>
	public List<RentMeasurementBeneficiary> GetRentBeneficiariesByRentMsrId(int rentMsrId)
	{
		RentMeasurementBeneficiary rentMsrBeneficiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();
		RentMeasurementProduct rentMsrProduct = DBContractOne.CreateObject<RentMeasurementProduct>();
		RentMeasurementUndertaking rentMsrUndertaking = DBContractOne.CreateObject<RentMeasurementUndertaking>();

		TableQuery viwBenefRentToValidate = new(rentMsrBeneficiary, true, "T0");
		TableQuery viwRentProduct = new(rentMsrProduct, false, "T1");
		TableQuery viwRentUndt = new(rentMsrUndertaking, false, "T2");

		viwBenefRentToValidate.Joins.Add(new(viwRentProduct, new WhereCollection
		{
			new QueryParam(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId]) { Value1Column = new(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.Id]) }
		}));

		viwBenefRentToValidate.Joins.Add(new(viwRentUndt, new WhereCollection
		{
			new QueryParam(rentMsrProduct.Collumns[RentMeasurementProduct.FieldsName.RentMeasurementUndertakingId]) { Value1Column = new(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.Id]) }
		}));

		viwBenefRentToValidate.Where.Add(new(rentMsrUndertaking.Collumns[RentMeasurementUndertaking.FieldsName.RentMeasurementId], rentMsrId));

		return rentMsrBeneficiary.FillCollection<RentMeasurementBeneficiary>(viwBenefRentToValidate);
	}

	public List<RentMeasurementBeneficiary> GetRentBeneficiariesByRentOrderId(int rentMsrOrderId)
	{
		RentMeasurementBeneficiary rentMsrBeneficiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();
		// A single table needs no join or table alias, because the order id is stored on the
		// beneficiary row itself.
		TableQuery viwBenefRentOrder = new(rentMsrBeneficiary, false);

		viwBenefRentOrder.Where.Add(new(rentMsrBeneficiary.Collumns[RentMeasurementBeneficiary.FieldsName.RentMeasurementOrderId], rentMsrOrderId));

		return rentMsrBeneficiary.FillCollection<RentMeasurementBeneficiary>(viwBenefRentOrder);
	}

	/// <summary>
	/// Excludes WaitingRelease, so this returns true when no beneficiary of the measurement has any
	/// other status; it also returns true when the measurement has no beneficiaries, since zero
	/// rows pass the check.
	/// </summary>
	public bool AllRentMsrBenefCanceleds(int rentMsrId)
	{
		RentMeasurementBeneficiary rentMsrBenefitiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();
		TableQuery viwBenefRentsNotCanceleds = GetRentBeneficiaryQueryToValidateStatus(rentMsrId, RentMeasurementBeneficiaryStatusEnum.WaitingRelease);
		var rslt = rentMsrBenefitiary.GetData(viwBenefRentsNotCanceleds);

		return rslt.Rows.Count <= 0;
	}

	public bool AllRentMsrBeneficiariesProvisioneds(int rentMsrId)
	{
		RentMeasurementBeneficiary rentMsrBenefitiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();
		// True when every beneficiary of rentMsrId is Provisioned: statuses Provisioned,
		// Provisioned give zero rows and true, while one added Allowed beneficiary gives one row
		// and false.
		TableQuery viwBenefRentsProvisioneds = GetRentBeneficiaryQueryToValidateStatus(rentMsrId, RentMeasurementBeneficiaryStatusEnum.Provisioned);
		var rslt = rentMsrBenefitiary.GetData(viwBenefRentsProvisioneds);

		return rslt.Rows.Count <= 0;
	}

	public bool AllRentMsrBeneficiariesAlloweds(int rentMsrId)
	{
		RentMeasurementBeneficiary rentMsrBeneficiary = DBContractOne.CreateObject<RentMeasurementBeneficiary>();
		// Same check for Allowed; the rows counted are the beneficiaries whose status is anything
		// other than Allowed.
		TableQuery viwBenefRentsNotAlloweds = GetRentBeneficiaryQueryToValidateStatus(rentMsrId, RentMeasurementBeneficiaryStatusEnum.Allowed);
		var rslt = rentMsrBeneficiary.GetData(viwBenefRentsNotAlloweds);

		return rslt.Rows.Count <= 0;
	}
}
