/*
 * Exception for a user lacking permission on a classification; the two-string constructor builds
 * its text through MessageService from the module and classification names, while a single string
 * is used as the whole message.
 */
namespace ContractOne.Domain.Contracts.ProcessExceptions
{
    public class UserDoesNotHavePermissionClassificationException : Exception
    {
        public UserDoesNotHavePermissionClassificationException(string moduleName, string classificationName)
            : base(MessageService.Message(MessageSystem.UserDoesNotHavePermissionClassification, moduleName, classificationName))
        {

        }
        public UserDoesNotHavePermissionClassificationException(string message)
           : base(message)
        {
        }

        public UserDoesNotHavePermissionClassificationException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
