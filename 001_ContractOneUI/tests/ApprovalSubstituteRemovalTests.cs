using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Approvations;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Issue 112: Configuração de Aprovações > Aprovador Substituto, a saved substitute removed with Del: the removal is
    /// refused and OK keeps it (the refused row was still marked removed and the form put in Edit, so OK deleted it).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ApprovalSubstituteRemovalTests
    {
        private int _lastId;

        [SetUp]
        public void AddSubstitute() => _lastId = AddOn.Instance.OnUi(() =>
        {
            var last = Scalar(@"SELECT COALESCE(MAX(""Id""), 0) FROM ""IV_C1_ApprovalSubstitute""");
            Execute(@"INSERT INTO ""IV_C1_ApprovalSubstitute"" (""UserApprovalCode"", ""UserApprovalName"", ""UserSubstituteCode"", ""UserSubstituteName"", ""DateStart"", ""DateEnd"", ""Active"")
                VALUES ('manager', 'Manager', 'buyer', 'Comprador', " + Marker(0) + ", " + Marker(1) + ", 1)", new System.DateTime(2026, 1, 1), new System.DateTime(2099, 12, 31));
            return last;
        });

        [TearDown]
        public void Remove() => AddOn.Instance.OnUi(() =>
        {
            var ids = @"(SELECT ""Id"" FROM ""IV_C1_ApprovalSubstitute"" WHERE ""Id"" > " + Marker(0) + ")";
            Execute(@"DELETE FROM ""IV_C1_ApprovalSubstitutePlaceLog"" WHERE ""ApprovalSubstituteId"" IN " + ids, _lastId);
            Execute(@"DELETE FROM ""IV_C1_ApprovalSubstitutePlace"" WHERE ""ApprovalSubstituteId"" IN " + ids, _lastId);
            Execute(@"DELETE FROM ""IV_C1_ApprovalSubstituteLog"" WHERE ""Id"" > " + Marker(0), _lastId);
            return Execute(@"DELETE FROM ""IV_C1_ApprovalSubstitute"" WHERE ""Id"" > " + Marker(0), _lastId);
        });

        [Test]
        public void A_saved_substitute_removed_with_Del_is_kept_by_OK()
        {
            var outcome = AddOn.Instance.Click(Entry(typeof(ApprovalConfigurationForm)), form =>
            {
                if (!(form is ApprovalConfigurationForm)) return;
                var tabs = (DevExpress.XtraTab.XtraTabControl)Find(form, "tblApprovalConfiguration");
                tabs.SelectedTabPage = tabs.TabPages.Single(p => p.Name == "pageApprovalSubstitute");
                Pump(300);
                var view = View(form, "gridAppSubstPattern");
                var row = Enumerable.Range(0, view.DataRowCount).Single(r => System.Convert.ToInt32(view.GetRowCellValue(r, "Id")) > _lastId);
                ClickCell(view, "UserApprovalCode", row, "click 1 sleep 0.5 key Delete");
                Screens.Answering(null, () => ((IButtonControl)Find(form, "cmdOk")).PerformClick());
            });
            Assert.That(Names(@"SELECT ""UserSubstituteCode"" FROM ""IV_C1_ApprovalSubstitute"" WHERE ""Id"" > " + Marker(0), _lastId), Is.EqualTo(new[] { "buyer" }), outcome.ToString());
        }
    }
}
