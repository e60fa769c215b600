/*
 * Attribute that turns a MessageSystem value into its text through MessageService when
 * constructed, storing the result in Descrition.
 */
using System;

namespace ContractOne.Domain.Attributes
{
    public class DescriptionField : Attribute
    {
        public DescriptionField(MessageSystem msg)
        {
            Descrition = MessageService.Message(msg);
        }

        public string Descrition { get; set; }
    }
}
