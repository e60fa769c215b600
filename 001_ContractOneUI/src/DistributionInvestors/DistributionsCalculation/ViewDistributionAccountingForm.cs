using System.Collections;
using ContractOne.UI.FormHelpers;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation;

/// <summary>The accounting entries of a distribution, when there is more than one to open.</summary>
public class ViewDistributionAccountingForm : HistoricForm
{
    public ViewDistributionAccountingForm(IEnumerable accountings) : base("Contabilizações")
    {
        FillGrid(accountings);
    }
}
