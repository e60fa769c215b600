/*
 * Releases contract installments for billing by turning each open installment into an
 * automatically generated measurement, then saving it with the installment link and, where
 * allowed, its apportionments. AllowBilling groups the requested rows by classification, contract
 * and contract line, loading and checking each level. As it descends it fills one shared params
 * builder, so every installment below sees the current classification, contract, line and
 * effective apportionments. For each installment, CreateAndSaveDocuments builds the measurement
 * header and its single line in memory and optionally derives measurement apportionments, and
 * SaveDocuments persists everything inside one transaction. A progress callback is fed after every
 * installment.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Helpers;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Integrity;
using System;
using ContractOne.Domain.Common;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Settings;
using static ContractOne.Common.Localizations.LanguageExtension;
using IMeasurementLineService = ContractOne.Domain.Measurements.MeasurementLines.IMeasurementLineService;
using Installment = ContractOne.Domain.Contracts.ContractLines.Installments.Installment;

namespace ContractOne.Domain.CustomerBilling.ContractBilling
{
    public class ReleaseInstallmentService : IReleaseInstallmentService
    {
        private readonly IPercentageCalculator _percentageCalculator;
        private readonly ITransactionControl _transactionControl;
        private readonly IConnectedUser _connectedUser;
        private readonly IServerDate _serverDate;
        private readonly ISettingService _settingService;
        private readonly IClassificationService _classificationService;
        private readonly IContractAdditiveService _contractAdditiveService;
        private readonly IContractService _contractService;
        private readonly IContractLineService _contractLineService;
        private readonly IInstallmentService _installmentService;
        private readonly IApportionmentService _apportionmentService;
        private readonly IMeasurementService _measurementService;
        private readonly IMeasurementLineService _measurementLineService;
        private readonly IMeasurementApportionmentService _measurementApportionmentService;

        public ReleaseInstallmentService(
            IPercentageCalculator percentageCalculator,
            ITransactionControl transactionControl,
            IConnectedUser connectedUser,
            IServerDate serverDate,
            ISettingService settingService,
            IClassificationService classificationService,
            IContractAdditiveService contractAdditiveService,
            IContractService contractService,
            IContractLineService contractLineService,
            IInstallmentService installmentService,
            IApportionmentService apportionmentService,
            IMeasurementService measurementService,
            IMeasurementLineService measurementLineService,
            IMeasurementApportionmentService measurementApportionmentService)
        {
            _percentageCalculator = percentageCalculator;
            _transactionControl = transactionControl;
            _connectedUser = connectedUser;
            _serverDate = serverDate;
            _settingService = settingService;
            _classificationService = classificationService;
            _contractAdditiveService = contractAdditiveService;
            _contractService = contractService;
            _contractLineService = contractLineService;
            _installmentService = installmentService;
            _apportionmentService = apportionmentService;
            _measurementService = measurementService;
            _measurementLineService = measurementLineService;
            _measurementApportionmentService = measurementApportionmentService;
        }


        public void AllowBilling(IEnumerable<InstallmentToAllowViewModel> viewModels, 
            BillingCalculationProcess billCalcProcess, 
            Action<int> progressBarArgs)
        {
            // Counted up front so progress can be reported as processed out of total; rows skipped
            // later still count toward both numbers.
            var insalmentsTotalCount = viewModels.Count();
            var insalmentProcessedCount = 0;
            var serverDate = _serverDate.GetServerDate();
            var setting = _settingService.Get();

            // One builder serves the whole run: the outer loops overwrite classification and
            // contract, and the inner loop overwrites line and apportionments. The server date,
            // settings and calculation process set here stay the same for every installment.
            var paramsBuilder = new ReleaseInstallmentParams.ReleaseInstallmentParamsBuilder();
            paramsBuilder.SetServerDate(serverDate)
                         .SetSetting(setting)
                         .SetBillingCalculationProcess(billCalcProcess);

            // Nests the rows by classification, then contract, then contract line, so each is
            // loaded and checked once however many of its installments were selected. For example,
            // five rows on two lines of one contract give one classification load, one contract
            // load and two line loads.
            var viewModelGroups = viewModels
                .GroupBy(c => c.ClassificationId)
                    .Select(classificationGroup => new
                    {
                        classificationGroup.Key,
                        Contracts = classificationGroup
                            .GroupBy(c => c.ContractId)
                            .Select(contractGroup => new
                            {
                                contractGroup.Key,
                                ContractLines = contractGroup
                                .GroupBy(c => c.ContractLineId)
                                    .Select(contractLineGroup => new
                                    {
                                        contractLineGroup.Key,
                                        Installments = contractLineGroup.ToList()
                                    })
                            })
                    });

            foreach (var viewModelGroup in viewModelGroups)
            {
                var classification = _classificationService.Get(viewModelGroup.Key);
                paramsBuilder.SetClassification(classification);

                foreach (var contractGroup in viewModelGroup.Contracts)
                {
                    // Runs before the contract is loaded, so a contract that fails this additive
                    // check stops the run before any of its installments are touched.
                    _contractAdditiveService.ValidAdditiveMultipleAdjustmentOrPartnerChange(contractGroup.Key);

                    var contract = _contractService.Get(contractGroup.Key);
                    // The activation check is made before any measurement is built for this
                    // contract.
                    contract.CheckIfWasActived();
                    paramsBuilder.SetContract(contract);

                    foreach (var contractLineGroup in contractGroup.ContractLines)
                    {
                        var contractLine = _contractLineService.Get(contractLineGroup.Key);
                        // Only apportionments effective on the server date are used; they drive
                        // the measurement apportionments of every installment on this line.
                        List<Apportionment> apportionments = _apportionmentService
                        .GetEffectiveApportionments(contract.Id, contractLine.Id, serverDate);

                        // A line with no effective apportionments raises an exception naming its
                        // item and contract, before any installment of that line is released.
                        if (!apportionments.Any())
                            throw new ApportionmentDoesntFoundToContractException(contractLine.ItemCode, contractLine.ItemName, contract.Id);

                        paramsBuilder.SetContractLine(contractLine).SetApportionments(apportionments);
                        // Build returns the builder's single instance, so this object changes when
                        // the next group calls the setters; it is used only while this line's
                        // installments are processed.
                        ReleaseInstallmentParams releaseInstallmentParams = paramsBuilder.Build();

                        foreach (var instRelease in contractLineGroup.Installments)
                        {
                            // Reloaded by id rather than taken from the row, so the open check
                            // sees the stored state.
                            Installment installment = _installmentService.Get(instRelease.Id);

                            // Installments that are not open are skipped but still advance the
                            // progress count.
                            if (installment.IsOpen())
                                CreateAndSaveDocuments(installment, releaseInstallmentParams);

                            // Pre-increment makes the first report 1 of the total, so with four
                            // installments the calculator receives 1/4, 2/4, 3/4 and 4/4. A null
                            // callback is skipped.
                            var percentageProcess = _percentageCalculator.CalcPercentageProcess(++insalmentProcessedCount, insalmentsTotalCount);
                            progressBarArgs?.Invoke(percentageProcess);
                        }
                    }
                }
            }
        }

        public void CreateAndSaveDocuments(Installment installment, ReleaseInstallmentParams releaseInstParams)
        {
            // Repeats the open check so a direct caller can't release a closed installment again;
            // in that case it returns without saving anything.
            if (!installment.IsOpen()) return;

            // Starts empty so SaveDocuments still runs, with no apportionments, when the
            // measurement does not pass IsSalesOrderAllowedOrNone.
            List<MeasurementApportionment> measurementApportionments = new List<MeasurementApportionment>();

            Measurement measurement = CreateMeasurementAndSetValues(installment, releaseInstParams);

            // Apportionments are derived only when the measurement passes this check; the
            // installment sequence is copied onto each one.
            if (measurement.IsSalesOrderAllowedOrNone())
                measurementApportionments = CreateMeasurementApprortionments(measurement, releaseInstParams, installment.Sequence);

            SaveDocuments(measurement, measurementApportionments, installment, releaseInstParams);
        }

        public void SaveDocuments(Measurement measurement, List<MeasurementApportionment> msrApportionments,
            Installment installment, ReleaseInstallmentParams releaseInstParams)
        {
            // The measurement, the installment update and the apportionments share one
            // transaction, and Complete is reached only if every call before it returns without
            // throwing.
            using (var transaction = _transactionControl.Crie())
            {
                // Must run first, because the installment and every apportionment copy
                // measurement.Id and the line ids after this Add.
                _measurementService.Add(measurement, releaseInstParams.Setting, releaseInstParams.Contract, releaseInstParams.ServerDate);

                // Links the installment to its measurement and closes it, so the IsOpen checks
                // keep it from being released again.
                installment.MeasurementId = measurement.Id;
                installment.SetClose();

                _installmentService.Update(installment);

                foreach (var msrApportionment in msrApportionments)
                {
                    msrApportionment.MeasurementId = measurement.Id;
                    // Each apportionment holds a reference to the line it came from; that line's
                    // id is read only here, after the measurement was added.
                    msrApportionment.MeasurementLineId = msrApportionment.MeasurementLine.Id;
                    _measurementApportionmentService.Add(msrApportionment);
                }

                transaction.Complete();
            }
        }

        public Measurement CreateMeasurementAndSetValues(Installment installment, ReleaseInstallmentParams releaseInstParams)
        {
            // Header and line are built separately from the shared params: the header uses the
            // contract and date, and the line also uses the contract line and calculation process.
            Measurement measurement = CreateMeasurementAndFillHeader(releaseInstParams.Contract, releaseInstParams.ServerDate, installment);
            MeasurementLine measurementLine = CreateMeasurementLineAndFill(releaseInstParams.Contract, releaseInstParams.ContractLine,
                releaseInstParams.BillingCalculationProcess, installment);

            measurement.Lines.Add(measurementLine);
            // Recomputed after the line is added so the header total includes it.
            measurement.RefreshTotal();

            return measurement;
        }

        public Measurement CreateMeasurementAndFillHeader(Contract contract, DateTime serverDate, Installment installment)
        {
            var measurement = new Measurement();

            // Contract header data is copied in first, then the installment's reference period and
            // the fields below are set.
            _measurementService.FillMeasurementByContractHeaderInfo(measurement, contract);
            _measurementService.SetReferenceInitialAndFinal(measurement, installment.ReferenceDateInitial, installment.ReferenceDateFinal);

            // Marks the measurement as billing-sourced, pending and billing-allowed, with approval
            // sequence and user-field validation turned off.
            measurement.SetSourceBilling();
            measurement.SetPending();
            measurement.NotGenerateApprovalSequence = true;
            measurement.NotValiUserField = true;
            measurement.DueDate = installment.DueDate;
            measurement.InstallmetId = installment.Id;
            // A fixed comment, passed through i18n for the current language.
            measurement.Comments = i18n("Medição gerada automaticamente para Faturamento");
            // The creation and add dates both take the server date, not the local clock.
            measurement.CreateDate = measurement.DateAdd = serverDate;
            measurement.UserName = _connectedUser.UserName;
            measurement.SetBillingAllowed();

            // Only installments flagged to wait also put the measurement into the
            // waiting-for-sales-order state.
            if (installment.ShouldWaitingAllowSalesOrder)
                measurement.SetWaitingAllowSalesOrder();

            return measurement;
        }

        public MeasurementLine CreateMeasurementLineAndFill(Contract contract, ContractLine contractLine,
            BillingCalculationProcess billCalcProcess, Installment installment)
        {
            MeasurementLine measurementLine = new MeasurementLine();

            // The line is filled in this order: from the contract line, then the OcrCode fill,
            // then the installment's discount, then gross-up fields from the calculation process,
            // and last the installment's reference period.
            _measurementLineService.FillMsrLineByContractLine(measurementLine, contractLine);
            _measurementLineService.FillMsrLineOcrCode(measurementLine, contract, contractLine);
            _measurementLineService.AddDiscountInMeasurement(measurementLine, installment.DiscPercent);
            _measurementLineService.SetGrossUpFields(measurementLine, billCalcProcess);
            _measurementLineService.SetReferenceInitialAndFinal(measurementLine, installment.ReferenceDateInitial, installment.ReferenceDateFinal);

            measurementLine.SetMeasurementByValue();
            measurementLine.NotValiUserField = true;
            // Measured by value: the value is the installment total rounded to six decimals, so
            // 100.1234567 becomes 100.123457.
            measurementLine.MeasurementValue = System.Math.Round(installment.DocTotal, 6);
            measurementLine.InstallmentId = installment.Id;
            measurementLine.DiscPercentInstallment = installment.DiscPercent;
            // Total, guarantee and tax are refreshed after the value and discount are set, so they
            // work from those values.
            measurementLine.RefreshTotal();
            measurementLine.RefreshGuarantee();
            measurementLine.RefreshTaxTotal();
            // Attaches the contract line object itself, beyond the data copied into the line
            // above.
            measurementLine.ContractLine = contractLine;

            return measurementLine;
        }

        public List<MeasurementApportionment> CreateMeasurementApprortionments(Measurement measurement, ReleaseInstallmentParams releaseInstParams,
            int installmentSequence = 0)
        {
            List<MeasurementApportionment> measurementApportionments = new List<MeasurementApportionment>();

            // Produces one candidate per measured line and effective apportionment, so one
            // measured line with three apportionments yields three.
            foreach (var measurementLine in measurement.Lines.Where(c => c.IsMeasured()))
                foreach (var apportionment in releaseInstParams.Apportionments)
                {
                    var msrApportionment = _measurementApportionmentService.CreateMsrApportionmentToAllow(measurement, measurementLine,
                         apportionment, releaseInstParams.Contract, apportionment.BusinessPartnerName, releaseInstParams.Setting);

                    // Each candidate is stamped with the installment sequence (0 when omitted),
                    // the server date and the connected user.
                    msrApportionment.InstallmentSequence = installmentSequence;
                    msrApportionment.DateAdd = releaseInstParams.ServerDate;
                    msrApportionment.UserName = _connectedUser.UserName;

                    // A candidate is kept only when the classification is marked
                    // NotCreateSalesOrder, and it is kept already Approved. Otherwise nothing is
                    // added and the list comes back empty.
                    if (releaseInstParams.Classification.NotCreateSalesOrder)
                    {
                        msrApportionment.PreInvoiceStatusEnum = PreInvoiceStatusEnum.Approved;
                        measurementApportionments.Add(msrApportionment);
                    }
                }

            return measurementApportionments;
        }
    }
}
