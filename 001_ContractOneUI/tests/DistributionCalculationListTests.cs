/*
 * Stores two released calculations for one fixed contract id. The first gets a success history
 * entry and an error entry; the second gets only the success entry. The test then opens the list
 * screen from its menu entry, searches by the contract id and maps each listed row's id to its
 * ExistErrorHist value, expecting 1 only for the first. Cleanup deletes the history rows and their
 * logs by calculation id, then the calculations and their logs by contract id.
 */
using System;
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
    /// Apuração's list searched by contract: of two released calculations, only the one whose distribution ended in an
    /// error history is marked with it (every row was marked once the history table held any row, its release's
    /// success included).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DistributionCalculationListTests
    {
        /// <summary>
        /// All rows are stored and searched under this contract id, so it must not belong to a real
        /// contract.
        /// </summary>
        private const int ContractId = 936571;

        [Test]
        public void Only_the_released_calculation_whose_distribution_failed_is_listed_with_an_error_history()
        {
            // The entry is resolved before any data is stored. Single throws if the menu has zero
            // entries or more than one entry for this screen.
            var entry = AddOn.Instance.MenuEntries().Single(e => e.Screen == typeof(DistributionCalculationFormList));
            // The tuple elements run left to right, so the failed calculation is stored first.
            var (failed, released) = AddOn.Instance.OnUi(() => (Add(distributionFailed: true), Add(distributionFailed: false)));
            try
            {
                // The indexer assignment overwrites rather than throws if the grid lists one id
                // twice.
                var listed = new Dictionary<int, int>();
                var outcome = AddOn.Instance.Click(entry.Uid, form =>
                {
                    // Click may hand over other forms as well, and only the list form is driven.
                    if (!(form is DistributionCalculationFormList)) return;
                    Type(form, "txtContractId", ContractId);
                    Nav(form, "navBarItemDistManutSearch");
                    var view = View(form, "grdDistribCalc");
                    // Row handles 0 to RowCount minus 1 cover every visible row.
                    foreach (var row in Enumerable.Range(0, view.RowCount).Select(h => (DistributionCalculation)view.GetRow(h)))
                        listed[row.Id] = row.ExistErrorHist;
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // EquivalentTo requires exactly these two ids. Any other calculation listed for
                // the contract fails the test, as does a wrong flag.
                Assert.That(listed, Is.EquivalentTo(new Dictionary<int, int> { [failed] = 1, [released] = 0 }), "each calculation's error history");
            }
            finally
            {
                // History goes before calculations. Because of the && chain, the calculation
                // deletes run only if every history delete returned true.
                AddOn.Instance.OnUi(() => new[] { "IV_C1_DistributionCalculationHist", "IV_C1_DistributionCalculationHistLog" }.All(table =>
                    Execute($@"DELETE FROM ""{table}"" WHERE ""DistributionCalculationId"" IN (" + Marker(0) + ", " + Marker(1) + ")", failed, released))
                    && new[] { "IV_C1_DistributionCalculation", "IV_C1_DistributionCalculationLog" }.All(table =>
                    Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), ContractId)));
            }
        }

        /// <summary>A released calculation of the contract with its release's success history and, when its distribution failed, that error's.</summary>
        private static int Add(bool distributionFailed)
        {
            var calculation = DBContractOne.CreateObject<DistributionCalculation>();
            calculation.ContractId = ContractId;
            calculation.ReferenceDate = DateTime.Today;
            calculation.StatusEnum = DistributionCalculationStatusEnum.Released;
            calculation.Add();
            // A failed distribution yields two entries, success then error; a released one yields
            // only the success entry.
            foreach (var error in distributionFailed ? new[] { false, true } : new[] { false })
            {
                var hist = DBContractOne.CreateObject<DistributionCalculationHist>();
                hist.DistributionCalculationId = calculation.Id;
                hist.DistributionCalculationStatusEnum = DistributionCalculationStatusEnum.Released;
                hist.Hist = error ? "Erro" : "Liberação da apuração realizada com sucesso.";
                hist.DateAdd = DateTime.Now;
                // The entry's type is set through these methods, matching the error flag.
                if (error) hist.SetTypeError(); else hist.SetTypeSuccces();
                hist.Add();
            }
            // The id is read after Add has stored the row.
            return calculation.Id;
        }
    }
}
