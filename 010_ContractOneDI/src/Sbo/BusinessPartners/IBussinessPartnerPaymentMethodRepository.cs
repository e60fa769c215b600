/*
 * Declares a bool check taking a payment method code and a card code.
 */
namespace ContractOne.DI.Sbo.BusinessPartners
{
    public interface IBussinessPartnerPaymentMethodRepository
    {
        bool ExitRegistrationWithThisPaumentMethod(string pymCode, string cardCode);
    }
}
