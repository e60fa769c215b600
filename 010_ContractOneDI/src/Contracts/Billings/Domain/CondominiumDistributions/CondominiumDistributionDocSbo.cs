/*
 * Plain data holder with a card code, card name, document total and a list of condominium
 * measurement owners, without any logic.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;

public class CondominiumDistributionDocSbo
{
    public string CardCode { get; set; }
    public string CardName { get; set; }
    public decimal DocTotal { get; set; }
    public List<CondominiumMeasurementOwner> Owners { get; set; }
}
