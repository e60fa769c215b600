using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Each entry of the "Contract Plus" menu, clicked in the client stand-in after the add-on's own start (whose
    /// licence check refuses, as no licence is given), opens its screen with no error message.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MenuScreenTests
    {
        /// <summary>
        /// Screens that do not open today (key: the screen's type name, or the entry's caption path when its handler is
        /// no ShowForm). A listed entry that opens fails its test: take it off the list.
        /// </summary>
        private static readonly Dictionary<string, string> FailingToday = new Dictionary<string, string>
        {
            ["MeasurementAdjustmentForm"] = "refused by its own rule: the company setting UseProcessMeasurementAdjustment is off in the database stand-in",
        };

        public static IEnumerable<TestCaseData> Entries() =>
            AddOn.Instance.MenuEntries().Select(e => new TestCaseData(e.Uid, e.Path, e.Screen).SetName($"Opens {e.Path}"));

        [OneTimeSetUp]
        public void StartStopsAtTheLicenceCheck()
        {
            // the start (Program.Main -> Startup.StartContract) ends at the licence check's refusal, shown by Program.ShowMessageError
            Assert.That(AddOn.Instance.StartDialogs.Where(d => d.IsError).Select(d => d.Text),
                Has.Some.Contains("HardwareKey"), string.Join(" // ", AddOn.Instance.StartDialogs));
        }

        [TestCaseSource(nameof(Entries))]
        public void Menu_entry_opens_its_screen(string uid, string path, Type screen)
        {
            var outcome = AddOn.Instance.Click(uid);
            var key = screen?.Name ?? path;
            if (FailingToday.TryGetValue(key, out var reason))
            {
                Assert.That(outcome.Opens(screen), Is.False, $"{key} opens now: take it off FailingToday");
                Assert.Warn($"{key} does not open today ({reason}): {outcome}");
                return;
            }
            Assert.That(outcome.Opens(screen), Is.True, $"{key}: {outcome}");
        }
    }
}
