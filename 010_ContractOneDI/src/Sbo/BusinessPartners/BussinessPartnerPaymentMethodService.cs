/*
 * A thin service that answers whether a partner already has a given payment method registered. It
 * forwards pymCode and cardCode, in that order, to the injected repository and returns the
 * repository's answer unchanged.
 */
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;

namespace ContractOne.DI.Sbo.BusinessPartners
{
    public class BussinessPartnerPaymentMethodService : IBussinessPartnerPaymentMethodService
    {
        private readonly IBussinessPartnerPaymentMethodRepository _bussinessPartnerPaymentMethodRepository;

        public BussinessPartnerPaymentMethodService(IBussinessPartnerPaymentMethodRepository bussinessPartnerPaymentMethodRepository)
        {
            this._bussinessPartnerPaymentMethodRepository = bussinessPartnerPaymentMethodRepository;
        }

        public bool ExitRegistrationWithThisPaumentMethod(string pymCode, string cardCode)
        {
            return _bussinessPartnerPaymentMethodRepository.ExitRegistrationWithThisPaumentMethod(pymCode, cardCode);
        }
    }
}
