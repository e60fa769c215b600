/*
 * Holds a payment method code and its description.
 */
namespace ContractOne.Domain.BusinessOne.PaymentMethods
{
    public class PaymentMethod
    {
        public string PayMethCod { get; set; }
        public string Descript { get; set; }
    }
}
