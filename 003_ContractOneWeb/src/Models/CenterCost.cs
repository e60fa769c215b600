/*
 * Copies a cost-center code into a view object. It adds Title, taken from OcrName, and
 * Description, taken from OcrCode, beside the inherited fields.
 */
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;

namespace ContractOne.Web.Models
{
    public class CenterCost : CenterCostsCode
    {
        public CenterCost(CenterCostsCode c)
        {
            Title = c.OcrName;
            Description = c.OcrCode;

            OcrCode = c.OcrCode;
            OcrName = c.OcrName;
            Active = c.Active;
            DimCode = c.DimCode;
            Locked = c.Locked;
        }

        public string? Title { get; set; }
        public string? Description { get; set; }
    }
}
