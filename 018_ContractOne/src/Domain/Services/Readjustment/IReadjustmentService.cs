/*
 * One operation takes an additive line, a contract line and a contract, together with a decimal
 * readjustment value and an optional birthdayDate.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractAdditives;
using System;

namespace ContractOne.Domain.Services.Readjustment
{
    public interface IReadjustmentService
    {
        void SetInstallmentsAndContractLine(ContractAdditiveLine additiveLine, ContractLine contractLine, Contract contract, decimal readjustmentValue, DateTime? birthdayDate);
    }
}
