using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using NUnit.Framework;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// A partial distrato: the quantity typed on a line of 3 units of 200 takes its value and leaves the rest as
/// the line's balance, through the distrato line's own handlers (which set each other's fields).
/// </summary>
[TestFixture]
public class DistratoLineQuantityJobTests
{
    [Test]
    public void A_quantity_typed_on_a_distrato_line_takes_its_value_and_leaves_the_balance()
    {
        ProgramStart.Start(out _);
        var line = DBContractOne.CreateObject<DisagreementContractLine>();
        line.BillingTypeEnum = BillingTypeEnum.Measurement;
        line.PriceUnit = 200m;
        line.QuantityBalance = 3m;
        line.LineTotalBalance = 600m;

        line.BalanceDisContQuantity = 1m;

        Assert.That((line.BalanceDisContQuantity, line.BalanceDisCont, line.BalanceDisContTotal), Is.EqualTo((1m, 200m, 400m)));
    }
}
