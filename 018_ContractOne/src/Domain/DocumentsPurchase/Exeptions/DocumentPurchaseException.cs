/*
 * Exception type for purchase-document errors that passes its message unchanged to
 * ContractOneException.
 */
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.DocumentsPurchase.Exeptions
{
    public class DocumentPurchaseException : ContractOneException
    {
        public DocumentPurchaseException(string message) : base(message)
        {
        }
    }
}
