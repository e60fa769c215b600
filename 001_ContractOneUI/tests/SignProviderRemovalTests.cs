/*
 * Seeds a sign-provider request, one logged call on it and a provider whose RequestId points at
 * it, all under one id. It then opens the providers list through its menu entry, focuses that
 * provider, clicks Remove and answers the confirmation. Afterwards the test expects no screen
 * errors, no provider row and no request item left. The finally block deletes whatever remains,
 * items before their request.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.Settings.SignProviders;
using ContractOne.UI.Settings.SignProviders;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Configuração > Assinatura Digital > Provedores: a provider removed takes its test request and the request's
    /// logged calls with it.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class SignProviderRemovalTests
    {
        private const int Id = 990401;

        [Test]
        public void A_removed_provider_leaves_no_request_lines()
        {
            // The inserts are chained with && so a failed one skips those after it; the single Id
            // value serves every Marker(0), so the request, its item and the provider share
            // 990401.
            AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_SignProviderRequest"" (""Id"", ""LastRequestDate"") VALUES (" + Marker(0) + ", CURRENT_TIMESTAMP)", Id)
                && Execute(@"INSERT INTO ""IV_C1_SignProviderRequestItem"" (""Id"", ""SignProviderRequestId"", ""RequestDate"", ""Message"", ""Successful"") VALUES ("
                           + Marker(0) + ", " + Marker(0) + ", CURRENT_TIMESTAMP, 'ok', 1)", Id)
                && Execute(@"INSERT INTO ""IV_C1_SignProvider"" (""Id"", ""Name"", ""ProviderType"", ""Enviroment"", ""RequestId"") VALUES (" + Marker(0) + ", 'Provedor teste', 1, 1, " + Marker(0) + ")", Id));
            try
            {
                var outcome = AddOn.Instance.Click(Entry(typeof(SignProvidersForm)), list =>
                {
                    // The callback can be handed other forms; only the providers list is worked
                    // on.
                    if (!(list is SignProvidersForm)) return;
                    var view = View(list, "grdList");
                    // Single throws unless exactly one row carries the seeded provider, so a
                    // missing or doubled row fails the test here.
                    view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => (view.GetRow(h) as SignProvider)?.Id == Id);
                    // The watcher is set up before Remove is clicked so the confirmation it raises
                    // gets answered; the 500 ms pump lets the removal finish.
                    BeforeWatcher(() => { AnswerMessageBox(Modal()); return true; }, () => { ((IButtonControl)Find(list, "btnRemove")).PerformClick(); Pump(500); });
                });

                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(AddOn.Instance.OnUi(() => Scalar(@"SELECT COUNT(*) FROM ""IV_C1_SignProvider"" WHERE ""Id"" = " + Marker(0), Id)), Is.Zero);
                Assert.That(AddOn.Instance.OnUi(() => Scalar(@"SELECT COUNT(*) FROM ""IV_C1_SignProviderRequestItem"" WHERE ""SignProviderRequestId"" = " + Marker(0), Id)), Is.Zero);
            }
            finally
            {
                // Items go before their request; with && a delete that returns false skips the
                // ones after it.
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_SignProviderRequestItem"" WHERE ""SignProviderRequestId"" = " + Marker(0), Id)
                    && Execute(@"DELETE FROM ""IV_C1_SignProviderRequest"" WHERE ""Id"" = " + Marker(0), Id)
                    && Execute(@"DELETE FROM ""IV_C1_SignProvider"" WHERE ""Id"" = " + Marker(0), Id));
            }
        }
    }
}
