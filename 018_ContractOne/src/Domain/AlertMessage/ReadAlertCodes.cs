/*
 * Records that a reader user has read an alert code, identified by an integer Id. A nested struct
 * supplies the field names as strings.
 */
namespace ContractOne.Domain.AlertMessage
{
    public class ReadAlertCodes
    {
        public ReadAlertCodes() { }
        /// <summary>
        /// Leaves Id at 0, so only AlertCode and ReaderUserCode are set here.
        /// </summary>
        public ReadAlertCodes(int alertCode, int readerUserCode)
        {
            AlertCode = alertCode;
            ReaderUserCode = readerUserCode;
        }

        public int Id { get; set; }
        public int AlertCode { get; set; }
        public int ReaderUserCode { get; set; }

        public string GetIdentity()
        {
            return Id.ToString();
        }

        /// <summary>
        /// Each string equals the matching property name, so renaming a property requires updating
        /// it here too.
        /// </summary>
        public struct FieldNames
        {
            public static readonly string AlertCode = "AlertCode";
            public static readonly string Id = "Id";
            public static readonly string ReaderUserCode = "ReaderUserCode";
        };
    }
}
