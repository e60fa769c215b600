/*
 * Exception whose message is the DiscountNameAlreadyExists system message, read once into the
 * static Default.
 */
using System;

namespace ContractOne.Domain.Business_Settings.Exceptions;
public class DiscountNameAlreadyExistsException : Exception
{
    public static readonly string Default = MessageService.Message(MessageSystem.DiscountNameAlreadyExists);

    public DiscountNameAlreadyExistsException() : base(Default)
    { 

    }
}
