/*
 * Service counterpart with the same signature as IBussinessPartnerPaymentMethodRepository.
 */
namespace ContractOne.DI.Sbo.BusinessPartners
{
    public interface IBussinessPartnerPaymentMethodService
    {
        bool ExitRegistrationWithThisPaumentMethod(string pymCode, string cardCode);
    }
}
