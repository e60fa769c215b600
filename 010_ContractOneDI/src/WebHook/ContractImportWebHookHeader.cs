/*
 * Envelope of an unread relay message; body holds the JSON, id yields the message id.
 */
using System;

namespace ContractOne.DI.WebHook
{
    public class ContractImportWebHookHeader
    {
        public string id { get; set; }
        public string serviceId { get; set; }
        public string body { get; set; }
        public DateTime dataRecebimento { get; set; }
        public bool lido { get; set; }
    }
}
