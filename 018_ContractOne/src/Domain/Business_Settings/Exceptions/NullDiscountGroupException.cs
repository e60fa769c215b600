/*
 * Exception whose only message is the NullDiscountGroup system message, read once into the static
 * Default.
 */
using System;

namespace ContractOne.Domain.Business_Settings.Exceptions;

public class NullDiscountGroupException : Exception
{
    public static readonly string Default = MessageService.Message(MessageSystem.NullDiscountGroup);

    public NullDiscountGroupException() : base(Default)
    {

    }
}
