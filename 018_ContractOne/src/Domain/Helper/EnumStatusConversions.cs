/*
 * Converts approval and purchase-request enums to their integer codes.
 */
using ContractOne.Domain.Enums;

using FluentValidation;

namespace ContractOne.Domain.Helper
{
    public static class EnumStatusConversions
    {
        public static int? ToInt(this ApprovalRangeDecisionEnum decisionenum)
        {
            // The value passes through a byte cast before widening to int. Neither nullable
            // overload ever returns null.
            return (byte)decisionenum;
        }
        public static int? ToInt(this RequestPurchaseStatusEnum StatusEnum)
        {
            return (int)StatusEnum;
        }

        public static int ToInt(this ApprovalDocumentTypeEnum documentEnum)
        {
            return (byte)documentEnum;
        }
        
    }
}
