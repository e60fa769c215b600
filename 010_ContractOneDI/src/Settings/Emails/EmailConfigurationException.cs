/*
 * Exception carrying a plain message for mail settings that cannot be used as given.
 */
using System;

namespace ContractOne.DI.Settings.Emails
{
    public class EmailConfigurationException : Exception
    {
        public EmailConfigurationException(string message)
            : base(message)
        {
        }
    }
}
