/*
 * Declares a bool existence check for a payment method code.
 */
namespace ContractOne.DI.Sbo.PaymentMethod
{
    public interface IPaymentMethodService
    {
        bool ExistPayMethod(string payMethCod);
    }
}
