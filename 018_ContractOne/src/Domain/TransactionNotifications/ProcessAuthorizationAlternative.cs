/*
 * Decides whether an authorization code text is a usable nonzero integer.
 */
using ContractOne.Common.Extentions;

namespace ContractOne.Domain.TransactionNotifications
{
    public class ProcessAuthorizationAlternative
    {
        public string CodeAuthorization { get; set; }

        public bool IsValidCodeAuthorization()
        {
            // Null or empty text fails first, and To<int> is reached only for text that
            // int.TryParse accepts.
            return
                !string.IsNullOrEmpty(CodeAuthorization) &&
                int.TryParse(CodeAuthorization, out var _) &&
                CodeAuthorization.To<int>() != 0;
        }
    }
}
