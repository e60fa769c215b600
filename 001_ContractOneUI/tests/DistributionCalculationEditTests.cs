/*
 * Stores undertaking rows for two fixed release ids, builds a calculation in memory whose two
 * releases carry those ids and their percents, opens the edit form on it and reads the captions of
 * the first two undertaking value columns. Cleanup then deletes the undertaking rows and their log
 * rows for both release ids.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.Factory;
using ContractOne.UI.DistributionInvestors.DistributionsCalculation;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Apuração's edit window for a calculation whose second release brings an undertaking the first one
    /// lacks: it opens, each undertaking's column captioned with its own percent (the percents were read from the first
    /// release only, so the second name had none and the window threw while opening).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DistributionCalculationEditTests
    {
        /// <summary>
        /// These ids are both the release ids stored on the undertaking rows and the ids of the
        /// in-memory releases, and cleanup deletes by them.
        /// </summary>
        private const int FirstRelease = 911250, SecondRelease = 911251;

        [Test]
        public void A_calculation_whose_second_release_adds_an_undertaking_opens_with_each_percent()
        {
            var tag = AdditivePages.Tag("T112");
            try
            {
                var captions = AddOn.Instance.OnUi(() =>
                {
                    // The first release gets only A and the second gets A and B, so B exists only
                    // in the second release.
                    AddUndertaking(FirstRelease, tag + "A");
                    AddUndertaking(SecondRelease, tag + "A");
                    AddUndertaking(SecondRelease, tag + "B");
                    // Only the undertakings are stored with Add. The releases and the calculation
                    // stay in memory, carrying just their ids and percents.
                    var first = DBContractOne.CreateObject<DistributionCalculationRelease>();
                    first.Id = FirstRelease; first.UndertakingPercent1 = 10m;
                    var second = DBContractOne.CreateObject<DistributionCalculationRelease>();
                    // Percent 1 is 10 and percent 2 is 20, in the same order as A and B, so the
                    // expected captions pair A with 10 and B with 20.
                    second.Id = SecondRelease; second.UndertakingPercent1 = 10m; second.UndertakingPercent2 = 20m;
                    var calculation = DBContractOne.CreateObject<DistributionCalculation>();
                    calculation.DistributionCalculationsRelease = new List<DistributionCalculationRelease> { first, second };
                    using (var form = new DistributionCalculationForm(calculation))
                    {
                        var view = View(form, "grdDistRelease");
                        // The captions are read inside the using block, before the form is
                        // disposed.
                        return new[] { "UndertakingValue1", "UndertakingValue2" }.Select(c => view.Columns[c].Caption).ToList();
                    }
                });
                // Each caption is the undertaking name followed by its percent in n2 format under
                // the current culture, for example the tag, then "B", then 20 with two decimals
                // and a percent sign.
                Assert.That(captions, Is.EqualTo(new[] { $"{tag}A ({10m:n2}%)", $"{tag}B ({20m:n2}%)" }));
            }
            finally
            {
                // The log table is cleared before the undertaking table. All stops at the first
                // Execute that returns false, and any later table is then left as it was.
                AddOn.Instance.OnUi(() => new[] { "IV_C1_DistributionCalculationUndertakingLog", "IV_C1_DistributionCalculationUndertaking" }.All(table =>
                    Execute(@"DELETE FROM """ + table + @""" WHERE ""DistributionCalculationReleaseId"" IN (" + Marker(0) + ", " + Marker(1) + ")", FirstRelease, SecondRelease)));
            }
        }

        /// <summary>
        /// Stores one undertaking row under the given release id and name.
        /// </summary>
        private static void AddUndertaking(int release, string name)
        {
            var undertaking = DBContractOne.CreateObject<DistributionCalculationUndertaking>();
            undertaking.DistributionCalculationReleaseId = release;
            undertaking.UndertakingName = name;
            undertaking.Add();
        }
    }
}
