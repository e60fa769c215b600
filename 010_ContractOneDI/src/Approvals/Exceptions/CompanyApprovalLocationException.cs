/*
 * Exception whose message joins a given text with a company name and an approval-location
 * description.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Approvals.Exceptions
{
    public class CompanyApprovalLocationException : Exception
    {
        /// <summary>
        /// The format puts ex first, then "Empresa" and "Local de Aprovação" on their own lines,
        /// using Environment.NewLine as argument {1}.
        /// </summary>
        public CompanyApprovalLocationException(string ex, string companyName, string description) : base("{0}{1}Empresa: {2}.{1}Local de Aprovação: {3}".i18n(ex, Environment.NewLine, companyName, description))
        {

        }
    }
}
