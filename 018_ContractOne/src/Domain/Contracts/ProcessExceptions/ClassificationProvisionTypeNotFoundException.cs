/*
 * Exception for a classification provision type that is not found; the parameterless constructor
 * takes its text from MessageService, and the others pass the given message and inner exception
 * through.
 */
namespace ContractOne.Domain.Contracts.ProcessExceptions
{
    public class ClassificationProvisionTypeNotFoundException : Exception
    {
        public ClassificationProvisionTypeNotFoundException()
            : base(MessageService.Message(MessageSystem.ClassificationProvisionTypeNotFound))
        {
        }

        public ClassificationProvisionTypeNotFoundException(string message) : base(message)
        {
        }

        public ClassificationProvisionTypeNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
