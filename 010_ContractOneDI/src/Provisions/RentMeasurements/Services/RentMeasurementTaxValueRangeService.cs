/*
 * Copies tax value ranges from the rent distribution side into RentMeasurementTaxValueRange
 * records and saves them one at a time. The list overload just loops over the single overload.
 * That overload builds the record through CreateBy, calls Add, marks it Normal and writes the
 * saved record's Id back onto the source object.
 */
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.RentDistributions;
using Obberel.DI;

namespace ContractOne.DI.Provisions.RentMeasurements.Services;

public class RentMeasurementTaxValueRangeService : IRentMeasurementTaxValueRangeService
{
	/// <summary>
	/// Ranges are saved in list order; an empty list adds nothing.
	/// </summary>
	public void AddRentmsrTaxValueRange(List<RentDistributionTaxValueRange> rentDistTaxValueRanges)
	{
		foreach (RentDistributionTaxValueRange distTaxValueRange in rentDistTaxValueRanges)
			AddRentmsrTaxValueRange(distTaxValueRange);
	}

	public void AddRentmsrTaxValueRange(RentDistributionTaxValueRange rentDistTaxValueRange)
	{
		RentMeasurementTaxValueRange rentMeasurementTaxValueRange = CreateBy(rentDistTaxValueRange);
		// The Id is read only after Add, so the value copied back onto rentDistTaxValueRange is
		// the one the saved record holds.
		rentMeasurementTaxValueRange.Add();
		rentMeasurementTaxValueRange.StateRecord = eState.Normal;
		rentDistTaxValueRange.RentMeasurementTaxValueRangeId = rentMeasurementTaxValueRange.Id;
	}

	private RentMeasurementTaxValueRange CreateBy(RentDistributionTaxValueRange distTaxValueRange)
	{
		RentMeasurementTaxValueRange result = DBContractOne.CreateObject<RentMeasurementTaxValueRange>();
		result.AbsId = distTaxValueRange.AbsId;
		result.WtCode = distTaxValueRange.WTCode;
		result.WtName = distTaxValueRange.WTName;
		// EfctFrom is copied only when Verify.IsValidDate accepts it; otherwise the new record
		// keeps whatever value CreateObject gave it.
		if (Verify.IsValidDate(distTaxValueRange.EfctFrom)) result.EfctFrom = distTaxValueRange.EfctFrom;
		result.ValueFrom = distTaxValueRange.ValueFrom;
		result.Deduct = distTaxValueRange.Deduct;
		result.Rate = distTaxValueRange.Rate;
		result.LineNum = distTaxValueRange.LineNum;
		result.SeqNum = distTaxValueRange.SeqNum;
		result.TaxBase = distTaxValueRange.TaxBase;
		result.Retention = distTaxValueRange.Retention;
		result.BusinessPlaceId = distTaxValueRange.BusinessPlaceId;
		result.BusinessPlaceName = distTaxValueRange.BusinessPlaceName;
		result.Cnpj = distTaxValueRange.Cnpj;
		result.CnpjSubscription = distTaxValueRange.CnpjSubscription;
		result.ClassificationId = distTaxValueRange.ClassificationId;
		result.CardCode = distTaxValueRange.CardCode;
		result.CardName = distTaxValueRange.CardName;
		return result;
	}
}
