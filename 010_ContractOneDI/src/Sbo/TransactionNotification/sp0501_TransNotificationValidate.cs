/*
 * Stored procedure definition under the literal name IV_C1_TransNotificationValidate, the
 * procedure that TransNotificationUpdate injects a call to.
 */
using Obberel.DI;

namespace ContractOne.DI.Sbo.TransactionNotification
{
    public class sp0501_TransNotificationValidate : StoredProcedure
    {
        public sp0501_TransNotificationValidate() : base("IV_C1_TransNotificationValidate", "sp0501_TransNotificationValidate")
        {
        }
    }
}
