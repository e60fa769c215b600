/*
 * Reads PaymentMethod records: all, by card code, by card code with an active type, by partner,
 * and a parameterless list. It fetches one record by code or by description. It also returns a
 * bool for whether a card code and payment method code pair exists.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.PaymentMethods
{
    public interface IPaymentMethodsRepository
    {
        List<PaymentMethod> GetAllPaymentMethods();
        List<PaymentMethod> GetAllPaymentMethodsByCardCode(string cardCode);

        List<PaymentMethod> GetAllPaymentMethodsByCardCodeActiveType(string cardCode);
        List<PaymentMethod> GetAllMethodPaymentsByPartner(string cardCode);

        List<PaymentMethod> GetPaymentMethods();

        PaymentMethod GetByCode(string code);

        PaymentMethod GetByDescription(string descript);

        bool GetExistPayMethCodCardCode(string cardCode, string payMethCod);
    }
}
