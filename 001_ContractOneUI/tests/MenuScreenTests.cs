using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Settings;
using ContractOne.UI.Billings;
using NUnit.Framework;
using Obberel.UI;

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
        };

        /// <summary>
        /// Screens that need a company setting on (their own rule, or their entry is built only then): the test switches
        /// it on in the add-on's settings row for its click and back afterwards.
        /// </summary>
        private static readonly Dictionary<string, string> NeedSetting = new Dictionary<string, string>
        {
            [nameof(Measurements.MeasurementAdjustmentForm)] = nameof(Setting.UseProcessMeasurementAdjustment),
            [nameof(BillingCalculationForm)] = nameof(Setting.UseBillingCalculation),
        };

        public static IEnumerable<TestCaseData> Entries()
        {
            var entries = AddOn.Instance.MenuEntries();
            // built at the start only when UseBillingCalculation is on: the test adds it as the settings screen does (uid null)
            if (!entries.Any(e => e.Screen == typeof(BillingCalculationForm)))
                entries.Add(new MenuEntry(null, ContractMenuService.MnuBillCalcDesc, typeof(BillingCalculationForm)));
            return entries.Select(e => new TestCaseData(e.Uid, e.Path, e.Screen).SetName($"Opens {e.Path}"));
        }

        /// <summary>
        /// Sets the company setting (a bool property of Setting) and gives back its former value. The row is written by
        /// the adapter's own update statement without Setting's save handlers, which refuse a stand-in with no companies.
        /// </summary>
        internal static bool Switch(string name, bool on)
        {
            var setting = Setting.GetSetting();
            var property = typeof(Setting).GetProperty(name);
            var was = (bool)property.GetValue(setting);
            property.SetValue(setting, on);
            var update = Obberel.DI.SqlDialects.SqlDialectFactory.Generator.GetUpdateStatment(setting);
            Obberel.DI.Connection.Instance.SqlServerExecute(update.Item1, update.Item2);
            return was;
        }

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
            var key = screen?.Name ?? path;
            var menus = new ContractMenuService();
            var was = NeedSetting.TryGetValue(key, out var name) && AddOn.Instance.OnUi(() => Switch(name, true));
            ClickOutcome outcome;
            try
            {
                outcome = AddOn.Instance.Click(uid ?? AddOn.Instance.OnUi(() =>
                {
                    // as SettingForm.AddOrRemoveMenuItem does once the setting is saved on
                    menus.AddMenu<BillingCalculationForm>(menus.GetMenuItemBy(ContractMenuService.MnuContractOneDesc), BoMenuType.mt_STRING, path);
                    return menus.GetMenuItemBy(path).UID;
                }));
            }
            finally
            {
                if (uid == null) AddOn.Instance.OnUi(() => { menus.RemoveMenu(path); return true; });
                if (name != null) AddOn.Instance.OnUi(() => Switch(name, was));
            }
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
