/*
 * Builds measurement lines from their contract line and contract, adjusts their values for
 * discount and gross-up, and persists them through the injected repository. The fill and set
 * methods only change the line passed in and save nothing, so their changes reach storage only
 * when the line is later passed to Add or Update. The contract line service is used only by
 * IsNecessaryReadjustToPriceGuarantee, to read the contract line's current quantity balance.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Billings.BillingCalculations;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Services.Contracts;
using System;

namespace ContractOne.Domain.Measurements
{
    public class MeasurementLineService : IMeasurementLineService
    {
        private readonly IMeasurementLineRepository _measurementLineRepository;
        private readonly IContractLineService _contractLineService;

        public MeasurementLineService(IMeasurementLineRepository measurementLineRepository, IContractLineService contractLineService)
        {
            _measurementLineRepository = measurementLineRepository;
            _contractLineService = contractLineService;
        }


        /// <summary>
        /// Looks the line up by primary key through the repository and passes back whatever the
        /// repository returns.
        /// </summary>
        public MeasurementLine Get(int id)
        {
            return _measurementLineRepository.GetByKey(id);
        }

        /// <summary>
        /// Validate runs first, so any failure it raises stops the add before the repository is
        /// reached.
        /// </summary>
        public void Add(MeasurementLine measurementLine)
        {
            measurementLine.Validate();

            _measurementLineRepository.Add(measurementLine);
        }


        /// <summary>
        /// Unlike Add, this runs no validation and sends the line straight to the repository.
        /// </summary>
        public void Update(MeasurementLine measurementLine)
        {
            _measurementLineRepository.Update(measurementLine);
        }

        /// <summary>
        /// Copies the contract line's item, quantity, price, balance, tax, billing and calculation
        /// settings onto the measurement line, overwriting any earlier values. Some names differ
        /// between the two types: DueDate takes DueDateBase, and UnitMeasureId takes MeasureUnitId.
        /// The OcrCode fields are left to FillMsrLineOcrCode, because it also needs the contract.
        /// </summary>
        public void FillMsrLineByContractLine(MeasurementLine msrLine, ContractLine contractLine)
        {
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
        /// Each of the five OcrCode fields falls back on its own. The contract line's code is used
        /// unless it is null, empty or whitespace, in which case the contract's code is used. For
        /// example, a contract line OcrCode2 of " " with a contract OcrCode2 of "A1" gives the
        /// measurement line "A1", while OcrCode3 can still come from the line.
        /// </summary>
        public void FillMsrLineOcrCode(MeasurementLine msrLine, Contract contract, ContractLine contractLine)
        {
            msrLine.OcrCode = string.IsNullOrWhiteSpace(contractLine.OcrCode) ? contract.OcrCode : contractLine.OcrCode;
            msrLine.OcrCode2 = string.IsNullOrWhiteSpace(contractLine.OcrCode2) ? contract.OcrCode2 : contractLine.OcrCode2;
            msrLine.OcrCode3 = string.IsNullOrWhiteSpace(contractLine.OcrCode3) ? contract.OcrCode3 : contractLine.OcrCode3;
            msrLine.OcrCode4 = string.IsNullOrWhiteSpace(contractLine.OcrCode4) ? contract.OcrCode4 : contractLine.OcrCode4;
            msrLine.OcrCode5 = string.IsNullOrWhiteSpace(contractLine.OcrCode5) ? contract.OcrCode5 : contractLine.OcrCode5;
        }

        /// <summary>
        /// Records a percentage discount on the line without changing MeasurementValue itself. A
        /// zero or negative percentage returns early and leaves the discount flag and amount
        /// untouched.
        /// </summary>
        public void AddDiscountInMeasurement(MeasurementLine measurementLine, decimal discPercent)
        {
            if (discPercent <= decimal.Zero)
            {
                return;
            }

            // The percentage is divided by 100 first, so a MeasurementValue of 200 with
            // discPercent 15 gives 200 * 0.15 = 30.
            decimal? discount = measurementLine.MeasurementValue * (discPercent / 100);

            measurementLine.UseDiscountLine = true.To<int>();
            measurementLine.Discount = discount;
        }

        /// <summary>
        /// Copies the gross-up flag onto the line in every case. Only when the flag is on does it
        /// store the value before gross-up, the percentage and the amount, and then raise
        /// MeasurementValue by that amount.
        /// </summary>
        public void SetGrossUpFields(MeasurementLine msrLine, BillingCalculationProcess billCalcProcess)
        {
            bool useGrossUp = billCalcProcess.UseGrossUp;
            msrLine.UseGrossUp = useGrossUp.To<int>();

            if (!useGrossUp)
            {
                return;
            }

            // Saved before the addition below so that the original value survives. With
            // MeasurementValue 1000 and GrossUpValue 50, this leaves MsrValueBeforeGrossUp at 1000
            // and MeasurementValue at 1050. Running the method again on the same line adds 50 a
            // second time and records 1050 as the value before gross-up.
            msrLine.MsrValueBeforeGrossUp = msrLine.MeasurementValue;
            msrLine.GrossUpPercent = billCalcProcess.GrossUpPercent;
            msrLine.GrossUpValue = billCalcProcess.GrossUpValue;
            msrLine.MeasurementValue += billCalcProcess.GrossUpValue;
        }

        /// <summary>
        /// Sets each reference date only when it is later than DateTime.MinValue. A null argument
        /// compares as false under lifted comparison, so both null and MinValue leave the existing
        /// field as it was. Taking .Date drops any time of day.
        /// </summary>
        public void SetReferenceInitialAndFinal(MeasurementLine msrLine, DateTime? referenceDateInitial, DateTime? referenceDateFinal)
        {
            if (referenceDateInitial > DateTime.MinValue)
            {
                msrLine.ReferenceDateInitial = referenceDateInitial.Value.Date;
            }

            if (referenceDateFinal > DateTime.MinValue)
            {
                msrLine.ReferenceDateFinal = referenceDateFinal.Value.Date;
            }
        }

        /// <summary>
        /// Passes the measurement id straight to the repository, which computes the total.
        /// </summary>
        public decimal GetTotalToNotDeduceFromMsrLines(int measurementId)
        {
            return _measurementLineRepository.GetTotalToNotDeduceFromMsrLines(measurementId);
        }

        /// <summary>
        /// Returns true only for a price-guarantee line whose MeasurementValue is greater than the
        /// contract line's current quantity balance, and only when both values are present. For
        /// example, a value of 120 against a balance of 100 gives true, and 100 against 100 gives
        /// false. A line that is not a price guarantee returns false without the balance being
        /// queried.
        /// </summary>
        public bool IsNecessaryReadjustToPriceGuarantee(MeasurementLine measurementLine)
        {
            if (!measurementLine.IsPriceGuarantee())
            { 
                return false;
            }

            decimal? measurementValue = measurementLine.MeasurementValue;
            decimal? contractLineQBalance = _contractLineService.GetContractLineQuantityBalance(measurementLine.ContractLineId);

            return measurementValue > contractLineQBalance && measurementValue != null && contractLineQBalance != null;
        }
    }
}
