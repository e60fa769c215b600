/*
 * Describes an alert message record, with its type, priority, subject, user text, data parameters,
 * sender, attachment and data source. Most numeric fields are nullable, so each one may be absent.
 * The class also exposes its table name as a static field.
 */
namespace ContractOne.Domain.AlertMessage
{
    public class Message
    {
        /// <summary>
        /// A static readonly field, so every instance shares the same table name.
        /// </summary>
        public static readonly string TABLE = "OALR";
        public int Code { get; set; }
        public string Type { get; set; }
        public string Priority { get; set; }
        public int? TCode { get; set; }
        public string Subject { get; set; }
        public string UserText { get; set; }
        public int? DataCols { get; set; }
        public string DataParams { get; set; }
        public string MsgData { get; set; }
        public short? UserSign { get; set; }
        public string UserName { get; set; }
        public string Attachment { get; set; }
        public string DataSource { get; set; }
        public int? AtcEntry { get; set; }
        public string AltType { get; set; }
    }
}
