/*
 * Converts withholding-tax categories between WTCategoryEnum and the one-letter codes "P" and "I"
 * through extension methods.
 */
using ContractOne.Common.Helpers;
using System;

namespace ContractOne.Domain.Sbo.Documents
{
    public static class WTCategory
    {
        public const string payment = "P";
        public const string invoice = "I";

        public static string ToCatString(this WTCategoryEnum pCat)
        {
            // Any value other than Invoice, including undefined enum values, becomes "P".
            return pCat == WTCategoryEnum.Invoice ? WTCategory.invoice : WTCategory.payment;
        }

        public static WTCategoryEnum ToCatEnum(this string pCat)
        {
            // A null code is rejected here; the switch compares case-sensitively, so "p" or any
            // other text throws NotSupportedException.
            ExpHelper.CheckForArgumentNull(pCat, nameof(pCat));

            switch (pCat)
            {
                case WTCategory.payment:
                    return WTCategoryEnum.Payment;
                case WTCategory.invoice:
                    return WTCategoryEnum.Invoice;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
