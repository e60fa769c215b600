/*
 * Wraps a list of CenterCostPeriod records so they travel as one object.
 */
namespace ContractOne.Domain.Security.Settings.CenterCostPeriods;

using System.Collections.Generic;

public class CenterCostPeriodModel
{
    public List<CenterCostPeriod> centerCostPeriods { get; set; }
}
