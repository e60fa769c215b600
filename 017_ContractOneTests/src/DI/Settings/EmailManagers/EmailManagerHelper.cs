/*
 * Builds EmailManager instances for tests in layers. The base overload sets only the date base
 * type and day count, and the other methods call it and then add recurrence, a custom query, or a
 * fixed description, subject, message and creator-user flag.
 */
using ContractOne.DI.Settings.EmailManagers;

namespace ContractOne.Tests.DI.Settings.EmailManagers
{
    public class EmailManagerHelper
    {
        #region Constants

        private const string DESCRIPTION = "Alerta";
        private const string CUSTOM_SUBJECT = "Assunto";
        private const string CUSTOM_MESSAGE = "Mensagem";

        #endregion Constants

        #region Methods

        /// <summary>
        /// daysToAlert defaults to 0, and every other property keeps whatever EmailManager gives it
        /// by default.
        /// </summary>
        public EmailManager CreateEmailManager(AlertDateBaseTypeEnum alertDateBaseType, int daysToAlert = 0)
        {
            return new EmailManager
            {
                AlertDateBaseTypeEnum = alertDateBaseType,
                DaysToAlert = daysToAlert
            };
        }

        /// <summary>
        /// This overload has no default, so callers must pass the day count; recurrence is the only
        /// property it adds.
        /// </summary>
        public EmailManager CreateEmailManager(AlertDateBaseTypeEnum alertDateBaseType, int daysToAlert, bool recurrent)
        {
            var emailManager = CreateEmailManager(alertDateBaseType, daysToAlert);
            emailManager.Recurrent = recurrent;

            return emailManager;
        }

        public EmailManager CreateValidEmailManagerWithCustomQuery(string customQuery)
        {
            // Uses the Custom base type with zero days, then sets the query after the shared text
            // fields are filled.
            var emailManager = CreateValidEmailManager(AlertDateBaseTypeEnum.Custom, 0);
            emailManager.CustomQuery = customQuery;

            return emailManager;
        }

        /// <summary>
        /// The same constant text is filled on every call, so two managers built here carry equal
        /// description, subject and message.
        /// </summary>
        public EmailManager CreateValidEmailManager(AlertDateBaseTypeEnum alertDateBaseType, int daysToAlert)
        {
            var emailManager = CreateEmailManager(alertDateBaseType, daysToAlert);
            emailManager.Description = DESCRIPTION;
            emailManager.CustomSubject = CUSTOM_SUBJECT;
            emailManager.CustomMessage = CUSTOM_MESSAGE;
            emailManager.SendEmailToCreatorUser = true;

            return emailManager;
        }
        #endregion Methods
    }
}
