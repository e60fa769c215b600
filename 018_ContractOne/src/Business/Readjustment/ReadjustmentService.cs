/*
 * Recomputes the open installments of a contract line when a contract additive changes its value.
 * SetInstallmentsAndContractLine turns the new value into a difference against the current open
 * total and picks the installments to change. Under measured-installment billing it hands them to
 * the installment service; otherwise it validates them and spreads the new total evenly across
 * them, saving each through the repository. Lines billed by measurement on either the additive
 * line or the contract line are left untouched.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Domain.Services.Readjustment;
using IInstallmentService = ContractOne.Domain.Services.Contracts.IInstallmentService;

namespace ContractOne.Business.Readjustment
{
    public class ReadjustmentService : IReadjustmentService
    {
        private IInstallmentRepository _installmentRepository;
        private IInstallmentService _installmentService;

        public ReadjustmentService(IInstallmentRepository installmentRepository,
            IInstallmentService installmentService)
        {
            _installmentRepository = installmentRepository;
            _installmentService = installmentService;
        }

        public void SetInstallmentsAndContractLine(ContractAdditiveLine additiveLine, ContractLine contractLine
            , Contract contract, decimal readjustmentValue, DateTime? birthdayDate)
        {
            if (additiveLine.IsBillingByMeasuement() || contractLine.IsBillingByMeasurement())
            {
                return;
            }

            // Every open installment is summed here, including those the filters below later drop,
            // such as zero-valued ones or ones due before the birthday date.
            var installments = _installmentRepository.GetAllInstallmentsByContractLineId(additiveLine.ContractLineId);
            var totalOpenInstallments = installments
                .Where(c => c.IsOpen())
                .Sum(c => c.DocTotal);

            // A signed difference, not a new total: with a readjustment value of 1200 and open
            // installments summing to 1000, the chosen installments gain 200 between them.
            decimal installmentDocTotal = readjustmentValue - totalOpenInstallments;

            if (additiveLine.IsBillingByMeasuredInstallment())
            {
                var filteredInstallments = GetInstallmentsToUpdate(installments);
                _installmentService.RefreshDocTotalOfInstallments(filteredInstallments, contract, contractLine,
                    installmentDocTotal);

                return;
            }

            // Only readjustments restrict the change to installments due on or after the birthday
            // date; other additive changes use every open, positive installment.
            var filteredInstallments2 = additiveLine.IsReadjustment()
                ? GetInstallmentsToUpdate(installments, birthdayDate)
                : GetInstallmentsToUpdate(installments);

            // Throws before anything is written, so an empty selection leaves all installments
            // unchanged.
            ValidInstallmentsFromReadjustment(contractLine, filteredInstallments2
                , additiveLine.IsReadjustment(), birthdayDate);
            ChangeDocTotalByReadjustment(installmentDocTotal, filteredInstallments2);
        }

        private List<Installment> GetInstallmentsToUpdate(List<Installment> installments, DateTime? birthdayDate)
        {
            var filteredInstallments = installments
                .Where(c =>
                {
                    if (c.IsOpen() && c.DocTotal > 0)
                    {
                        // This is a lifted comparison, so a null birthdayDate makes it false for
                        // every installment; the list comes back empty and validation then throws.
                        return c.DueDate >= birthdayDate;
                    }

                    return false;
                })
                .ToList();

            return filteredInstallments;
        }

        public List<Installment> GetInstallmentsToUpdate(List<Installment> installments)
        {
            var filteredInstallments = installments
                .Where(c => c.IsOpen() && c.DocTotal > 0)
                .ToList();

            return filteredInstallments;
        }

        public void ValidInstallmentsFromReadjustment(ContractLine contractLine,
            List<Installment> installments, bool readjustment, DateTime? birthdayDate)
        {
            // Both branches reject the same empty case; only the message differs, naming the
            // birthday date for readjustments.
            if (readjustment && (installments == null || installments.Count == 0))
            {
                throw new Exception($"Não existe parcela para reajuste com data de vencimento superior à data de aniversário [{birthdayDate:dd/MM/yyyy}] " +
                                    $"referente ao item [{contractLine.ItemCode}] - [{contractLine.ItemName}]");
            }

            if (!readjustment && (installments == null || installments.Count == 0))
            {
                throw new Exception($"Não existe parcela para reajuste com status em aberto para ao item [{contractLine.ItemCode}] - [{contractLine.ItemName}]");
            }
        }

        public void ChangeDocTotalByReadjustment(decimal differenceOfReadjustment, List<Installment> installments)
        {
            // The target total for the selected installments is their current sum plus the
            // difference.
            var totalDocTotal = installments.Sum(c => c.DocTotal) + differenceOfReadjustment;

            decimal somaParcelasAjustadas = 0;

            foreach (var installment in installments)
            {
                // Uses decimal.Round's default to-even midpoint rounding. For a total of 100 over
                // 3 installments each share is 33.33.
                decimal dividedValue = decimal.Round((totalDocTotal / installments.Count), 2);

                // The last installment, found by Id, takes the remainder so the shares add up
                // exactly: 100 - 66.66 gives 33.34.
                if (installment.Id != installments.Last().Id)
                {
                    installment.DocTotal = dividedValue;
                    installment.MinimumValue = dividedValue;
                }
                else
                {
                    installment.DocTotal = totalDocTotal - somaParcelasAjustadas;
                    installment.MinimumValue = totalDocTotal - somaParcelasAjustadas;
                }

                // Keeps a running sum of the rounded shares already assigned, which the last
                // installment's remainder is computed from.
                somaParcelasAjustadas += dividedValue;

                // Each installment is saved by a separate Update call as soon as it is changed.
                _installmentRepository.Update(installment);
            }
        }
    }
}
