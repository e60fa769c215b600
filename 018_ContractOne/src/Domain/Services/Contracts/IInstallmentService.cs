/*
 * An installment contract: lookups by id, by measurement and by contract, the billing date of one
 * installment, updates, and a refresh of document totals across installments.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Measurements;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IInstallmentService
    {
        Installment Get(int id);

        DateTime GetDateBillingFromInstallment(int id);

        List<Installment> GetInstalmentsByMeasurement(int measurementId);

        /// <summary>
        /// Takes the installments together with their contract, their contract line and a value
        /// difference, so the caller passes the difference in.
        /// </summary>
        void RefreshDocTotalOfInstallments(List<Installment> installments, Domain.Contracts.Contract contract, ContractLine contractLine, decimal diffOfValue);

        Installment GetByKey(int id);

        void Update(Installment installment);

        List<InstallmentsResult> GetInstallmentsByContractId(int contractId);
    }
}
