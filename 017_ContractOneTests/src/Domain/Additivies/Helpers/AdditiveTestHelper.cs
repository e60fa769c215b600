/*
 * Builders for additive-domain tests: each method returns a new Contract, ContractAdditive, line,
 * installment, apportionment, adjustment or conclusion object with fixed values and a few optional
 * parameters. The helper keeps no state, so one instance can be shared across tests without
 * leaking changes between them. The defaults line up across the builders and describe one
 * consistent contract unless a test overrides them.
 */
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Enums;
using InstallmentStatusEnum = ContractOne.Domain.Contracts.ContractLines.Installments.InstallmentStatusEnum;
using ContractAdditiveTypeEnum = ContractOne.Domain.Additivies.ContractAdditiveTypeEnum;

namespace ContractOne.Tests.Domain.Additivies.Helpers
{
    public class AdditiveTestHelper
    {
        /// <summary>
        /// CriaAditivo uses CONTRACT_ID as the additive's ContractId, which ties the additive to
        /// the contract built by CriaContratoValido.
        /// </summary>
        public const int CONTRACT_ID = 10;
        public const int CONTRACT_ADDITIVE_ID = 55;

        public Contract CriaContratoValido(ContractTypeEnum tipoContrato = ContractTypeEnum.Provider)
        {
            // Lines starts as an empty list, so tests can add lines from CriaLinhaDeContrato
            // without a null check. CompanyId 1 and GroupNum 1 match the defaults of CriaRateio
            // and CriaLinhaDeContrato.
            return new Contract
            {
                Id = CONTRACT_ID,
                ContractTypeEnum = tipoContrato,
                CompanyId = 1,
                CardCode = "F0001",
                CardName = "Fornecedor Teste",
                GroupNum = 1,
                PaymentMethod = "BOLETO",
                TypeDocumentId = -900,
                DocTotal = 1000m,
                AccountsForParticipation = false,
                DateConclusion = new DateTime(2026, 1, 31),
                DateEnd = new DateTime(2026, 2, 28),
                Lines = new List<ContractLine>()
            };
        }

        public ContractAdditiveMultipleAdjustment CriaAjusteMultiploValido()
        {
            return new ContractAdditiveMultipleAdjustment
            {
                ChkPayMethod = true,
                NewPayMethod = "TRANSFERENCIA"
            };
        }

        /// <summary>
        /// OldCompanyId is fixed at 1, the contract's CompanyId. The default new warehouse "02"
        /// differs from the "01" used by the line, installment and apportionment builders, so by
        /// default the old and new values differ.
        /// </summary>
        public ContractAdditiveMultipleAdjustment CriaAjusteMultiploDeTrocaDeFilial(int novaFilial = 2, string novoDeposito = "02")
        {
            return new ContractAdditiveMultipleAdjustment
            {
                ChkCompanyId = true,
                OldCompanyId = 1,
                NewCompanyId = novaFilial,
                ChkWhsCode = true,
                NewWhsCode = novoDeposito
            };
        }

        public ContractAdditiveDateConclusion CriaDataConclusao()
        {
            // Both new dates fall after the DateConclusion and DateEnd of the contract from
            // CriaContratoValido.
            return new ContractAdditiveDateConclusion
            {
                NewDate = new DateTime(2026, 6, 30),
                NewDateEnd = new DateTime(2026, 7, 31)
            };
        }

        public ContractLine CriaLinhaDeContrato(int id = 1)
        {
            return new ContractLine
            {
                Id = id,
                GroupNum = 1,
                WhsCode = "01"
            };
        }

        public Installment CriaParcela(InstallmentStatusEnum status = InstallmentStatusEnum.Open, string deposito = "01")
        {
            return new Installment
            {
                InstallmentStatusEnum = status,
                WhsCode = deposito
            };
        }

        public Apportionment CriaRateio(int filial = 1, string deposito = "01")
        {
            return new Apportionment
            {
                CompanyId = filial,
                WhsCode = deposito
            };
        }
        public ContractAdditive CriaAditivo(ContractStatusEnum status = ContractStatusEnum.PendingApproval)
        {
            // The status is set through the StatusEnum setter and defaults to PendingApproval, and
            // the type is always MultipleAdjustments.
            return new ContractAdditive
            {
                Id = CONTRACT_ADDITIVE_ID,
                ContractId = CONTRACT_ID,
                StatusEnum = status,
                TypeEnum = ContractAdditiveTypeEnum.MultipleAdjustments
            };
        }
    }
}
