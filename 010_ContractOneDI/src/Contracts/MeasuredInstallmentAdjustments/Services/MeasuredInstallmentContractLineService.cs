/*
 * Applies new quantities or unit prices to contract lines billed by measured installment. It saves
 * a Service additive holding the new values and installments, then saves a partial disagreement
 * built from the same lines, all inside one transaction. Each entry point first drops unchanged
 * lines, rejects the contract if a down payment, measurement, disagreement or conflicting additive
 * is in progress, and validates every remaining line. Stored balances are compared with the listed
 * ones before each additive line and each disagreement line is built. Installments must be open
 * before the disagreement step and closed after it. Progress is reported through the start and end
 * events around each step.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.Domain.Measurements.Exceptions;
using Obberel.DI;

namespace ContractOne.DI.Contracts.MeasuredInstallmentAdjustments.Services
{
    /// <summary>
    /// Depends on the injected services for saving additives, apportionment, installment status,
    /// contract and equipment updates. The query helpers are created directly in the constructor.
    /// </summary>
    public class MeasuredInstallmentContractLineService : IMeasuredInstallmentContractLineService

    {
        ContractQuery _contractQuery;
        ContractDownPaymentQueryService _contractDownPaymentQueryServ;
        MeasurementQuerys _measurementQuerys;
        DisagreementContractLineInstallmentService _disContractLineInstallmentServ;
        ContractAdditiveQueryService _additiveQueryServ;
        IReadjustmentService _readjustmentServ;
        IInstallmentService _installmentServ;
        IContractAdditiveService _contractAdditiveService;
        IContractService _contractService;
        IContractEquipmentService _equipmentService;

    
        public MeasuredInstallmentContractLineService(IReadjustmentService readjustmentServ, IInstallmentService installmentServ,
            IContractAdditiveService contractAdditiveService, IContractService contractService,IContractEquipmentService equipmentService)
        {
            _contractQuery = new ContractQuery();
            _contractDownPaymentQueryServ = new ContractDownPaymentQueryService();
            _measurementQuerys = new MeasurementQuerys();
            _disContractLineInstallmentServ = new DisagreementContractLineInstallmentService();
            _additiveQueryServ = new ContractAdditiveQueryService();

            _readjustmentServ = readjustmentServ;
            _installmentServ = installmentServ;
            _contractAdditiveService = contractAdditiveService;
            _contractService = contractService;
            _equipmentService = equipmentService;
        }
    
        /// <summary>
        /// The order of steps matters. The additive is saved first, installment status is checked,
        /// the disagreement is saved, and status is checked again. If any step throws,
        /// trans.Complete() is not reached.
        /// </summary>
        public void AdjustmentMeasuredInstallment(List<MeasuredInstallmentContractLine> msrInstContractLines, MeasuredInstallmentContractLineParam param)
        {
            // Lines whose new price and new quantity both equal the current ones are dropped. For
            // example, PriceUnit 10 to 10 with Quantity 5 to 6 is kept, while 10 to 10 with 5 to 5
            // is dropped. If every line is dropped, the remaining steps still run with an empty
            // list.
            var msrInstLines = GetValidLines(msrInstContractLines);

            // Contract-level checks run before the per-line checks, and both run outside the
            // transaction.
            ValidateDocLinkedContract(param.ContractId);
            ValidateLines(msrInstLines);

            using (TransManager trans = TransManager.GetTrans("default", true))
            {
                SetOnStartProcessDoc(LanguageExtension.i18n("Criando aditivo."), false);
                SaveAdditive(msrInstLines, param.ContractId, param.Comments, param.KeepApportionmentConfig);
                SetOnEndProcessDoc(LanguageExtension.i18n("Aditivo criado com sucesso!"), false);
                
                SetOnStartProcessDoc(LanguageExtension.i18n("Validando parcelas."), false);
                // Runs after the additive is saved but before the disagreement, so every
                // installment listed in NewInstallments must still be open at this point.
                ValidInstallmentsStatus(msrInstLines);
                SetOnEndProcessDoc(LanguageExtension.i18n("Validação realizada com sucesso!"), false);
                
                SetOnStartProcessDoc(LanguageExtension.i18n("Distratando itens."), false);
                SaveDistract(msrInstLines, param.ContractId, param.Comments);
                SetOnEndProcessDoc(LanguageExtension.i18n("Distrato criado com sucesso!"), false);

                SetOnStartProcessDoc(LanguageExtension.i18n("Validando parcelas fechadas."), false);
                // After the disagreement step, every installment in NewInstallments must report
                // Closed. Otherwise the call throws before the transaction is completed.
                ValidInstallmentsStatusAfterProcess(msrInstLines);
                SetOnEndProcessDoc(LanguageExtension.i18n("Validação realizada com sucesso!"), false);

                trans.Complete();
            }
        }


        /// <summary>
        /// Same flow as the other overload, except that the given contract and each equipment are
        /// updated first, inside the same transaction as the additive and disagreement.
        /// </summary>
        public void AdjustmentMeasuredInstallment(List<MeasuredInstallmentContractLine> msrInstContractLines, MeasuredInstallmentContractLineParam param,List<ContractEquipment> equipmentList,Contract contract)
        {
            var msrInstLines = GetValidLines(msrInstContractLines);

            ValidateDocLinkedContract(param.ContractId);
            ValidateLines(msrInstLines);

            using (var trans = TransManager.GetTrans("default", true))
            {
                _contractService.Update(contract);
                UpdatEquipment(equipmentList);
                SetOnStartProcessDoc(LanguageExtension.i18n("Criando aditivo."), false);
                SaveAdditive(msrInstLines, param.ContractId, param.Comments, param.KeepApportionmentConfig);
                SetOnEndProcessDoc(LanguageExtension.i18n("Aditivo criado com sucesso!"), false);

                SetOnStartProcessDoc(LanguageExtension.i18n("Validando parcelas."), false);
                ValidInstallmentsStatus(msrInstLines);
                SetOnEndProcessDoc(LanguageExtension.i18n("Validação realizada com sucesso!"), false);

                SetOnStartProcessDoc(LanguageExtension.i18n("Distratando itens."), false);
                SaveDistract(msrInstLines, param.ContractId, param.Comments);
                SetOnEndProcessDoc(LanguageExtension.i18n("Distrato criado com sucesso!"), false);

                SetOnStartProcessDoc(LanguageExtension.i18n("Validando parcelas fechadas."), false);
                ValidInstallmentsStatusAfterProcess(msrInstLines);
                SetOnEndProcessDoc(LanguageExtension.i18n("Validação realizada com sucesso!"), false);

                trans.Complete();
            }
        }

        /// <summary>
        /// Updates each equipment in list order. A null list throws on the foreach.
        /// </summary>
        private void UpdatEquipment(List<ContractEquipment> equipmentList)
        {
            foreach (var equipment in equipmentList)
            {
                _equipmentService.Update(equipment);
            }
        }

        /// <summary>
        /// Builds one additive line per input line and sets DocTotal to the sum of LineTotal ×
        /// InstallmentsTotal. It then adds the additive with no approval sequence. Example: lines
        /// of 100 × 12 and 50 × 6 give DocTotal 1500.
        /// </summary>
        private void SaveAdditive(List<MeasuredInstallmentContractLine> msrInstContractLines, int contractId, string comments, bool keepApportionmentConfig)
        {
            var additive = CreateAdditive(contractId);

            // The caller's keepApportionmentConfig is honoured only when
            // additive.IsConstumerContract() is true. Otherwise false is passed to every line.
            keepApportionmentConfig = keepApportionmentConfig && additive.IsConstumerContract();
            
            foreach (var msrInstCntLine in msrInstContractLines)
                additive.Lines.Add(CreateAdditiveLine(additive, msrInstCntLine, keepApportionmentConfig));

            additive.DocTotal = additive.Lines.Sum(c => c.LineTotal * c.InstallmentsTotal);
            additive.Comments = comments;
            additive.NotGenerateApprovalSequence = true;

            _contractAdditiveService.Add(additive);
        }

        /// <summary>
        /// Reads the contract by id and throws if it is not active. The new additive is always of
        /// type Service and copies the contract's type and data.
        /// </summary>
        private ContractAdditive CreateAdditive(int contractId)
        {
            var contract = _contractQuery.GetContractById(contractId);

            if (!contract.IsActived())
                throw new Exception(LanguageExtension.i18n("Contrato não está ativo."));

            var additive = DBContractOne.CreateObject<ContractAdditive>();

            additive.ContractTypeEnum = contract.ContractTypeEnum;
            additive.TypeEnum = ContractAdditiveTypeEnum.Service;
            additive.FillByContract(contract);

            return additive;
        }

        /// <summary>
        /// The line starts as a copy of the stored contract line. It then takes the new quantity,
        /// price, billing base date, due date, birthday date and installment total from the input.
        /// </summary>
        private ContractAdditiveLine CreateAdditiveLine(ContractAdditive additive,MeasuredInstallmentContractLine msrInstCntLine, bool keepApportionmentConfig)
        {
            var additiveLine = SetAdditiveLinesByContract(additive,msrInstCntLine);

            additiveLine.Quantity = msrInstCntLine.NewQuantity;
            additiveLine.PriceUnit = msrInstCntLine.NewPriceUnit;
            additiveLine.DateBillingBase = msrInstCntLine.NewDateBillingBase;
            additiveLine.DueDate = msrInstCntLine.NewDueDateBase;
            additiveLine.BirthdayDate = msrInstCntLine.NewBirthdayDate;
            additiveLine.InstallmentsTotal = msrInstCntLine.NewInstallmentTotal;
            
            // ReferenceDate is copied only when it is a valid date; otherwise the value filled
            // from the contract line remains.
            if(Verify.IsValidDate(msrInstCntLine.ReferenceDate))
                additiveLine.ReferenceDate = msrInstCntLine.ReferenceDate;
            
            additiveLine.Guaranteed = msrInstCntLine.Guaranteed;
            additiveLine.GuaranteedSeq = msrInstCntLine.GuaranteedSeq;
            additiveLine.ContractAdditiveFatherId = 0;

            // Installments are built before the apportionment call, so AddAdditiveApportionment
            // receives the line with its new installments already attached.
            CreateInstallments(msrInstCntLine, additiveLine);

            _readjustmentServ.AddAdditiveApportionment(additive, additiveLine, keepApportionmentConfig);

            return additiveLine;
        }

        /// <summary>
        /// Loads the contract line by the input Id and throws if its balances differ from the
        /// listed ones. This happens before the additive line is created from it.
        /// </summary>
        private ContractAdditiveLine SetAdditiveLinesByContract(ContractAdditive additive, MeasuredInstallmentContractLine msrInstCntLine)
        {
            var contractLine = DBContractOne.GetByKey <ContractLine>(msrInstCntLine.Id, "Linha do Contrato");

            ValidContractLineValues(contractLine, msrInstCntLine);

            var additiveLine = DBContractOne.CreateObject<ContractAdditiveLine>();

            additiveLine.TypeEnum = additive.TypeEnum;
            additiveLine.FillByContractLine(contractLine);
            additiveLine.IsDefaultApportionment = additive.IsConstumerContract();
            additiveLine.SourceEnum = LineSourceNum.Additive;
            additiveLine.ValidUserFieldFromAutomaticAdditive(contractLine);

            return additiveLine;
        }

        /// <summary>
        /// Replaces the line's installments with new ones sorted by due date and numbered from 1.
        /// Example: inputs due D3, D1, D2 become Sequence 1 for D1, 2 for D2 and 3 for D3, whatever
        /// Sequence they carried.
        /// </summary>
        private void CreateInstallments(MeasuredInstallmentContractLine msrInstCntLine, ContractAdditiveLine line)
        {
            int sequence = 1;
            var installments = msrInstCntLine.NewInstallments.OrderBy(c => c.DueDate);

            // Cleared first so that only the installments built below remain on the line.
            line.Installments.Clear();

            foreach (var installment in installments)
            {
                var additiveInstallment = DBContractOne.CreateObject<InstallmentContractAdditive>();

                additiveInstallment.FillByContractAdditiveLine(line);
                additiveInstallment.DueDate = installment.DueDate;
                additiveInstallment.BillingDate = installment.DateBilling;

                // Each reference date is copied only when valid; otherwise the value set by
                // FillByContractAdditiveLine stays.
                if (Verify.IsValidDate(installment.ReferenceDateInitial))
                    additiveInstallment.ReferenceDateInitial = installment.ReferenceDateInitial;

                if (Verify.IsValidDate(installment.ReferenceDateFinal))
                    additiveInstallment.ReferenceDateFinal = installment.ReferenceDateFinal;

                additiveInstallment.DocTotal = installment.DocTotal;
                additiveInstallment.MinimumValueOfInstallment = installment.MinimumValue;
                additiveInstallment.DaysForProrated = installment.DaysForProrated;
                additiveInstallment.DiscPercent = installment.DiscPercent;
                additiveInstallment.Sequence = sequence++;

                line.Installments.Add(additiveInstallment);
            }
        }

        /// <summary>
        /// Reads the contract again and builds one disagreement line per input line.
        /// DistractAllInstallments processes the disagreement before it is added.
        /// </summary>
        private void SaveDistract(List<MeasuredInstallmentContractLine> msrInstContractLines, int contractId, string comments)
        {
            var contract = _contractQuery.GetContractById(contractId);
            var disagreement = CreateDisagreement(contract);

            foreach (var msrInstCntLine in msrInstContractLines)
                disagreement.Lines.Add(CreateDisagreementLine(contract, msrInstCntLine));

            disagreement.Comments = comments;
            disagreement.NotGenerateApprovalSequence = true;
            // Totals are set after all lines are in, so they cover every line.
            disagreement.SetTotalValueForBalanceDisCont();

            _disContractLineInstallmentServ.DistractAllInstallments(disagreement);
            disagreement.Add();
        }

        /// <summary>
        /// Copies the contract id, business partner, company and alternate number. The disagreement
        /// is marked partial and given its sequence number before any line is added.
        /// </summary>
        private DisagreementContract CreateDisagreement(Contract contract)
        {
            var disagreement = DBContractOne.CreateObject<DisagreementContract>();

            disagreement.ContractId = contract.Id;
            disagreement.CardCode = contract.CardCode;
            disagreement.CardName = contract.CardName;
            disagreement.CompanyId = contract.CompanyId;
            disagreement.AlternateNumber = contract.AlternateNumber;

            disagreement.SetTypeParcial();
            disagreement.SetSequenceNumber();

            return disagreement;
        }

        /// <summary>
        /// The balance check runs again here, now against the line as read after the additive was
        /// saved. A change since listing still stops the whole operation.
        /// </summary>
        private DisagreementContractLine CreateDisagreementLine(Contract contract, MeasuredInstallmentContractLine msrInstCntLine)
        {
            var contractLine = _contractQuery.GetContractLineById(msrInstCntLine.Id);

            ValidContractLineValues(contractLine, msrInstCntLine);

            var disagreementLine = DBContractOne.CreateObject<DisagreementContractLine>();
            
            disagreementLine.FillByContractLine(contractLine, contract);
            // Each line is selected and left waiting for DistractAllInstallments to act on it.
            disagreementLine.StateRecord = eState.waiting;
            disagreementLine.Sel = true;

            return disagreementLine;
        }

        /// <summary>
        /// Both QuantityBalance and LineTotalBalance must be exactly equal. For example, a stored
        /// 10 against a listed 9.5 throws and asks the user to list the items again.
        /// </summary>
        private void ValidContractLineValues(ContractLine contractLine, MeasuredInstallmentContractLine msrInstContractLine)
        {
            if (!contractLine.QuantityBalance.Equals(msrInstContractLine.QuantityBalance) || !contractLine.LineTotalBalance.Equals(msrInstContractLine.LineTotalBalance))
                throw new Exception(LanguageExtension.i18n("Há divergência de saldo no item [{0}]-[{1}].{2}Por favor, liste novamente os itens do contrato.",
                                                            msrInstContractLine.ItemCode, msrInstContractLine.ItemName, Environment.NewLine));
        }

        /// <summary>
        /// Checks each installment in NewInstallments by its Id against the stored status. The
        /// first one that is not Open throws, naming its Sequence and item.
        /// </summary>
        private void ValidInstallmentsStatus(List<MeasuredInstallmentContractLine> msrInstContractLines)
        {
            foreach (var msrInstCntLine in msrInstContractLines)
            {
                foreach (var installment in msrInstCntLine.NewInstallments)
                    if (!_installmentServ.IsStatusEqual(installment.Id, InstallmentStatusEnum.Open))
                        throw new Exception(LanguageExtension.i18n("Parcela [{0}] do item [{1}]-[{2}] não está aberta.{3}Por favor, liste novamente os itens do contrato.",
                                            installment.Sequence, msrInstCntLine.ItemCode, msrInstCntLine.ItemName, Environment.NewLine));
            }
        }

        /// <summary>
        /// Mirror of ValidInstallmentsStatus run after the disagreement. The first installment that
        /// is not Closed throws.
        /// </summary>
        private void ValidInstallmentsStatusAfterProcess(List<MeasuredInstallmentContractLine> msrInstContractLines)
        {
            foreach (var msrInstCntLine in msrInstContractLines)
            {
                foreach (var installment in msrInstCntLine.NewInstallments)
                    if (!_installmentServ.IsStatusEqual(installment.Id, InstallmentStatusEnum.Closed))
                        throw new Exception(LanguageExtension.i18n("Não foi possível fechar a parcela [{0}] do item [{1}]-[{2}].{3}Por favor, liste os itens do contrato e tente novamente",
                                            installment.Sequence, msrInstCntLine.ItemCode, msrInstCntLine.ItemName, Environment.NewLine));
            }
        }

        /// <summary>
        /// Keeps a line when its price changed, its quantity changed, or both.
        /// </summary>
        private List<MeasuredInstallmentContractLine> GetValidLines(List<MeasuredInstallmentContractLine> msrInstContractLines)
        {
            return msrInstContractLines.Where(c => !c.NewPriceUnit.Equals(c.PriceUnit) || !c.NewQuantity.Equals(c.Quantity)).ToList();
        }

        /// <summary>
        /// For each line, checks run in a fixed order: a pending Service or Readjust additive,
        /// billing type not measured installment, no balance, then total disagreement or conclusion
        /// status. The first failure throws with the item code and name.
        /// </summary>
        private void ValidateLines(List<MeasuredInstallmentContractLine> msrInstContractLines)
        {
            foreach (var msrInstCntLine in msrInstContractLines)
            {
                if (ExistAdditiveLinesPending(msrInstCntLine.Id))
                    throw new Exception($"Item [{msrInstCntLine.ItemCode}]-[{msrInstCntLine.ItemName}] possui aditivo pendente de aprovação/correção.");

                if (!msrInstCntLine.IsBillingByMeasuredInstallment())
                    throw new Exception($"Item [{msrInstCntLine.ItemCode}]-[{msrInstCntLine.ItemName}] não possui tipo de faturamento parcelado medido.");

                if (!msrInstCntLine.HasBalance())
                    throw new Exception($"Item [{msrInstCntLine.ItemCode}]-[{msrInstCntLine.ItemName}] não possui saldo.");

                if (msrInstCntLine.IsDisagreementTotalOrConclusion())
                    throw new Exception($"Item [{msrInstCntLine.ItemCode}]-[{msrInstCntLine.ItemName}] possui status do distrato total/conclusão.");
            }
        }

        /// <summary>
        /// Checks run in order and the first hit throws: a pending or approved down payment, a
        /// measurement pending approval, correction or approved, a measurement released for
        /// billing, and a disagreement pending approval. The last step delegates to
        /// ValidAdditiveMultipleAdjustmentOrPartnerChange.
        /// </summary>
        private void ValidateDocLinkedContract(int contractId)
        {
            if (_contractDownPaymentQueryServ.ExistAnyPendingOrApproved(contractId))
                throw new Exception(LanguageExtension.i18n("Contrato está em processo de adiantamento: Existe adiantamento pendente de aprovação ou aprovado."));

            if (_measurementQuerys.CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(contractId))
                throw new ContractInBillingOrProvisioningProcessException(contractId);

            if (_measurementQuerys.HasMsrBillingAllowedWithAllowBillingByC1(contractId))
                throw new Exception(LanguageExtension.i18n("Contrato está em processo de faturamento/provisionamento: Existe medição liberada para faturamento."));

            if (DisagreementQueryService.ExistDisagreementPendingOfAprovation(contractId))
                throw new Exception(LanguageExtension.i18n("Contrato está em processo de distrato."));

            _additiveQueryServ.ValidAdditiveMultipleAdjustmentOrPartnerChange(contractId);
        }

        /// <summary>
        /// Only Service and Readjust additives count as pending for this line.
        /// </summary>
        private bool ExistAdditiveLinesPending(int contractLineId)
        {
            List<ContractAdditiveTypeEnum> typeEnums = new List< ContractAdditiveTypeEnum>()
            {
                ContractAdditiveTypeEnum.Service,
                ContractAdditiveTypeEnum.Readjust
            };

            return _additiveQueryServ.ExistAdditivePendingByTypeAndLine(contractLineId, typeEnums);
        }

        /// <summary>
        /// Progress events. The start event reports 0% and the end event 100%, each with a
        /// description. OnProcessDoc carries a percent. Each event is raised only when it has
        /// subscribers.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar, ""));
        }
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar, ""));
        }
        public event OnProcessDocumentsHandle OnEndProcessDoc;
        /// <summary>
        /// Raises OnProcessDoc with the given percent and an empty description.
        /// </summary>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, ""));
        }

    }
}
