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
}
