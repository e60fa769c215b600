/*
 * Builds a dimension view and attaches only the cost centers whose DimCode matches its own.
 */
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;

namespace ContractOne.Web.Models
{
    public class Dimension : ContractOne.Domain.BusinessOne.CenterCosts.Dimensions.Dimension
    {
        public List<CenterCost>? CenterCosts { get; set; }

        public Dimension(ContractOne.Domain.BusinessOne.CenterCosts.Dimensions.Dimension dimension, List<CenterCostsCode> centerCosts)
        {
            DimActive = dimension.DimActive;
            DimCode = dimension.DimCode;
            DimDesc = dimension.DimDesc;
            DimName = dimension.DimName;
            // DimCode must be copied before this call, since the filter compares against it. Given
            // codes with DimCode 1, 2 and 1, a dimension with DimCode 1 gets two CenterCost
            // entries. With no matches, CenterCosts is an empty list rather than null.
            FillCenterCosts(centerCosts);
        }

        private void FillCenterCosts(List<CenterCostsCode> centerCosts)
        {
            CenterCosts = new List<CenterCost>();
            var filteredList = centerCosts.Where(x => x.DimCode == DimCode).ToList();
            filteredList.ForEach( c =>
            {
                CenterCosts.Add(new CenterCost(c));
            } );
        }
    }
}
