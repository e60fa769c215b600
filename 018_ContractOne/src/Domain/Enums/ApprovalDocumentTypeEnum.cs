/*
 * Byte-backed kinds of approval document. The values 0 to 8 match the first nine members of
 * ApprovalPlaceEnum.
 */
using System;

namespace ContractOne.Domain.Enums
{
    [Flags]
    public enum ApprovalDocumentTypeEnum : byte
    {
        None = 0,
        Contract = 1,
        DownPayment = 2,
        Measurement = 3,
        GuaranteePayment = 4,
        ContractAdditive = 5,
        RequestPurchase = 6,
        Quotation = 7,
        DisagreementContract = 8
    }
}
