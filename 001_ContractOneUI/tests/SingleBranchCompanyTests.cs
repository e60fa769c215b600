/*
 * Both tests switch the multi-branch verification off through Verify.SetIsMultiBranch and restore
 * the value read beforehand in a finally block. The first test seeds the settings flags, a
 * company, a contract and one instalment. It leaves only the hook registered by a new CashFlowForm
 * on the client's item events, fills a date range around the instalment's due date, and presses
 * btnLdCnt twice, counting the matrix rows that mention the contract after each press. The second
 * test stores a company source holding branch 3, saves it unchanged through CompanysForm and reads
 * back the stored BusinessPlaceId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.UI.SboForms;
using ContractOne.UI.Settings;
using NUnit.Framework;
using Obberel.DI;
using SAPbouiCOM;
using ApplicationSAP = Obberel.UI.ApplicationSAP;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A company without multiple branches: the cash-flow hook's "Contratos" pressed twice lists the contract's
    /// instalment once (the company was added to the run's list on each press), and a company record holding a branch id
    /// is saved with none (the id was copied back from the screen after being cleared).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SingleBranchCompanyTests
    {
        /// <summary>
        /// Fixed ids used by the inserts and by the cleanup.
        /// </summary>
        private const int CompanyId = 911270, ContractId = 911271;
        /// <summary>
        /// Due date of the seeded instalment; the searched range runs 9 days either side of it.
        /// </summary>
        private static readonly DateTime Due = new DateTime(2094, 3, 10);
        private static readonly string[] Flags = { "CashFlowIncludeCustomerContract", "CashFlowIncludeCustomerContractDetail" };

        [Test]
        public void Contratos_pressed_twice_lists_the_instalment_once()
        {
            var result = AddOn.Instance.OnUi(() =>
            {
                // Current values of both flags, kept in Flags' order so the finally block can
                // write each back by index.
                var flags = Flags.Select(f => Scalar($@"SELECT ""{f}"" FROM ""IV_C1_Setting""")).ToList();
                var multiBranch = Verify.IsMultiBranch();
                Execute($@"UPDATE ""IV_C1_Setting"" SET {string.Join(", ", Flags.Select(f => $@"""{f}"" = 1"))}");
                Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Empresa G7', 0)", CompanyId);
                // The contract is attached to whatever company GetFirstCompanySourceInfo returns,
                // which need not be CompanyId.
                var company = new ContractOne.Infra.Settings.CompanySourceRepository().GetFirstCompanySourceInfo().Id;
                Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""ContractTypeId"", ""ContractStatusId"", ""CompanyId"", ""CardName"") VALUES (" + Marker(0) + ", 2, 4, " + Marker(1) + ", 'Cliente G7')", ContractId, company);
                // One instalment of 1000 on the contract, due on Due; its row is what each press
                // should list once.
                Execute(@"INSERT INTO ""IV_C1_Installment"" (""Id"", ""ContractId"", ""CardName"", ""DueDate"", ""DocTotal"", ""InstallmentStatusId"", ""MeasurementId"") VALUES ("
                    + Marker(0) + ", " + Marker(0) + ", 'Cliente G7', " + Marker(1) + ", 1000, 1, 0)", ContractId, Due);
                // the hook alone on the client's item events (another test's hook would add its button too)
                var app = ApplicationSAP.GetInstance().SAPApp;
                // Reads the instance field behind the Application's ItemEvent by reflection.
                // Setting it to null drops every handler at once; the saved value is put back in
                // the finally block so other tests' handlers return.
                var itemEvent = typeof(SAPbouiCOM.Application).GetField("ItemEvent", BindingFlags.Instance | BindingFlags.NonPublic);
                var hooks = itemEvent.GetValue(app);
                try
                {
                    Verify.SetIsMultiBranch(false);
                    itemEvent.SetValue(app, null);
                    // Constructed only to register its item-event hook; the instance is not used
                    // further.
                    new CashFlowForm();
                    var form = app.OpenForm((BoFormObjectEnum)960, "", "");
                    ((EditText)form.Items.Item("4").Specific).String = Due.AddDays(-9).ToShortDateString();
                    ((EditText)form.Items.Item("6").Specific).String = Due.AddDays(9).ToShortDateString();
                    var lines = new List<int>();
                    for (var press = 0; press < 2; press++)
                    {
                        form.Items.Item("btnLdCnt").Click();
                        var matrix = (Matrix)form.Items.Item("11").Specific;
                        // Matrix rows are numbered from 1, so rows 1 to RowCount are read and
                        // those whose column 2 text contains 911271 are counted.
                        lines.Add(Enumerable.Range(1, matrix.RowCount).Count(r => ((EditText)matrix.Columns.Item("2").Cells.Item(r).Specific).Value.Contains(ContractId.ToString())));
                    }
                    form.Close();
                    return lines;
                }
                finally
                {
                    // Handlers and the multi-branch value are restored before the rows are
                    // deleted. The flags come last, each set back to the value read at the start.
                    itemEvent.SetValue(app, hooks);
                    Verify.SetIsMultiBranch(multiBranch);
                    Execute(@"DELETE FROM ""IV_C1_Installment"" WHERE ""ContractId"" = " + Marker(0), ContractId);
                    Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), ContractId);
                    Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId);
                    Execute($@"UPDATE ""IV_C1_Setting"" SET {string.Join(", ", Flags.Select((f, i) => $@"""{f}"" = {flags[i]}"))}");
                }
            });

            // One line after each press: a second press must not add the instalment again.
            Assert.That(result, Is.EqualTo(new[] { 1, 1 }), "the contract's lines after the first and the second press");
        }

        [Test]
        public void A_company_saved_without_multiple_branches_keeps_no_branch()
        {
            AddOn.Instance.OnUi(() =>
            {
                var record = DBContractOne.CreateObject<CompanySource>();
                record.Id = CompanyId; record.CompanyName = "Empresa G7"; record.CompanyDb = Connection.Instance.ConnectionParameter.CompanyDb;
                // BusinessPlaceId 3 is the branch the save is expected to clear.
                record.UserName = "manager"; record.Password = "manager"; record.BusinessPlaceId = 3; record.BusinessPlaceName = "DEMO IMOVEIS FILIAL";
                record.Add();
                return true;
            });
            try
            {
                AddOn.Instance.OnUi(() =>
                {
                    var multiBranch = Verify.IsMultiBranch();
                    Verify.SetIsMultiBranch(false);
                    try
                    {
                        // The record is reloaded by key, so the form starts from the stored
                        // branch; an empty list is its second argument.
                        using (var form = new CompanysForm(DBContractOne.GetByKey<CompanySource>(CompanyId), new List<CompanySource>()))
                        {
                            // Shown and pumped before OK so the form's load logic runs; OK is then
                            // pressed without any field changed.
                            form.Show();
                            Pump(100);
                            ((IButtonControl)Find(form, "btnOk")).PerformClick();
                            Pump(100);
                        }
                    }
                    finally
                    {
                        // Restored inside the callback so later tests see the earlier value even
                        // if the form throws.
                        Verify.SetIsMultiBranch(multiBranch);
                    }
                    return true;
                });

                // The stored branch id, read as text, must be 0.
                Assert.That(Names(@"SELECT ""BusinessPlaceId"" FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId), Is.EqualTo(new[] { "0" }));
            }
            finally
            {
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId));
            }
        }
    }
}
