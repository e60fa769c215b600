/*
 * Opens the new-additive form for a freshly made test contract and measures its layout: which
 * header controls lie outside the header panel, and whether the comments box is at least three
 * font lines tall. The contract is made and activated on the UI thread. The manager window is then
 * driven to focus it, and the additive form is opened and disposed inside the click callback. The
 * values captured there are asserted afterwards, and the contract is removed in finally whatever
 * the result.
 */
using System.Linq;
using ContractOne.UI.Contracts;
using DevExpress.XtraEditors;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Aditivos > Novo serviço shows every header field and an Observações box of some lines (the header's split,
    /// 122 px tall with its splitter at 880, hid the fifth row - Data, Documento de Origem, Status do Contrato - and left the
    /// box 11 px tall).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class AdditiveHeaderTests
    {
        [Test]
        public void The_service_additives_header_shows_every_field_and_the_comments_box()
        {
            var tag = AdditivePages.Tag("T63A");
            // The returned contract id is what the grid row is matched against and what the
            // cleanup removes.
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, 963101, 2, 100m)));
            string[] hidden = null;
            int box = 0, lines = 0;
            try
            {
                AddOn.Instance.Click(Entry(typeof(ContractManagerForm)), manager =>
                {
                    // The callback returns early for any window that is not the manager form.
                    if (!(manager is ContractManagerForm)) return;
                    Nav(manager, "navBarItemContractAll");
                    var contracts = View(manager, "dataGridContract");
                    // Single throws unless exactly one grid row carries the test contract's Id, so
                    // the focus lands on that contract alone.
                    contracts.FocusedRowHandle = Enumerable.Range(0, contracts.RowCount).Single(h => System.Convert.ToInt32(contracts.GetRowCellValue(h, "Id")) == contract);
                    Pump(300);
                    var form = Open<ContractAdditiveCustomerForm>(() => Nav(manager, "navBarItemNewAdditive"));
                    var header = ((SplitContainerControl)Find(form, "splitClient")).Panel1;
                    // A control counts as hidden when its bounds are not wholly inside the panel's
                    // client rectangle, so a row cut off at the bottom edge is caught even if it
                    // is partly visible.
                    hidden = header.Controls.Cast<System.Windows.Forms.Control>().Where(c => !header.ClientRectangle.Contains(c.Bounds)).Select(c => c.Name).ToArray();
                    var comments = Find(form, "txtComments");
                    box = comments.Height;
                    // Three lines of the box's own font: with a 13 px font height, the box must be
                    // at least 39 px tall.
                    lines = 3 * comments.Font.Height;
                    form.Dispose();
                });
                // The asserts run after the UI callback, on values captured inside it.
                Assert.That(hidden, Is.Empty, "header fields outside their panel");
                Assert.That(box, Is.GreaterThanOrEqualTo(lines), "the Observações box holds three lines");
            }
            finally
            {
                // Removal uses the same tag and company id the contract was made with.
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, 963101));
            }
        }
    }
}
