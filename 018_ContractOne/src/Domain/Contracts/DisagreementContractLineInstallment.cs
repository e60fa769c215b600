namespace ContractOne.Domain.Contracts
{
    /// <summary>
    /// One instalment of a dispute line. InstallmentValue is kept next to InstallmentNewValue so
    /// both the previous and the new amount stay available.
    /// </summary>
    public class DisagreementContractLineInstallment
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id do contrato cancelado
        /// </summary>
        public int DisagreementContractLineId { get; set; }

        /// <summary>
        /// Parcela
        /// </summary>
        public int InstallmentId { get; set; }

        /// <summary>
        /// Data de vencimento
        /// </summary>
        public DateTime InstallmentDueDate { get; set; }

        /// <summary>
        /// Valor
        /// </summary>
        public decimal InstallmentValue { get; set; }

        /// <summary>
        /// Valor do Cancelamento
        /// </summary>
        public decimal InstallmentNewValue { get; set; }
    }
}
