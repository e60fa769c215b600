/*
 * Adds an undertaking under a fresh code, opens a new contract, picks that undertaking in the
 * dialog that the contract's undertakings button opens, and reads the contract's undertakings
 * grid. Each visible column is read with its value in row 0, and the assertion fixes both which
 * columns show and their order. The undertaking is deleted in the finally block, even when the
 * screen fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.UI.Undertakings;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A grid bound to the add-on's records with no columns set (Contratos > Novo, Produtos, its undertakings) shows
    /// the records' fields, not the record's plumbing (table, state, log, database).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class EntityGridColumnsTests
    {
        [Test]
        public void A_contracts_undertakings_grid_shows_their_fields_only()
        {
            // "E" plus six hex digits of a new Guid gives each run its own code, so the Single
            // below finds this undertaking and no other.
            var code = "E" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Set inside the screen's callback and read after it; it stays null if the grid is
            // never reached, and then the assertion fails.
            string[] columns = null;
            // The returned Id is both the value expected in UndertakingId and the row the finally
            // block deletes.
            var id = AddOn.Instance.OnUi(() => { var undertaking = DBContractOne.CreateObject<Undertaking>(); undertaking.Code = undertaking.Name = code; undertaking.Country = "BR"; undertaking.Add(); return undertaking.Id; });
            try
            {
                OnNewContract(form => AddOn.Instance.OnUi(() =>
                {
                    // Registered before the button is clicked, so the handler runs when the
                    // selection dialog shows.
                    WhenShown<UndertakingSelectionForm>(form, pick =>
                    {
                        var list = View(pick, "gridUndertaking");
                        list.ClearSelection();
                        // Single throws if no row, or more than one, carries the code;
                        // ClearSelection first leaves this row as the only one picked.
                        list.SelectRow(Enumerable.Range(0, list.RowCount).Single(h => Convert.ToString(list.GetRowCellValue(h, "Code")) == code));
                        ((IButtonControl)Find(pick, "cmdOk")).PerformClick();
                    });
                    ((IButtonControl)Find(form, "btnContractUndertakings")).PerformClick();
                    var view = View(form, "gridCntUndertaking");
                    // Gives entries such as "UndertakingCode=E1a2b3c"; any extra visible column
                    // adds an entry and breaks the equality.
                    columns = view.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Where(c => c.Visible).Select(c => c.FieldName + "=" + view.GetRowCellValue(0, c)).ToArray();
                    return true;
                }));
            }
            finally
            {
                // The Id goes in as a parameter behind the marker, not as text in the SQL.
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_Undertaking"" WHERE ""Id"" = " + Marker(0), id));
            }
            // Id and ContractId are expected at 0 on the unsaved new contract's line.
            Assert.That(columns, Is.EqualTo(new[] { "Id=0", "ContractId=0", "UndertakingId=" + id, "UndertakingCode=" + code, "DistributionPrct=0" }));
        }
    }
}
