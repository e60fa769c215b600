using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.DI.Contracts.Billings.Domain;
using System;
using System.Collections.Generic;
using Installment = ContractOne.Domain.Contracts.ContractLines.Installments.Installment;

namespace ContractOne.Domain.CustomerBilling.ContractBilling
{
    /// <summary>
    /// Service that releases contract installments into billing measurements. The Create methods
    /// work in memory; SaveDocuments writes to the database.
    /// </summary>
    public interface IReleaseInstallmentService
    {
        /// <summary>
        /// Autoriza e fatura parcelas a partir da liberação dos aditivos.
        /// Parcelas faturadas geram pedido de venda ou não de acordo com a classificação do item.
        /// </summary>
        void AllowBilling(IEnumerable<InstallmentToAllowViewModel> viewModels, BillingCalculationProcess billCalcProcess, 
            Action<int> progressBarArgs);

        /// <summary>
        /// Cria (em memória) e salva um medição com as linhas, apropriações e parcela associados a primeira.
        /// </summary>
        void CreateAndSaveDocuments(Installment installment, ReleaseInstallmentParams releaseInstParams);

        /// <summary>
        /// Salva (no banco de dados) um medição com as linhas, apropriações e parcela associados a primeira.
        /// </summary>
        void SaveDocuments(Measurement measurement, List<MeasurementApportionment> msrApportionments,
            Installment installment, ReleaseInstallmentParams releaseInstParams);

        /// <summary>
        /// Cria uma medição com sua respectiva linha (em memória).
        /// </summary>
        Measurement CreateMeasurementAndSetValues(Installment installment, ReleaseInstallmentParams releaseInstParams);

        /// <summary>
        /// Cria o cabeçalho de uma medição (em memória).
        /// </summary>
        Measurement CreateMeasurementAndFillHeader(Contract contract, DateTime serverDate, Installment installment);

        /// <summary>
        /// Cria a linha de uma medição (em memória) de acordo com a parcela.
        /// </summary>
        MeasurementLine CreateMeasurementLineAndFill(Contract contract, ContractLine contractLine, 
            BillingCalculationProcess billCalcProcess, Installment installment);

        /// <summary>
        /// Cria uma lista de apropriações de medições (em memória).
        /// </summary>
        List<MeasurementApportionment> CreateMeasurementApprortionments(Measurement measurement, ReleaseInstallmentParams releaseInstParams,
            int installmentSequence = 0);
    }
}
