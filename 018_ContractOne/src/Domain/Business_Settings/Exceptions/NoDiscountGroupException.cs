/*
 * Exception whose message is the NoDiscountGroup system message, read once into Default.
 */
using System;

namespace ContractOne.Domain.Business_Settings.Exceptions;
public class NoDiscountGroupException : Exception
{
    public static readonly string Default = MessageService.Message(MessageSystem.NoDiscountGroup);

    public NoDiscountGroupException() : base(Default) { }
}
