/*
 * Deserialized message body: id is the hook id used to mark it read.
 */
using System.Collections.Generic;

namespace ContractOne.DI.WebHook
{
    public class Root
    {
        public string id { get; set; }
        public string hookName { get; set; }
        public List<ContractImportWebHook> contracts { get; set; }
    }
}
