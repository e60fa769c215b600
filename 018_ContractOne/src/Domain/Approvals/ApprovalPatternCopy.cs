/*
 * Carries the source company and the new effective date for a copy of approval patterns, and
 * checks both, throwing on the first problem found.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;

namespace ContractOne.Domain.Approvals
{
    public class ApprovalPatternCopy
    {
        [LinqToDB.Mapping.Column]
        public int CompanySourceId { get; set; }
        [LinqToDB.Mapping.Column]
        public string? CompanySourceName { get; set; }
        [LinqToDB.Mapping.Column]
        public DateTime NewEffectiveDate { get; set; }

        public void Validate()
        {
            decimal zero = decimal.Zero;
            // Only a company id of 0 is rejected; negative ids pass this check.
            if (zero.Equals((decimal)CompanySourceId))
                throw new Exception("Empresa não informada".i18n());
            // The message shows CompanySourceName, which may be null despite the ! operator.
            if (!Verify.IsValidDate(NewEffectiveDate))
                throw new Exception("Data de vigência inválida para a empresa [{0}]".i18n(CompanySourceName!));
        }
    }
}
