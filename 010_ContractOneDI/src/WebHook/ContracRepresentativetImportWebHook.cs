/*
 * Payload shape for one contract representative: code, name and main flag.
 */
namespace ContractOne.DI.WebHook
{
    public class ContracRepresentativetImportWebHook
    {
        public string cardCode { get; set; }
        public string cardName { get; set; }
        public bool main { get; set; }
    }
}
