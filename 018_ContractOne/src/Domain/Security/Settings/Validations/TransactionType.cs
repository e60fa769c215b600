/*
 * Named string codes for transaction kinds: Add is "A", Update is "U".
 */
namespace ContractOne.Domain.Security.Settings.Validations
{
    public struct TransactionType
    {
        public static readonly string Add = "A";
        public static readonly string Update = "U";
    }
}
