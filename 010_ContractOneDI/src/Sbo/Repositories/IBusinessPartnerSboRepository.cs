/*
 * Declares partner reads by card code: the release installment type as an int, a name object, a
 * TableAdapterString, and an existence lookup. AddCardNameByBusinessPartner takes a caller's
 * TableQuery plus card-code and target field names, and returns nothing.
 */
using ContractOne.DI.Helpers.AdapterHelper;
using Obberel.DI;
using ContractOne.DI.Sbo.BusinessPartners;
using Obberel.DI.B1.BusinessPartners;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface IBusinessPartnerSboRepository
    {
        int GetReleaseInstallmentType(string cardCode);
        ContractOne.DI.Sbo.BusinessPartners.BusinessPartnerName GetPartnerName(string companyDb, string cardCode);
        TableAdapterString GetBusinessPartnerValidFor(string companyDb, string cardCode);

        void AddCardNameByBusinessPartner(TableQuery mainTbQry, string fieldCardCode, string fieldName);
        BusinessPartner ExistBusinessPartner(string cardCode);

    }
}
