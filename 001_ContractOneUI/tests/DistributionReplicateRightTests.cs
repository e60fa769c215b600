/*
 * Sets up a material contract whose first line has distribution values of 10 and 20 for two linked
 * undertakings. It then turns off the current user's superuser flag and stores a permission row
 * for a permission id read from the UI assembly. With that user, the test opens the values form,
 * presses Replicar, answers the confirmation and reads the line values back. It expects them
 * unchanged. Cleanup restores the flag, deletes the permission rows and removes the contract and
 * both undertakings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.UI.DistributionInvestors.ContractLineDistributionValues;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Valores para Distribuição of a line of a contract with two undertakings: a user who may see the values but has
    /// not the replicate right presses Replicar (to all the contract's undertakings) and answers Sim: the other
    /// undertaking keeps its values (they were overwritten with no rights check).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DistributionReplicateRightTests
    {
        /// <summary>
        /// This is the company id passed to the contract helper and to its removal.
        /// </summary>
        private const int CompanyId = 981207;

        [Test]
        public void Replicar_without_the_replicate_right_leaves_the_other_undertaking_as_it_was()
        {
            var tag = AdditivePages.Tag("T7R");
            // The user name is read on the UI thread from the application's current company.
            var user = AddOn.Instance.OnUi(() => Obberel.UI.Application.GetInstance().Company.UserName);
            // The current flag is saved so the finally block can restore it. Single requires
            // exactly one OUSR row for the user.
            var superuser = Names(@"SELECT ""SUPERUSER"" FROM ""OUSR"" WHERE ""USER_CODE"" = " + Marker(0), user).Single();
            // The permission id comes from a non-public static field of the Security type in the
            // UI assembly. If that field is missing, GetField returns null and the test throws
            // here, before any change is made.
            var read = (string)typeof(Startup).Assembly.GetType("ContractOne.UI.Security")
                .GetField("DistributionInvestorDistributionValue", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            // This stays 0 until the contract exists, and the finally block removes the contract
            // only when it is not 0.
            var contractId = 0;
            try
            {
                var values = AddOn.Instance.OnUi(() =>
                {
                    var contract = AddMaterialContract(tag, CompanyId, 1, 100m);
                    // The id is recorded right away, so the contract is removed even if a later
                    // step throws.
                    contractId = contract.Id;
                    var line = contract.Lines[0];
                    // Undertaking A gets 10 and B gets 20. These are the values the assertion
                    // expects to find unchanged.
                    foreach (var (suffix, value) in new[] { ("A", 10m), ("B", 20m) })
                    {
                        var undertaking = DBContractOne.CreateObject<Undertaking>();
                        undertaking.Code = undertaking.Name = tag + suffix; undertaking.Country = "BR";
                        undertaking.Add();
                        var link = DBContractOne.CreateObject<ContractUndertaking>();
                        link.ContractId = contract.Id; link.UndertakingId = undertaking.Id; link.UndertakingCode = undertaking.Code;
                        link.Add();
                        var distribution = DBContractOne.CreateObject<ContractLineDistributionValue>();
                        distribution.ContractId = contract.Id; distribution.ContractLineId = line.Id; distribution.UndertakingId = undertaking.Id;
                        distribution.DistributionReleaseTypeId = 1; distribution.ReferenceValue = value;
                        distribution.Add();
                    }
                    // The superuser flag is turned off first, so the user's permission rows take
                    // effect. The next insert then stores permission value 'F' under the read id,
                    // for the OUSR row of that user.
                    Execute(@"UPDATE ""OUSR"" SET ""SUPERUSER"" = 'N' WHERE ""USER_CODE"" = " + Marker(0), user);
                    Execute(@"INSERT INTO ""USR3"" (""UserLink"", ""PermId"", ""Permission"") SELECT ""USERID"", " + Marker(1) + @", 'F' FROM ""OUSR"" WHERE ""USER_CODE"" = " + Marker(0), user, read);
                    using (var form = new ContractLineDistributionValuesForm(contract, line))
                    {
                        form.Show();
                        // Pumping lets the form finish loading before the button is pressed.
                        Pump(300);
                        // The click runs inside BeforeWatcher, whose handler answers the modal
                        // confirmation raised by Replicar.
                        BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => ((IButtonControl)Find(form, "cmdReplicateOn")).PerformClick());
                    }
                    // Values are ordered by undertaking id, and the expected 10, 20 relies on that
                    // order matching A then B.
                    return Rows(@"SELECT ""ReferenceValue"" FROM ""IV_C1_ContractLineDistributionValue"" WHERE ""ContractId"" = " + Marker(0) + @" ORDER BY ""UndertakingId""", contract.Id)
                        .Select(Convert.ToDecimal).ToList();
                });
                Assert.That(values, Is.EqualTo(new[] { 10m, 20m }));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    Execute(@"UPDATE ""OUSR"" SET ""SUPERUSER"" = " + Marker(1) + @" WHERE ""USER_CODE"" = " + Marker(0), user, superuser);
                    // This deletes every USR3 row carrying the permission id, not only the user's.
                    Execute(@"DELETE FROM ""USR3"" WHERE ""PermId"" = " + Marker(0), read);
                    if (contractId != 0) AdditivePages.Remove(contractId, tag, CompanyId);
                    // Undertakings are found by code, tag plus suffix, and removed after the
                    // contract.
                    foreach (var suffix in new[] { "A", "B" })
                        foreach (var undertaking in DBContractOne.GetAll<Undertaking>(new KeyValuePair<string, object>(Undertaking.FieldsName.Code, tag + suffix)))
                            undertaking.Remove();
                    return true;
                });
            }
        }
    }
}
