/*
 * Declares partner helpers. Three predicates classify an int release type, and
 * GetReleaseInstallmentType yields such an int for a card code. Name lookup, a void activity
 * validation and an existence lookup that returns the partner complete it.
 */
using Obberel.DI.B1.BusinessPartners;

namespace ContractOne.DI.Sbo.BusinessPartners
{
    public interface IBusinessPartnerSboService
    {
        bool IsReleaseInstallmentGrouped(int type);
        bool IsReleaseInstallmentSimple(int type);
        bool IsReleaseInstallmentNone(int type);

        int GetReleaseInstallmentType(string cardCode);
        BusinessPartnerName GetPartnerName(string companyDb, string cardCode);

        void ValidIfActived(string companyDb, string cardCode);

        BusinessPartner ExistBusinessPartner(string cardCode);
    }
}
