/*
 * Coordinates measurement lines by reading and storing them through the repository, filling a line
 * from its contract line and contract, and applying discount, gross-up and reference dates to the
 * line passed in. Contract line balances come from the injected contract line service. User field
 * values come from the injected user field service. The fill and set methods only change the
 * object in memory, so a later Add or Update is needed to persist it.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements.MeasurementLines.Exceptions;
using ContractOne.Domain.UserFieldsDoc;

namespace ContractOne.Domain.Measurements.MeasurementLines;

public class MeasurementLineService : IMeasurementLineService
{
    private readonly IMeasurementLineRepository _measurementLineRepository;
    private readonly IContractLineService _contractLineService;
    
    private readonly IUserFieldDService _userFieldDService;

    public MeasurementLineService(
        IMeasurementLineRepository measurementLineRepository,
        IContractLineService contractLineService,
        IUserFieldDService userFieldDService
    ) {
        _measurementLineRepository = measurementLineRepository;
        _contractLineService = contractLineService;
        _userFieldDService = userFieldDService;
    }

    /// <summary>
    /// A null from the repository becomes MeasurementLineNotFoundException, so callers never get
    /// null back; the id is formatted into the exception message.
    /// </summary>
    public MeasurementLine Get(int id)
    {
        MeasurementLine? c = _measurementLineRepository.Get(id);
        if (c == null) throw new MeasurementLineNotFoundException(id);
        return c;
    }

    public List<MeasurementLine> GetByMeasurementId(int measurementId)
    {
        return _measurementLineRepository.GetByMeasurementId(measurementId);
    }

    /// <summary>
    /// Validation runs before the insert, so an invalid line throws and nothing is written; Update
    /// below passes the line to the repository with no validation.
    /// </summary>
    public void Add(MeasurementLine measurementLine)
    {
        measurementLine.Validate();
        _measurementLineRepository.Add(measurementLine);
    }

    public void Update(MeasurementLine measurementLine)
    {
        _measurementLineRepository.Update(measurementLine);
    }

    /// <summary>
    /// Copies contract line values onto the measurement line and overwrites anything it already
    /// held, including the quantity and total balances. Two fields take differently named sources:
    /// DueDate takes DueDateBase and UnitMeasureId takes MeasureUnitId. The cost center codes are
    /// not copied here; FillMsrLineOcrCode sets them.
    /// </summary>
    public void FillMsrLineByContractLine(
        MeasurementLine msrLine, ContractLine contractLine
    ) {
        msrLine.ContractLineId = contractLine.Id;
        msrLine.SourceId = contractLine.SourceId;
        msrLine.ItemCode = contractLine.ItemCode;
        msrLine.ItemName = contractLine.ItemName;
        msrLine.Quantity = contractLine.Quantity;
        msrLine.PriceUnit = contractLine.PriceUnit;
        msrLine.QuantityBalance = contractLine.QuantityBalance;
        msrLine.LineTotalBalance = contractLine.LineTotalBalance;
        msrLine.Guarantee = contractLine.Guarantee;
        msrLine.LineTotal = contractLine.LineTotal;
        msrLine.UnitMeasureId = contractLine.MeasureUnitId;
        msrLine.MeasurementByEnum = contractLine.MeasurementByEnum;
        msrLine.TaxRate = contractLine.TaxRate;
        msrLine.UsageId = contractLine.UsageId;
        msrLine.Notes = contractLine.Notes;
        msrLine.BillingTypeEnum = contractLine.BillingTypeEnum;
        msrLine.DueDate = contractLine.DueDateBase;
        msrLine.LineProcessType = contractLine.LineProcessType;
        msrLine.WhsCode = contractLine.WhsCode;
        msrLine.PrjCode = contractLine.PrjCode;
        msrLine.CalculationTypeEnum = contractLine.CalculationTypeEnum;
        msrLine.GuaranteedMinimumTypeEnum = contractLine.GuaranteedMinimumTypeEnum;
        msrLine.PrjCode = contractLine.PrjCode;
    }

    /// <summary>
    /// Each of the five levels falls back on its own. A null, empty or whitespace-only code on the
    /// contract line takes the contract's value for that level, so a line can hold its own OcrCode
    /// alongside the contract's OcrCode2.
    /// </summary>
    public void FillMsrLineOcrCode(
        MeasurementLine msrLine, Contract contract, ContractLine contractLine
    ) {
        msrLine.OcrCode = string.IsNullOrWhiteSpace(contractLine.OcrCode)
            ? contract.OcrCode
            : contractLine.OcrCode;
        msrLine.OcrCode2 = string.IsNullOrWhiteSpace(contractLine.OcrCode2)
            ? contract.OcrCode2
            : contractLine.OcrCode2;
        msrLine.OcrCode3 = string.IsNullOrWhiteSpace(contractLine.OcrCode3)
            ? contract.OcrCode3
            : contractLine.OcrCode3;
        msrLine.OcrCode4 = string.IsNullOrWhiteSpace(contractLine.OcrCode4)
            ? contract.OcrCode4
            : contractLine.OcrCode4;
        msrLine.OcrCode5 = string.IsNullOrWhiteSpace(contractLine.OcrCode5)
            ? contract.OcrCode5
            : contractLine.OcrCode5;
    }

    /// <summary>
    /// A zero or negative percent returns early and leaves Discount and UseDiscountLine as they
    /// were. Otherwise the percent is divided by 100 in decimal. For example, a MeasurementValue of
    /// 250 with 8 percent gives 250 * 0.08 = 20. MeasurementValue itself is not reduced.
    /// </summary>
    public void AddDiscountInMeasurement(MeasurementLine measurementLine, decimal discPercent)
    {
        if (discPercent <= 0) return;
        decimal discValue = measurementLine.MeasurementValue * (discPercent / 100);
        measurementLine.UseDiscountLine = true;
        measurementLine.Discount = discValue;
    }

    /// <summary>
    /// UseGrossUp is copied even when it is false, and only an enabled gross-up touches the other
    /// fields. When enabled, the value before gross-up is kept and the gross-up value is added; for
    /// example, 1000 plus 50 gives 1050 with MsrValueBeforeGrossUp set to 1000. Each call adds the
    /// value again and overwrites the saved base, so it must run once per line.
    /// </summary>
    public void SetGrossUpFields(
        MeasurementLine msrLine, BillingCalculationProcess billCalcProcess
    ) {
        bool useGrossUp = billCalcProcess.UseGrossUp;
        msrLine.UseGrossUp = useGrossUp;
        if (useGrossUp == false) return;

        msrLine.MsrValueBeforeGrossUp = msrLine.MeasurementValue;
        msrLine.GrossUpPercent = billCalcProcess.GrossUpPercent;
        msrLine.GrossUpValue = billCalcProcess.GrossUpValue;
        msrLine.MeasurementValue += billCalcProcess.GrossUpValue;
    }

    /// <summary>
    /// The comparison is lifted over nullable values, so a null date compares false against
    /// MinValue. A null or DateTime.MinValue therefore leaves the existing reference date
    /// unchanged. Any other value keeps only its date part, so 10:30 on a given day becomes
    /// midnight of that day.
    /// </summary>
    public void SetReferenceInitialAndFinal(
        MeasurementLine msrLine, DateTime? referenceDateInitial, DateTime? referenceDateFinal
    ) {
        if (referenceDateInitial > DateTime.MinValue) {
            msrLine.ReferenceDateInitial = referenceDateInitial.Value.Date;
        }
        if (referenceDateFinal > DateTime.MinValue) {
            msrLine.ReferenceDateFinal = referenceDateFinal.Value.Date;
        }
    }

    public decimal GetTotalToNotDeduceFromMsrLines(int measurementId)
    {
        return _measurementLineRepository.GetTotalToNotDeduceFromMsrLines(measurementId);
    }

    /// <summary>
    /// Only price-guarantee lines can need readjusting. The line's MeasurementValue is compared
    /// with the contract line quantity balance fetched by ContractLineId, and an equal value
    /// returns false.
    /// </summary>
    public bool IsNecessaryReadjustToPriceGuarantee(MeasurementLine measurementLine)
    {
        if (measurementLine.IsPriceGuarantee() == false) return false;
        return measurementLine.MeasurementValue > _contractLineService.GetContractLineQuantityBalance(
            measurementLine.ContractLineId
        );
    }

    /// <summary>
    /// Replaces UserFieldsTemp with the values GetUserFieldsWithValue reads for this line's Id;
    /// clearing before AddRange stops repeated calls from duplicating entries.
    /// </summary>
    public void FillUserFieldsTemp(
        MeasurementLine measurementLine, ContractOne.Common.Sbo.eYesNo existOnSap
    ) {
        IUserFieldDWithValueParamsBuilder builder =
            new UserFieldDWithValueParams.UserFieldDWithValueParamsBuilder();
        builder
            .SetKeyFieldName("Id")
            .SetKeyValue(measurementLine.Id)
            .SetPlace(ApprovalPlaceEnum.Measurement)
            .SetLineType(UserFieldDocumentLineTypeEnum.Line);

        var userFields = GetUserFieldsWithValue(measurementLine.Id, existOnSap);
        measurementLine.UserFieldsTemp.Clear();
        measurementLine.UserFieldsTemp.AddRange(userFields);
    }

    /// <summary>
    /// The builder keys the lookup on the Id column of user fields at the measurement line level,
    /// and existOnSap is passed to the user field service unchanged.
    /// </summary>
    public List<UserFieldD> GetUserFieldsWithValue(
        int measurementLineId, ContractOne.Common.Sbo.eYesNo existOnSap
    ) {
        IUserFieldDWithValueParamsBuilder builder =
            new UserFieldDWithValueParams.UserFieldDWithValueParamsBuilder();
        builder
            .SetKeyFieldName("Id")
            .SetKeyValue(measurementLineId)
            .SetPlace(ApprovalPlaceEnum.Measurement)
            .SetLineType(UserFieldDocumentLineTypeEnum.Line);

        return _userFieldDService.GetUserFieldsWithValue(builder, existOnSap);
    }
}
