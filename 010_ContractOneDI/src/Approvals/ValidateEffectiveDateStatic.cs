/*
 * Rejects an effective date for an approval pattern when another pattern of the same company and
 * place already starts on that date or later. The failure is rethrown with the company name and
 * place description.
 */
using System;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using Obberel.Framework;

namespace ContractOne.DI.Approvals
{
    public static class ValidateEffectiveDateStatic
    {
        /// <summary>
        /// Verifica se o día informado já existe cadastro de vigência
        /// </summary>
        public static void ValidateEffectiveDate(ApprovalPattern pattern, DateTime effectiveDate)
        {
            var company = DBContractOne.GetByKey<CompanySource>(pattern.CompanyId, "Empresa");
            var place = DBContractOne.GetByKey<ApprovalPlace>(pattern.PlaceId, "Local de aprovação");

            try
            {
                var patterns = DBContractOne.GetAll<ApprovalPattern>(
                    new (ApprovalPattern.FieldsName.CompanyId, pattern.CompanyId),
                    new (ApprovalPattern.FieldsName.PlaceId, pattern.PlaceId));

                // The Id check skips the pattern itself, so saving it again with its own date
                // passes.
                if (patterns.Exists(c => c.EffectiveDate.FirstHour() == effectiveDate.FirstHour() && c.Id != pattern.Id))
                    throw new ThereAlreadyValidityPeriodWithInformedDateException($"{effectiveDate:dd/MM/yyyy}");

                if (patterns.Exists(c => c.EffectiveDate.Date.FirstHour() > effectiveDate.Date.FirstHour() && c.Id != pattern.Id))
                    throw new ValidityShouldNotLessThanLastReportedValidityException();
            }
            catch (Exception ex)
            {
                // Query errors and both checks end up here and are rewrapped with the original
                // message, while errors from the two lookups above escape unwrapped.
                throw new CompanyApprovalLocationException(ex.Message, company.CompanyName, place.Description);
            }
        }
    }
}
