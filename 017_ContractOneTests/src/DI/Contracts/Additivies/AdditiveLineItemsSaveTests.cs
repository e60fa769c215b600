using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Additivies.ContractAdditiveItems;
using NUnit.Framework;
using Obberel.DI;

namespace ContractOne.Tests.DI.Contracts.Additivies;

/// <summary>
/// An additive line's item list edited in its items window: a stored item edited there keeps its place on the line with
/// the edit, a row added there joins the line, and a new row's price takes typing while the additive awaits approval.
/// </summary>
[TestFixture]
public class AdditiveLineItemsSaveTests
{
    [Test]
    public void A_stored_item_edited_and_a_row_added_in_the_window_are_both_on_the_line()
    {
        var stored = new ContractAdditiveLineItem { Id = 7, Sequence = 1, MeasureUnitId = "h", PriceUnit = 10m, StateRecord = eState.None };
        var line = new ContractAdditiveLine();
        line.LineItems.Add(stored);
        var edited = new ContractAdditiveLineItem(stored);
        edited.PriceUnit = 12m;
        var added = new ContractAdditiveLineItem { Sequence = 2, MeasureUnitId = "h", PriceUnit = 5m };

        new ContractAdditiveLineItem().SaveLineItemsInAdditiveLine(line, [edited, added]);

        Assert.That(line.LineItems, Is.EqualTo(new[] { stored, added }), "the stored item kept, the added row taken");
        Assert.That((stored.PriceUnit, stored.StateRecord), Is.EqualTo((12m, eState.Modify)), "its new price, to be updated");
    }

    [Test]
    public void A_new_rows_price_takes_typing_while_the_additive_awaits_approval()
    {
        var additive = new ContractAdditive { StatusEnum = ContractStatusEnum.PendingApproval };

        Assert.That(new ContractAdditiveLineItem().EditPriceUnit(additive), Is.True);
    }
}
