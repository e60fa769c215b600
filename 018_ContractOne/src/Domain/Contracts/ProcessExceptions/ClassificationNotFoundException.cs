/*
 * Exception for a classification that is not found; the parameterless constructor takes its text
 * from MessageService with ClassificationNotFound, and the others pass the given message through.
 */
namespace ContractOne.Domain.Contracts.ProcessExceptions
{
    public class ClassificationNotFoundException : Exception
    {
        public ClassificationNotFoundException()
            : base(MessageService.Message(MessageSystem.ClassificationNotFound))
        {
        }

        public ClassificationNotFoundException(string message)
            : base(message)
        {
        }

        public ClassificationNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
