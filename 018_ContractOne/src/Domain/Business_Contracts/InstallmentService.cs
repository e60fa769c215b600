/*
 * Reads contract line installments and spreads a price adjustment across a line's installments.
 * The adjustment path checks the list, the contract and the line. It then shares the difference
 * among the installments in proportion to their DocTotal, corrects rounding on the last one, and
 * saves each one. The lookups throw when nothing is found, using null, a DateTime.MinValue billing
 * date or an empty list as the signal. GetInstallmentsByContractId maps the entities into
 * InstallmentsResult rows.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Common.Verifications;
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Linq;
using IInstallmentService = ContractOne.Domain.Services.Contracts.IInstallmentService;

namespace ContractOne.Domain.Business_Contracts
{
    public class InstallmentService : IInstallmentService
    {
        private IInstallmentRepository _installmentRepository;
        private IContractRepository _contractRepository;

        public InstallmentService(
            IInstallmentRepository installmentRepository,
            IContractRepository contractRepository
            )
        {
            _installmentRepository = installmentRepository;
            _contractRepository = contractRepository;
        }

        /// <summary>
        /// Get and GetByKey use different repository calls and throw different exceptions for a
        /// missing id: InstallmentDoesNotFoundException here, a message-based Exception in
        /// GetByKey.
        /// </summary>
        public Installment Get(int id)
        {
            var installment = _installmentRepository.Get(id);

            if (installment == null)
                throw new InstallmentDoesNotFoundException(id);

            return installment;
        }

        public DateTime GetDateBillingFromInstallment(int id)
        {
            var installment = _installmentRepository.GetDateBilling(id);

            // A DateTime.MinValue from the repository is treated as no installment for this id.
            if (installment == DateTime.MinValue)
                throw new InstallmentDoesNotFoundException(id);

            return installment;
        }

        public List<Installment> GetInstalmentsByMeasurement(int measurementId)
        {
            return _installmentRepository.GetInstalmentsByMeasurement(measurementId);
        }

        /// <summary>
        /// The empty-list check and the contract and line validations all run before any
        /// installment is changed. Each repository Update happens only after the recalculation
        /// passes its total check.
        /// </summary>
        public void RefreshDocTotalOfInstallments(List<Installment> installments, Contract contract, ContractLine contractLine, decimal diffOfValue)
        {            
            if (installments.IsEmpty())
                throw new Exception($"Não existe parcela para reajuste com status em aberto para ao item [{contractLine.ItemCode}] - [{contractLine.ItemName}]");

            ValidationsToUpdateInstallmentsDocTotal(contract, contractLine);

            RefreshDocTotalOfInstallments(installments, diffOfValue);

            installments.ForEach(installment => _installmentRepository.Update(installment));
        }

        private static void ValidationsToUpdateInstallmentsDocTotal(Contract contract, ContractLine contractLine)
        {
            if (!contract.IsActived() && !contract.IsApproved())
                throw new Exception("Contrato não está ativo ou aprovado");

            if (contractLine.IsDisagreementTotalOrConclusion())
                throw new Exception("Linha possui distrato total ou de conclusão");

            if (contractLine.LineTotalBalance <= 0)
                throw new Exception("Linha não possui saldo");
        }

        private void RefreshDocTotalOfInstallments(List<Installment> installments, decimal diffOfValue)
        {
            decimal sum = 0;
            decimal diffOfValueApportioned = diffOfValue;
            // docTotalSum is the total before adjustment and diffOfValueToCheck the expected total
            // after it; e.g. installments of 100 and 200 with a difference of 10 give 300 and 310.
            // If the DocTotals sum to zero, the division below throws DivideByZeroException.
            decimal docTotalSum = installments.Sum(c => c.DocTotal);
            decimal diffOfValueToCheck = docTotalSum + diffOfValueApportioned;


            foreach (var installment in installments)
            {
                var proportion = installment.DocTotal / docTotalSum;
                // Each share is rounded to two decimals, using banker's rounding (the default for
                // decimal Math.Round); for 100 and 200 the shares are 3.33 and 6.67.
                var diffOfValueProportional = Math.Round(diffOfValueApportioned * proportion, 2);

                sum += diffOfValueProportional;

                installment.DocTotal = installment.DocTotal + diffOfValueProportional;
                installment.MinimumValue = installment.MinimumValue + diffOfValueProportional;
            }

            // Rounding can leave the shares a few cents off. With three installments of 100 and a
            // difference of 10, each share is 3.33 and the sum is 9.99. The difference is then
            // -0.01, so the last installment gains 0.01 more and ends at 103.34. MinimumValue
            // moves by the same amounts as DocTotal.
            if (sum != diffOfValueApportioned)
            {
                decimal difference = sum - diffOfValueApportioned;
                var installment = installments.LastOrDefault();

                installment.DocTotal = installment.DocTotal - difference;
                installment.MinimumValue = installment.MinimumValue - difference;
            }

            decimal resultDocTotalSum = installments.Sum(c => c.DocTotal);

            // Checks that the new total equals the old total plus the difference. If it fails, the
            // installments are already changed in memory but none has been saved.
            if (diffOfValueToCheck != resultDocTotalSum)
                throw new Exception("Erro ao ajustar total das parcelas");
        }

        public Installment GetByKey(int id)
        {
            var installment = _installmentRepository.GetByKey(id);

            if (installment == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.InstallmentNotFound, id.ToString()));
            }

            return installment;
        }

        public void Update(Installment installment)
        {
            _installmentRepository.Update(installment);
        }

        public List<InstallmentsResult> GetInstallmentsByContractId(int contractId)
        {
            // A zero id, a contract not in the database and a contract with no installments each
            // throw their own message; the last two include the contract id.
            if (Verify.IsNullOrZero(contractId))
            {
                throw new Exception(MessageService.Message(MessageSystem.ContractIdIsMandatory));
            }

            if (!_contractRepository.ContractExistsInDb(contractId))
            {
                throw new Exception(MessageService.Message(MessageSystem.ContractNotFounded, contractId.ToString()));
            }

            var installments = _installmentRepository.GetByContractId(contractId);

            if (Verify.IsNull(installments) || !installments.Any())
            {
                throw new Exception(MessageService.Message(MessageSystem.ThereNoInstallmentItemsInContract, contractId.ToString()));
            }

            return FillByInstallment(installments);
        }

        private static List<InstallmentsResult> FillByInstallment(List<Installment> Installments)
        {
            return Installments.Select(installment => new InstallmentsResult
            {
                Id = installment.Id,
                ContractLineId = installment.ContractLineId,
                InstallmentStatusId = installment.InstallmentStatusId,
                DueDate = installment.DueDate,
                DateBilling = installment.DateBilling,
                DocTotal = installment.DocTotal,
                DocEntry = installment.DocEntry
            }).ToList();
        }
    }
}
