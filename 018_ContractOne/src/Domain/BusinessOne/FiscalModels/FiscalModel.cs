/*
 * Plain data holder for a fiscal model, keyed by AbsEntry, with a name and a description.
 */
namespace ContractOne.Domain.BusinessOne.FiscalModels
{
    public class FiscalModel
    {
        public int AbsEntry { get; set; }

        public string NfmName { get; set; }

        public string NfmDescrip { get; set; }
    }
}
