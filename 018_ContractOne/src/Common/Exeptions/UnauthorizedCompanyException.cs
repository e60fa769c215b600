/*
 * Exception type that only passes its message to the base Exception.
 */
namespace ContractOne.Common.Exeptions
{
    public class UnauthorizedCompanyException : Exception
    {
        public UnauthorizedCompanyException(string message) : base(message)
        {

        }
    }
}
