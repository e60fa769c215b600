/*
 * Inserts two company sources and an approval pattern for the first, then copies that pattern
 * through the approval configuration screen's copy window. It checks which of the two test
 * companies the window lists and that the second company ends up with a pattern row. Rows are
 * inserted by SQL on the UI thread before the screen opens. Inside the click callback, the source
 * company, the contract place and the first effective row are focused before the copy window
 * opens. The listing and the copy are asserted afterwards, and finally deletes both ids' patterns
 * and company rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Approvals;
using ContractOne.UI.Approvations;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Configuração > Aprovação: a company's contract approval model, Copiar Para; the copy window lists the other companies
    /// (not the model's own) and OK with one ticked copies the model to it.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ApprovalPatternCopyTests
    {
        /// <summary>
        /// Source owns the inserted pattern; Target is the company the copy should reach.
        /// </summary>
        private const int Source = 967221, Target = 967222;

        [Test]
        public void The_model_is_copied_to_another_company_ticked_in_the_copy_window()
        {
            var tag = AdditivePages.Tag("T221");
            List<int> listed = null;
            try
            {
                // All stops at the first insert that returns false, and && then skips the pattern
                // insert. Each company is named by the tag followed by a dash and its id, for
                // example the tag then '-967221'.
                AddOn.Instance.OnUi(() => new[] { Source, Target }.All(id => Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1)", id, tag + "-" + id))
                    && Execute(@"INSERT INTO ""IV_C1_ApprovalPattern"" (""CompanyId"", ""PlaceId"", ""IsAuto"", ""HasRange"", ""HasSeq"", ""EffectiveDate"", ""UserName"", ""HasQuery"") VALUES (" + Marker(0) + ", 1, 1, 0, 0, CURRENT_DATE, 'manager', 0)", Source));
                var outcome = AddOn.Instance.Click(Entry(typeof(ApprovalConfigurationForm)), form =>
                {
                    if (!(form is ApprovalConfigurationForm)) return;
                    ((Obberel.UI.ComboBox)Find(form, "companyCombo")).Select(Source);
                    var places = View(form, "placeGrid");
                    // Single throws unless exactly one place row is the contract place.
                    places.FocusedRowHandle = Enumerable.Range(0, places.RowCount).Single(h => ((ApprovalPlace)places.GetRow(h)).ID == ApprovalPlaceEnum.Contract);
                    Pump(300);
                    // The first effective-date row is the model that the copy window receives.
                    View(form, "grdEffective").FocusedRowHandle = 0;
                    var copy = Open<ApprovalModelCopyForm>(() => ((IButtonControl)Find(form, "btnCopyTo")).PerformClick());
                    var rows = View(copy, "gridAppModelCopy");
                    // Only the two test ids are kept, so other companies in the database do not
                    // affect the check. A listed Source would give [Source, Target] and fail the
                    // assertion.
                    listed = Enumerable.Range(0, rows.RowCount).Select(h => ((ApprovalPatternCopy)rows.GetRow(h)).CompanySourceId).Where(id => id == Source || id == Target).ToList();
                    // The copy is attempted only when Target is listed, so a missing target fails
                    // on the listing assertion and not inside Single.
                    if (listed.Contains(Target))
                    {
                        rows.ClearSelection();
                        rows.SelectRow(Enumerable.Range(0, rows.RowCount).Single(h => ((ApprovalPatternCopy)rows.GetRow(h)).CompanySourceId == Target));
                        // OK is pressed with a check that answers any modal message box that
                        // appears; the check reports done once no modal is found.
                        BeforeWatcher(() => { var modal = Modal(); AnswerMessageBox(modal); return modal == null; }, () => ((IButtonControl)Find(copy, "cmdOk")).PerformClick());
                    }
                    // OK may already have closed and disposed the window, so it is disposed only
                    // if still alive.
                    if (!copy.IsDisposed) copy.Dispose();
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(listed, Is.EqualTo(new[] { Target }), "the copy window lists the other company, not the model's own");
                // Target's pattern rows are read back as text: exactly one row, with place 1, the
                // place the source pattern was inserted with.
                Assert.That(Names(@"SELECT ""PlaceId"" FROM ""IV_C1_ApprovalPattern"" WHERE ""CompanyId"" = " + Marker(0), Target), Is.EqualTo(new[] { "1" }), "the model copied to the company ticked");
            }
            finally
            {
                // Patterns are deleted before company sources for each id; All stops at the first
                // delete that returns false.
                AddOn.Instance.OnUi(() => new[] { Source, Target }.All(id => Execute(@"DELETE FROM ""IV_C1_ApprovalPattern"" WHERE ""CompanyId"" = " + Marker(0), id)
                    && Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), id)));
            }
        }
    }
}
