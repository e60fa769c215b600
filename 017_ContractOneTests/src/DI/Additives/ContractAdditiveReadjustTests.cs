namespace ContractOne.Tests.DI.Additives;

using NUnit.Framework;

using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;

/// <summary>
/// A percentage readjust raises the old price by that percentage (it gave the percentage squared over 100).
/// </summary>
[TestFixture]
public class ContractAdditiveReadjustTests
{
  [Test]
  public void A_percentage_readjust_raises_the_old_price_by_that_percentage()
  {
    var sut = new ContractAdditiveReadjust { TypeValueEnum = TypeValueEnum.Percentage, OldValue = 200m, NewValue = 10m };

    Assert.That(sut.GetValue(), Is.EqualTo(220m));
  }
}
