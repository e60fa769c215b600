/*
 * Checks that owner percentages retyped for an already saved period reach the database. Add builds
 * an undertaking, its unit and one period with two owners straight through the services and
 * returns the undertaking id and the period id. The test then walks the undertaking list, the
 * products window and the owners window on the UI thread. It reads that period's owners back in
 * card code order, and its finally block deletes the undertaking through its service whatever the
 * outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.DI.Undertakings.Services;
using ContractOne.UI.Undertakings;
using ContractOne.UI.Undertakings.Products.UndertakingProducts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Empreendimento > Adm. Produtos, tab Proprietário: a saved period's owners (60/40) typed as 40/60 in Atualizar Período,
    /// Atualizar and Yes, OK, then the product's Atualizar: the new shares are stored (the period itself was unchanged, and
    /// its save stopped there, before the owners were written).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ProductPeriodOwnersSaveTests
    {
        /// <summary>
        /// Code keys the undertaking, and with "L" appended it keys the unit, so the tree node
        /// searched below is the unit that Add created.
        /// </summary>
        private const string Code = "ZZPO1";

        [Test]
        public void Owner_shares_changed_in_a_saved_period_are_stored()
        {
            var ids = AddOn.Instance.OnUi(Add);
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(UndertakingListForm)), list =>
                {
                    if (!(list is UndertakingListForm)) return;
                    var undertakings = View(list, "gridUndertaking");
                    // Single fails the test unless exactly one list row holds the undertaking
                    // whose id Add returned in ids[0].
                    undertakings.FocusedRowHandle = Enumerable.Range(0, undertakings.RowCount).Single(h => (undertakings.GetRow(h) as Undertaking)?.Id == ids[0]);
                    var products = Open<ProductUnitForm>(() => Nav(list, "navBarItemProducts"));
                    var tree = (DevExpress.XtraTreeList.TreeList)Find(products, "treeViewProductsUnit");
                    tree.FocusedNode = tree.FindNodeByKeyID(Code + "L");
                    ((DevExpress.XtraTab.XtraTabPage)Find(products, "tabPageOwner")).Show();
                    var owners = Open<UndertakingProductOwnerForm>(() => ((IButtonControl)Find(products, "btnUpdatePeriod")).PerformClick());
                    // Rows 0 and 1 get 40 and 60, the reverse of the 60/40 that Add stored, so an
                    // unchanged save would read back 60 then 40.
                    TypeCell(View(owners, "gridOwner"), 0, UndertakingProductOwner.FieldsName.PercentageParticipationProduct, 40m);
                    TypeCell(View(owners, "gridOwner"), 1, UndertakingProductOwner.FieldsName.PercentageParticipationProduct, 60m);
                    // The first OK press runs under the watcher, which answers the message box it
                    // raises; the second OK press follows without one.
                    BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => ((IButtonControl)Find(owners, "cmdOk")).PerformClick());
                    ((IButtonControl)Find(owners, "cmdOk")).PerformClick();
                    ((IButtonControl)Find(products, "btnSave")).PerformClick();
                    products.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // Every owner carrying the period id from ids[1] is read, and the shares are
                // ordered by card code, so C0001 then C0002 must give 40 then 60.
                var shares = AddOn.Instance.OnUi(() => DBContractOne.GetAll<UndertakingProductOwner>(new KeyValuePair<string, object>(
                    UndertakingProductOwner.FieldsName.UndertakingProductPeriodId, ids[1])).OrderBy(o => o.CardCode).Select(o => o.PercentageParticipationProduct).ToList());
                Assert.That(shares, Is.EqualTo(new[] { 40m, 60m }));
            }
            finally
            {
                // Runs even when the window steps or an assertion failed, deleting the undertaking
                // fetched by the id that Add returned.
                AddOn.Instance.OnUi(() => { new UndertakingService(new UndertakingProductService()).Delete(DBContractOne.GetByKey<Undertaking>(ids[0])); return true; });
            }
        }

        /// <summary>The undertaking (with its title), its unit and the unit's period of C0001 at 60% and C0002 at 40%.</summary>
        private static int[] Add()
        {
            var undertaking = DBContractOne.CreateObject<Undertaking>();
            undertaking.Code = Code;
            undertaking.Name = "Empreendimento de teste";
            undertaking.Country = "BR";
            new UndertakingService(new UndertakingProductService()).Add(undertaking);
            var unit = DBContractOne.CreateObject<UndertakingProduct>();
            unit.UndertakingId = undertaking.Id; unit.Code = Code + "L"; unit.Name = "Loja"; unit.ParentCode = Code; unit.Postable = true;
            var period = DBContractOne.CreateObject<UndertakingProductPeriod>();
            period.EffectiveDateInitial = new DateTime(2027, 1, 1);
            foreach (var (card, name, share) in new[] { ("C0001", "Loja Alfa Ltda", 60m), ("C0002", "Mercado Beta SA", 40m) })
            {
                var owner = DBContractOne.CreateObject<UndertakingProductOwner>();
                owner.CardCode = card; owner.CardName = name; owner.PercentageParticipationProduct = share;
                period.Owners.Add(owner);
            }
            unit.Periods.Add(period);
            // The period and its owners are attached before this single Add call on the unit, and
            // period.Id is read only after it.
            new UndertakingProductService().Add(unit);
            return new[] { undertaking.Id, period.Id };
        }
    }
}
