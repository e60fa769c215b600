/*
 * Checks that raising a stored discount on a draft contract's Descontos page updates its saved
 * balance. The contract is created through AdditivePages, set to Draft by SQL, and given a
 * discount group and a value-type discount of 50 on a total of 400. The edit screen then types 80
 * over the first discount row and presses OK, and the test reads DiscBalance back from the
 * database.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A draft contract's discount of 50 raised to 80 on its Descontos page and saved with OK: the discount keeps
    /// the new balance of 80.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractDiscountRaiseTests
    {
        [Test]
        public void A_raised_discount_is_saved_with_its_new_balance()
        {
            // One constant keeps creation and removal on the same company number.
            const int company = 911401;
            var tag = AdditivePages.Tag("T114");
            var contract = AddOn.Instance.OnUi(() =>
            {
                var id = AdditivePages.AddProviderContract(tag, company).Id;
                Execute(@"UPDATE ""IV_C1_Contract"" SET ""ContractStatusId"" = " + Marker(0) + @" WHERE ""Id"" = " + Marker(1), (int)ContractStatusEnum.Draft, id);
                var group = DBContractOne.CreateObject<DiscountGroup>();
                group.Description = tag;
                group.Add();
                var discount = DBContractOne.CreateObject<ContractDiscountLine>();
                discount.ContractId = id; discount.DiscountGroupId = group.Id; discount.Description = tag;
                discount.TypeValueEnum = TypeValueEnum.Value; discount.DocTotal = 400m; discount.DiscValue = 50m;
                discount.Add();
                return id;
            });
            try
            {
                OnContract(contract, "navBarItemContractEdit", form =>
                {
                    // The inner finally disposes the form even when a step throws, so a failing
                    // test leaves no edit screen open.
                    try
                    {
                        var pages = (DevExpress.XtraTab.XtraTabControl)Find(form, "tblContract");
                        // The Descontos tab is selected by name before its grid is typed in;
                        // Single throws if no page has that name.
                        pages.SelectedTabPage = pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "pageDiscount");
                        Pump(300);
                        TypeCell(View(form, "grdDiscount"), 0, ContractDiscountLine.FieldsName.DiscValue, 80m);
                        ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                        Pump(500);
                    }
                    finally { if (!form.IsDisposed) form.Dispose(); }
                });
                // The expected list holds a single 80: one discount row for the contract, its
                // balance at the raised value rather than 50.
                Assert.That(AddOn.Instance.OnUi(() => Rows(@"SELECT ""DiscBalance"" FROM ""IV_C1_ContractDiscount"" WHERE ""ContractId"" = " + Marker(0), contract).Select(Convert.ToDecimal).ToList()),
                    Is.EqualTo(new[] { 80m }), "the balance of the discount raised from 50 to 80");
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    // Balance rows are found through the contract's discount rows, so this delete
                    // has to run while those rows still exist.
                    Execute(@"DELETE FROM ""IV_C1_ContractDiscountLineBalance"" WHERE ""ContractDiscountLineId"" IN (SELECT ""Id"" FROM ""IV_C1_ContractDiscount"" WHERE ""ContractId"" = " + Marker(0) + ")", contract);
                    Execute(@"DELETE FROM ""IV_C1_DiscountGroup"" WHERE ""Description"" = " + Marker(0), tag);
                    return AdditivePages.Remove(contract, tag, company);
                });
            }
        }
    }
}
