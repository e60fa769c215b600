using System;
using Obberel.DI;
using Obberel.DI.B1.Helpers;

namespace ContractOne.UI
{
    /// <summary>
    /// What the add-on's start reads and reports: the logged user's font size in the client and
    /// the log line of a failed start step.
    /// </summary>
    public class ContractOneStartup
    {
        /// <summary>The user's font size (OUSR.FontSize); 0 when the user is not found or has none set.</summary>
        public int GetFontSize(string userName)
        {
            var user = B1Helper.GetUser(userName, Connection.Instance.ConnectionParameter.CompanyDb);
            return user?.FontSize ?? 0;
        }

        /// <summary>A log line with the exception's message, keeping the exception.</summary>
        public Log CreateLog(Exception ex)
        {
            return new Log(ex.Message, ex);
        }
    }
}
