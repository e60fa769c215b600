/*
 * Holds a success flag and a message describing the outcome.
 */
namespace ContractOne.Domain.Helper
{
    public class BooleanResult
    {
        public bool Result { get; set; }

        public string Message { get; set; }

        public BooleanResult()
        {

        }
    }
}
