namespace ContractOne.DI.Approvals
{
    /// <summary>
    /// States a document goes through during approval.
    /// </summary>
    public enum ApprovalFlowStatusEnum
    {
        None,
        Pending,
        PengingSeq,
        CorrectionRequest,
        Approve,
        Disaprove,
        Cancel
    }

    /// <summary>
    /// Numbers are fixed and may be stored, so keep the values when adding entries.
    /// </summary>
    public enum ApprovalPlaceEnum
    {
        None = 0,
        /// <summary>
        /// 'CTR' Contratos
        /// </summary>
        Contract = 1,
        /// <summary>
        /// 'ADI' Adiantamento
        /// </summary>
        DownPayment = 2,
        /// <summary>
        /// 'MED' Medição
        /// </summary>
        Measurement = 3,
        /// <summary>
        /// Garantias
        /// </summary>
        GuaranteePayment = 4,
        /// <summary>
        /// 'AIT' Aditivo
        /// </summary>
        ContractAdditive = 5,
        /// <summary>
        /// 'SC' Solicitação de Compras
        /// </summary>
        RequestPurchase = 6,
        /// <summary>
        /// 'COT' Cotação
        /// </summary>
        Quotation = 7,
        /// <summary>
        /// Não Conformidade Contratual
        /// </summary>
        DisagreementContract = 8,
        /// <summary>
        /// Documentos de Medição
        /// </summary>
        MeasurementDocuments = 9,
        /// <summary>
        /// Modificação de Contrato
        /// </summary>
        ContractModification = 10
    }

    /// <summary>
    /// Zero means by sequence; the others approve or disapprove outright.
    /// </summary>
    public enum ApprovalRangeTypeEnum
    {
        BySeq = 0,
        Approve = 1,
        Disaprove = 2,
    }
}
