using ContractOne.DI.Approvals;

namespace ContractOne.DI.UserFieldsDoc
{
    /// <summary>
    /// Document type of the user fields of a contract and of its lines, as UserFieldD stores it (an
    /// ApprovalPlaceEnum): both are the contract's; a line's fields are told apart by their
    /// UserFieldDocumentLineTypeEnum.
    /// </summary>
    public enum UserFieldDocumentTypeEnum
    {
        Contract = ApprovalPlaceEnum.Contract,
        ContractLine = ApprovalPlaceEnum.Contract
    }

    /// <summary>
    /// The same document type by the name the additive's line user fields use (fixed contracts).
    /// </summary>
    public enum DocumentTypeSbo
    {
        ContractFixed = ApprovalPlaceEnum.Contract
    }
}
