/*
 * ContractOneException variant whose constructors set ExceptionType themselves, either defaulting
 * it to Error or using the given type together with a description.
 */
namespace ContractOne.Domain.Exeptions;

public class SapDIException : ContractOneException
{
    public SapDIException(string message)
        : base(message)
    {
        ExceptionType = Exeptions.ExceptionType.Error.ToString();
    }

    public SapDIException(ExceptionType type, string message, string description)
        : base(message)
    {
        Description = description;
        ExceptionType = type.ToString();
    }
}
