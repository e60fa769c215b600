/*
 * Holds three purchase switches, each tagged with a DescriptionField message key; because each is
 * nullable, a switch can be left unset as well as true or false.
 */
using ContractOne.Domain.Attributes;

namespace ContractOne.Domain.Security.Settings
{
    public class PurchaseSetting
    {
        [DescriptionField(MessageSystem.EnabledDocumentPurchase)]
        public bool? DocumentPurchase { get; set; }
        [DescriptionField(MessageSystem.EnableRequestPurchase)]
        public bool? RequestPurchase { get; set; }
        [DescriptionField(MessageSystem.EnableFiscalEntry)]
        public bool? FiscalEntry { get; set; }
    }
}
