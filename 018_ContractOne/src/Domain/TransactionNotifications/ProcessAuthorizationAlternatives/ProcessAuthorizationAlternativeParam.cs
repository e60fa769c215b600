/*
 * Holds the input for processing an authorization alternative: remarks plus four integer ids.
 * FieldsName gives each id property's name as a string.
 */
namespace ContractOne.Domain.TransactionNotifications.ProcessAuthorizationAlternatives
{
    public class ProcessAuthorizationAlternativeParam : IProcessAuthorizationAlternativeParam
    {
        public string Remarks { get; set; }

        public int ContractId { get; set; }
        public int MeansumentId { get; set; }
        public int InstallmentId { get; set; }
        public int DownPaymentId { get; set; }

        /// <summary>
        /// Each string equals its property's name, so renaming a property needs the matching string
        /// updated here.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ContractId = "ContractId";
            public static readonly string MeansumentId = "MeansumentId";
            public static readonly string InstallmentId = "InstallmentId";
            public static readonly string DownPaymentId = "DownPaymentId";
        }
    }
}
