/*
 * Writes a list of installments to a file path, with the contract and contract line given
 * alongside.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces {
    public interface IInstallmentExportationService {
        void ExportInstallments(List<Installment> installments, string filePath, Contract contract, ContractLine contractLine);
    }
}
