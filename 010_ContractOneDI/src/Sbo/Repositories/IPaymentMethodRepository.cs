/*
 * Declares payment method checks: link to a partner and existence, plus a TableQuery of methods
 * per partner and company database.
 */
using Obberel.DI;
using Obberel.DI.B1.Documents;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface IPaymentMethodRepository
    {
        bool IsLinkedToPartner(string companyDb, string cardCode, string payMethCod);
        bool ExistPayMethod(string payMethCod);
        TableQuery GetPaymentMethodQueryByPartner(string companyDb, string cardCode);

    }
}
