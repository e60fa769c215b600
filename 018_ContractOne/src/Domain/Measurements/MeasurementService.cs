/*
 * Coordinates the measurement lifecycle on top of the repository and the line, balance, contract
 * and user-field services. A new measurement goes through Add, which follows a fixed order:
 * correct and validate it, give it the next sequence number, insert the header and then each line,
 * and finally deduct contract-line and discount balances before recomputing the contract's totals.
 * Other methods load related data into an existing Measurement by replacing the contents of its
 * Lines or UserFieldsTemp list. Approval state changes go through a conditional update that only
 * touches rows still marked Approved.
 */
using ContractOne.Common.Sbo;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements.Exceptions;
using ContractOne.Domain.Measurements.MeasurementDiscounts;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;
using static ContractOne.Domain.UserFieldsDoc.UserFieldDWithValueParams;
using System;
using System.Collections.Generic;
using System.Linq;


using ContractOne.Domain.Measurements.DTOs;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Measurements
{
    public class MeasurementService : IMeasurementService
    {
        private readonly IMeasurementRepository _measurementRepository;
        private readonly IMeasurementValidationService _measurementValidationService;
		private readonly IContractService _contractService;
        private readonly IContractLineService _contractLineService;
        private readonly IMeasurementLineService _measurementLineService;
        private readonly IContractLineBalanceService _contractLineBalanceService;
        private readonly IContractDiscountLineBalanceService _contractDiscountLineBalanceService;
        private readonly IUserFieldDService _userFieldDService;
       
        
        public MeasurementService(IMeasurementRepository measurementRepository, 
			IMeasurementValidationService measurementValidationService, 
		    IContractService contractService,
            IContractLineService contractLineService,
            IMeasurementLineService measurementLineService,
            IContractLineBalanceService contractLineBalanceService,
            IContractDiscountLineBalanceService contractDiscountLineBalanceService,
            IUserFieldDService userFieldDService)
		{
			_measurementRepository = measurementRepository;
			_measurementValidationService = measurementValidationService;
            _contractService = contractService;
            _contractLineService = contractLineService;
            _measurementLineService = measurementLineService;
            _contractLineBalanceService = contractLineBalanceService;
            _contractDiscountLineBalanceService = contractDiscountLineBalanceService;
            _userFieldDService = userFieldDService;
        }

        public Measurement Get(int id)
        {
            return _measurementRepository.Get(id);
        }

        public List<Measurement> GetAll()
        {
            return _measurementRepository.GetAll();
        }

        public List<Measurement> GetByContractId(int contractId)
        {
            return _measurementRepository.GetByContractId(contractId);
        }

        public bool IsGuaranteedCalculation(int contractId)
        {
            return _measurementRepository.IsGuaranteedCalculation(contractId);
        }

        public bool IsMeasurementStatus(int measurementId, MeasurementStatusEnum status)
        {
            // The repository returns the status as an int, so the enum is cast to int before
            // comparing.
            var statusMeasurement = _measurementRepository.GetStatus(measurementId);
            return (int) status == statusMeasurement;
        }

        public void Add(Measurement measurement, Setting setting, Contract contract, DateTime serverDate)
        {
            // This runs before the insert, so a measurement that fails correction or validation is
            // never stored.
            CalculateAndValidateMeasurement(measurement, setting, contract);
            _measurementRepository.Add(measurement);

            // Reads measurement.Id after the repository Add, so each line is stored pointing at
            // its parent.
            foreach (var msrLines in measurement.Lines)
            {
                msrLines.MeasurementId = measurement.Id;
                _measurementLineService.Add(msrLines);
            }
            
            // Runs only after the lines are stored, because the totals recomputed in
            // UpdateMeasurmentTotal read them back through the line service.
            DeduceValue(measurement, setting, contract, serverDate);
        }

        public void Update(Measurement measurement)
        {
            _measurementRepository.Update(measurement);
        }

        public void CalculateAndValidateMeasurement(Measurement measurement, Setting setting, Contract contract)
        {
            // Lines are corrected before the checks, so validation sees the corrected values. The
            // sequence number is set before validation as well.
            CorrectBeforeAdd(measurement, setting);
            SetSequenceNumber(measurement);
            _measurementValidationService.ValidateByContract(measurement, contract);
            measurement.Validate();
        }

        public void CorrectBeforeAdd(Measurement measurement, Setting setting)
        {
            
            measurement.CorrectMeasurementLines(setting.ValueToConsiderLowOfDecimalBalance);
            measurement.CalcDiscProratedMsrInLine();


            // Any line with a MeasurementTotal of zero is rejected unless the line is calculated
            // from a sale report. The whole check is also skipped when the contract uses
            // guaranteed calculation.
            if (measurement.Lines.Any(c => 0 == c.MeasurementTotal && (!c.IsCalculationSaleReport())) && !this.IsGuaranteedCalculation(measurement.ContractId))
                throw new Exception(i18n("Existe linha sem valor de medição. Informe o valor da medição na linha ou remova a mesma."));
        }

        public void SetSequenceNumber(Measurement measurement)
        {
            var sequence = _measurementRepository.GetLongestSequence(measurement.ContractId);
            // Takes the highest sequence stored for the contract and adds one. For example, if the
            // highest is 4, the new measurement gets 5.
            measurement.SequenceNumber = ++sequence;
        }

        public void FillMeasurementByContractHeaderInfo(Measurement measurement, Contract contract)
        {
            measurement.ContractTypeEnum = contract.ContractTypeEnum;
            measurement.ContractId = contract.Id;
            measurement.CardName = contract.CardName;
            measurement.CardCode = contract.CardCode;
            measurement.CompanyId = contract.CompanyId;
            measurement.Currency = contract.Currency;
            measurement.GroupNum = contract.GroupNum;
            measurement.PaymentMethod = contract.PaymentMethod;
        }
        
        public void SetReferenceInitialAndFinal(Measurement measurement, DateTime? referenceDateInitial, DateTime? referenceDateFinal)
        {
            // A lifted comparison on a nullable: null, or a value equal to MinValue, leaves the
            // existing date untouched. Any other value is stored without its time part.
            if (referenceDateInitial > DateTime.MinValue)
                measurement.ReferenceDateInitial = referenceDateInitial.Value.Date;
            
            if (referenceDateFinal > DateTime.MinValue)
                measurement.ReferenceDateFinal = referenceDateFinal.Value.Date;
        }

        public List<MeasurementDocTotalDTO> GetMeasurementDocTotalsByContractId(int contractId)
        {
            return _measurementRepository.GetMeasurementDocTotalsByContractId(contractId);
        }
        
        /// <summary>
        /// Sums each measurement's DocTotal minus the part of its lines that must not be deducted.
        /// For example, totals of 1000 and 500 with non-deducted amounts of 200 and 0 give 1300. A
        /// contract with no measurements gives 0.
        /// </summary>
        public decimal GetSumMeasurementedBy(int contractId)
        {
            decimal sumMeasurementedBy = default;
            
            List<MeasurementDocTotalDTO> sumLines = GetMeasurementDocTotalsByContractId(contractId);

            foreach(MeasurementDocTotalDTO linha in sumLines)
            {
                decimal sumTotalToNotDeduceFromMsrLine = _measurementLineService.GetTotalToNotDeduceFromMsrLines(linha.Id);
                sumMeasurementedBy += (linha.DocTotal - sumTotalToNotDeduceFromMsrLine);
            }

            return sumMeasurementedBy;
        }

        public bool IsNecessaryReadjustToPriceGuarantee(List<MeasurementLine> measurementLines)
        {
            return measurementLines.Any(c => _measurementLineService.IsNecessaryReadjustToPriceGuarantee(c));
        }

        public void AddAdditiveFromPriceGuarantee(Measurement measurement,
            MeasurementStatusEnum msrStatus = MeasurementStatusEnum.PendingApproved)
        {
            if (!IsNecessaryReadjustToPriceGuarantee(measurement.Lines))
                return;

            if (measurement.NotDeduceValue)
                return;
        }

        public void DeduceValue(Measurement measurement, Setting setting, 
            Contract contract, DateTime serverDate)
        {
            // Order matters: contract-line balances are deducted first, then discount balances.
            // The contract totals are recomputed only after both.
            DeuctedBalanceContractLine(measurement, setting, contract, serverDate);
            DeductBalanceDiscountContract(measurement, serverDate);
            UpdateMeasurmentTotal(contract);
        }

        public void DeuctedBalanceContractLine(Measurement measurement, Setting setting, Contract contract, DateTime serverDate)
        {
            foreach (var line in measurement.Lines)
            {
                // Lines billed by calculation and lines linked to a source measurement line do not
                // consume contract-line balance.
                if (line.IsBillingByCalculation())
                    continue;

                if (line.IsMeasurementLineSourceMeasurementLineLinked())
                    continue;

                // The balance check comes before the deduction for each line, so a line without
                // enough balance throws before its own deduction happens.
                _contractLineBalanceService.CheckifExistsEnoughBalance(line, setting);
                _contractLineBalanceService.Deducted(line, contract, serverDate);
            }

            // Only provider contracts are offered for closing once their amount has been used up.
            if (contract.IsProviderContract())
                _contractService.CloseContractIfAmountFinalized(contract, setting);
        }

        public void DeductBalanceDiscountContract(Measurement measurement, DateTime serverDate)
        {
            // Only discounts tied to a contract discount (a nonzero ContractDiscountId) have a
            // balance to check and deduct.
            foreach (var discountLine in measurement.Discounts.Where(c=>c.ContractDiscountId != 0))
            {
                _contractDiscountLineBalanceService.CheckifExistsEnoughBalance(discountLine);
                _contractDiscountLineBalanceService.Deduct(discountLine, serverDate);
            }
        }
        
        public void UpdateMeasurmentTotal(Contract contract)
        {
            var contractLineBalances = _contractLineBalanceService.GetContracLineBalances(contract.Id);
            decimal initialBalanceSum = _contractLineService.GetInicialBalanceSumFromLines(contract.Id);
            decimal measurementedSum = GetSumMeasurementedBy(contract.Id);
            
            // MeasurementTotal is the measured sum plus the initial balance of the contract lines.
            contract.MeasurementTotal = measurementedSum + initialBalanceSum;
            // Balance is the sum of AmountIn minus AmountOut across the line balances. For
            // example, lines with 1000/300 and 500/0 give a balance of 1200.
            contract.Balance = contractLineBalances.Sum(c => c.AmountIn - c.AmountOut);
            _contractService.Update(contract);
        }


        public void FillUserFieldsWithValueTempInMeasurement(Measurement measurement, eYesNo existOnSap)
        {
            var uDFields = GetUserFieldsWithValueFromMeasurement(measurement.Id, existOnSap);
            // Clears the list first so that repeated calls replace the user fields instead of
            // appending duplicates.
            measurement.UserFieldsTemp.Clear();
            measurement.UserFieldsTemp.AddRange(uDFields);
        }

        public List<UserFieldD> GetUserFieldsWithValueFromMeasurement(int measurementId, eYesNo existOnSap)
        {
            var parmGetUDPlaceValue = new UserFieldDWithValueParamsBuilder();
            // Keys the lookup on the measurement's Id at header level in the Measurement approval
            // place.
            parmGetUDPlaceValue
                .SetKeyFieldName("Id")
                .SetKeyValue(measurementId)
                .SetPlace(ApprovalPlaceEnum.Measurement)
                .SetLineType(UserFieldDocumentLineTypeEnum.Header);

            // When existOnSap casts to 0, the single-argument overload is used. Otherwise the
            // overload receives whether the value is Yes.
            return  (int)existOnSap == 0? _userFieldDService.GetUserFieldsWithValue(parmGetUDPlaceValue.Build()):
                _userFieldDService.GetUserFieldsWithValue(parmGetUDPlaceValue.Build(), existOnSap == eYesNo.Yes); ;
        }
        
        public void FillLines(Measurement measurement)
        {
            var measurementLines = _measurementLineService.GetByMeasurementId(measurement.Id);
            // Clears the list first so the measurement holds exactly the stored lines.
            measurement.Lines.Clear();
            measurement.Lines.AddRange(measurementLines);
        }
		
        public bool CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(int contractId)
        {
        	return _measurementRepository.CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(contractId);
        }
        
        public bool HasMsrBillingAllowedWithAllowBillingByC1(int contractId)
        {
            return _measurementRepository.HasMsrBillingAllowedWithAllowBillingByC1(contractId);
        }

        public List<Measurement> GetMeasurementsByIds(IEnumerable<int> measurementIds)
        {
            return _measurementRepository.GetMeasurementsByIds(measurementIds);
        }

        public void UpdateApprovedMeasurement(Measurement measurement)
        {
            // The update matches only a measurement whose stored status is still Approved, so it
            // acts as a check and a write in one step.
            var totalAffectedRows = _measurementRepository.UpdateStatusByFilter(MeasurementFilter.GetByIdAndStatus(measurement.Id, MeasurementStatusEnum.Approved), measurement.StatusEnum);
            // Zero affected rows means no row matched the filter: either the id does not exist or
            // the stored status is no longer Approved.
            if (totalAffectedRows == 0) throw new MeasurementIsNotApprovedException(measurement.Id);
        }
    }
}
