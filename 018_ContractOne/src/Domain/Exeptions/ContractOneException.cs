/*
 * Application exception whose ExceptionType is stored as the name of an ExceptionType enum value.
 * Its message is either given directly or looked up from a MessageSystem key through
 * MessageService.Message. Constructors that take no type default it to Error.
 */
using System;

namespace ContractOne.Domain.Exeptions;

public class ContractOneException : Exception
{
    public ContractOneException(string message)
        : base(message)
    {
        ExceptionType = Exeptions.ExceptionType.Error.ToString();
    }

    public ContractOneException(MessageSystem messageEnum)
        : base(MessageService.Message(messageEnum))
    {
        ExceptionType = Exeptions.ExceptionType.Error.ToString();
    }

    public ContractOneException(ExceptionType type, MessageSystem messageEnum, string description)
        : base(MessageService.Message(messageEnum))
    {
        ExceptionType = type.ToString();
        Description = description;
    }

    public string Description { get; set; }

    /// <summary>
    /// The protected setter lets subclasses such as SapDIException set the type again after the
    /// base constructor has run.
    /// </summary>
    public string ExceptionType { get; protected set; }

    public ContractOneException(ExceptionType type, string message, string description)
       : base(message)
    {
        Description = description;
        ExceptionType = type.ToString();
    }
}
