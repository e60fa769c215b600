using System.Data;
using System.Linq;
using ContractOne.DI.CondominiumStatements;
using ContractOne.DI.CondominiumStatements.Services;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Importations.SpreadsSheets;
using NUnit.Framework;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A sheet row that can't be imported, with a letter as its record type (as the screen takes it), is
    /// listed as not imported; building that entry threw and ended the whole import.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class CondominiumStatementImportRowTests
    {
        [Test]
        public void A_row_for_an_unknown_undertaking_is_listed_as_not_imported()
        {
            var sheet = new DataTable("Demonstrativo");
            var service = new CondominiumStatementImportationService(new ContractOne.Common.Helpers.PercentageCalculator(), new DirectoryHelper(), new SpreadSheetValidations(), new CondominiumStatementService());
            foreach (var column in service.CondominiumStatementColumns) sheet.Columns.Add(column);
            sheet.Rows.Add("ZZCS114", "999999999", "Condomínio dezembro", "D", "2026-12-01", "2026-12-31", "800", "1");

            var notImported = AddOn.Instance.OnUi(() =>
            {
                service.SaveCondominiumStatement(sheet);
                return service.CondominiumStatementNotImporteds.Select(n => (n.IdentificationCode, n.Description)).ToList();
            });

            Assert.That(notImported, Is.EqualTo(new[] { ("ZZCS114", "Condomínio dezembro") }));
        }
    }
}
