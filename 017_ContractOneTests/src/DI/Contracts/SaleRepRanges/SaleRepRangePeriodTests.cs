/*
 * Both kinds of sale report range, contract line and additive line, must refuse a list whose
 * periods share a start day. Each test builds two ranges that start on the same day and end on
 * different days, then calls CheckIfExistOverlappedDate on the first range. The call must throw.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;

namespace ContractOne.Tests.DI.Contracts.SaleRepRanges;

/// <summary>
/// Validity periods of the sale report ranges must not start on the same day.
/// </summary>
[TestFixture]
public class SaleRepRangePeriodTests
{
    [Test]
    public void ContractLineRanges_TwoPeriodsStartingOnTheSameDay_AreRefused()
    {
        // Despite the variable names, both ranges start on the same day and only their end days
        // differ, so a refusal can come only from the shared start.
        var january = new ContractLineSaleRepRange { EffectiveDateInitial = new DateTime(2090, 1, 1), EffectiveDateFinal = new DateTime(2090, 1, 31) };
        var february = new ContractLineSaleRepRange { EffectiveDateInitial = new DateTime(2090, 1, 1), EffectiveDateFinal = new DateTime(2090, 2, 28) };

        // The range that calls the check is also in the list passed in. Assert.Throws<Exception>
        // matches only the exact Exception type, not a subclass.
        Assert.Throws<Exception>(() => january.CheckIfExistOverlappedDate(new List<ContractLineSaleRepRange> { january, february }));
    }

    [Test]
    public void AdditiveLineRanges_TwoPeriodsStartingOnTheSameDay_AreRefused()
    {
        var january = new AdditiveLineSaleRepRange { EffectiveDateInitial = new DateTime(2090, 1, 1), EffectiveDateFinal = new DateTime(2090, 1, 31) };
        var february = new AdditiveLineSaleRepRange { EffectiveDateInitial = new DateTime(2090, 1, 1), EffectiveDateFinal = new DateTime(2090, 2, 28) };

        Assert.Throws<Exception>(() => january.CheckIfExistOverlappedDate(new List<AdditiveLineSaleRepRange> { january, february }));
    }
}
