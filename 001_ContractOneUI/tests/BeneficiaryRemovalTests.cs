/*
 * Seeds an undertaking whose unit has one period, one owner and three beneficiaries. It then
 * drives the undertaking list, the product unit screen and the owner window to remove
 * beneficiaries one at a time, and checks which card codes remain. Add runs on the UI thread
 * through OnUi and returns the undertaking id. That id picks the grid row and is used to delete
 * the undertaking in the finally block, even when an assertion fails.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.DI.Undertakings.Services;
using ContractOne.UI.Undertakings;
using ContractOne.UI.Undertakings.Products.UndertakingProducts;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Empreendimento > Adm. Produtos, tab Proprietário, Atualizar Período: of an owner's three saved beneficiaries the first
    /// is removed, then the first one left: only the third is listed.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class BeneficiaryRemovalTests
    {
        /// <summary>
        /// Undertaking code; the unit is saved as this plus "L", which is the key the product tree
        /// is searched by.
        /// </summary>
        private const string Code = "ZZBR1";

        [Test]
        public void Two_beneficiaries_removed_in_turn_are_both_hidden()
        {
            var id = AddOn.Instance.OnUi(Add);
            try
            {
                string[] listed = null;
                var outcome = AddOn.Instance.Click(Entry(typeof(UndertakingListForm)), list =>
                {
                    if (!(list is UndertakingListForm)) return;
                    var undertakings = View(list, "gridUndertaking");
                    // Single throws unless exactly one row holds the seeded undertaking.
                    undertakings.FocusedRowHandle = Enumerable.Range(0, undertakings.RowCount).Single(h => (undertakings.GetRow(h) as Undertaking)?.Id == id);
                    var products = Open<ProductUnitForm>(() => Nav(list, "navBarItemProducts"));
                    var tree = (DevExpress.XtraTreeList.TreeList)Find(products, "treeViewProductsUnit");
                    tree.FocusedNode = tree.FindNodeByKeyID(Code + "L");
                    ((DevExpress.XtraTab.XtraTabPage)Find(products, "tabPageOwner")).Show();
                    var owners = Open<UndertakingProductOwnerForm>(() => ((IButtonControl)Find(products, "btnUpdatePeriod")).PerformClick());
                    var viewOwner = View(owners, "gridOwner");
                    // The detail view is a private field read by reflection under its own
                    // spelling; if the field is not found, GetField returns null and this line
                    // throws.
                    var beneficiaries = (GridView)typeof(UndertakingProductOwnerForm).GetField("_viewBeneficiearies", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owners);
                    // Each pass removes the first beneficiary listed: C0001 out of C0001, C0002,
                    // C0003, then C0002, which leaves C0003.
                    for (int i = 0; i < 2; i++)
                    {
                        viewOwner.FocusedRowHandle = 0;
                        viewOwner.ExpandMasterRow(0, "Beneficiaries");
                        viewOwner.GridControl.FocusedView = beneficiaries;
                        beneficiaries.FocusedRowHandle = 0;
                        // The first delegate answers the confirmation box that cmdRemove raises;
                        // Pump allows 500 ms before the next pass.
                        BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { ((IButtonControl)Find(owners, "cmdRemove")).PerformClick(); Pump(500); });
                    }
                    // A row that is not a beneficiary gives a null card code rather than throwing,
                    // so it shows up in the assertion.
                    listed = Enumerable.Range(0, beneficiaries.RowCount).Select(h => (beneficiaries.GetRow(h) as UndertakingProductBeneficiary)?.CardCode).ToArray();
                    owners.Dispose();
                    products.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(listed, Is.EqualTo(new[] { "C0003" }));
            }
            finally
            {
                // Deletes the seeded undertaking by the id Add returned, whether or not the
                // assertions passed.
                AddOn.Instance.OnUi(() => { new UndertakingService(new UndertakingProductService()).Delete(DBContractOne.GetByKey<Undertaking>(id)); return true; });
            }
        }

        /// <summary>The undertaking, its unit and the unit's period of C0001 (100%) with beneficiaries C0001, C0002 and C0003.</summary>
        private static int Add()
        {
            // The undertaking is added first so its Id exists for the unit's UndertakingId; the
            // unit's single Add then goes in with its period, owner and beneficiaries attached.
            var undertaking = DBContractOne.CreateObject<Undertaking>();
            undertaking.Code = Code;
            undertaking.Name = "Empreendimento de teste";
            undertaking.Country = "BR";
            new UndertakingService(new UndertakingProductService()).Add(undertaking);
            var unit = DBContractOne.CreateObject<UndertakingProduct>();
            unit.UndertakingId = undertaking.Id; unit.Code = Code + "L"; unit.Name = "Loja"; unit.ParentCode = Code; unit.Postable = true;
            var period = DBContractOne.CreateObject<UndertakingProductPeriod>();
            period.EffectiveDateInitial = new DateTime(2027, 1, 1);
            var owner = DBContractOne.CreateObject<UndertakingProductOwner>();
            owner.CardCode = "C0001"; owner.CardName = "Loja Alfa Ltda"; owner.PercentageParticipationProduct = 100m;
            // The beneficiary shares of 30 + 30 + 40 add up to 100.
            foreach (var (card, name, share) in new[] { ("C0001", "Loja Alfa Ltda", 30m), ("C0002", "Mercado Beta SA", 30m), ("C0003", "Comercial Gama", 40m) })
            {
                var beneficiary = DBContractOne.CreateObject<UndertakingProductBeneficiary>();
                beneficiary.CardCode = card; beneficiary.CardName = name; beneficiary.PercentageParticipationRent = share;
                owner.Beneficiaries.Add(beneficiary);
            }
            period.Owners.Add(owner);
            unit.Periods.Add(period);
            new UndertakingProductService().Add(unit);
            return undertaking.Id;
        }
    }
}
