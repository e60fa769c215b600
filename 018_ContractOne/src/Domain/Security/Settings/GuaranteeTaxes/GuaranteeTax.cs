/*
 * Holds a tax code and name; Validate throws when WtCode is null or empty, so a whitespace-only
 * code passes.
 */
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.Security.Settings.GuaranteeTaxes
{
    public class GuaranteeTax
    {
        public int Id { get; set; }
        public string WtCode { get; set; }
        public string WtName { get; set; }

        public void Validate()
        {
            if (string.IsNullOrEmpty(this.WtCode))
                throw new System.Exception(MessageService.Message(MessageSystem.InvalidWtCode));
        }
    }
}
