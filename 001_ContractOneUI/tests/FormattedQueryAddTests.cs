/*
 * Adds an undertaking, opens Consulta Formatada from Demonstrativo de Condomínio, and types the
 * undertaking's Id into the list's filter. It then adds a query with Novo, a name and a text, and
 * presses OK. The test reads back every query saved under that name and expects exactly one,
 * carrying the undertaking's Id. Remove runs before the undertaking is added and again in the
 * finally block, so rows left by an earlier run do not count.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DI.CondominiumStatements;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.UI.CondominiumStatements;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A formatted query added from its list (Demonstrativo de Condomínio > Consulta Formatada) filtered by
    /// an undertaking (Novo, a name and a query, OK) is saved with that undertaking, which the new form shows (its Id box
    /// stayed empty: "Empreendimento não informado").
    /// </summary>
    [TestFixture, NonParallelizable]
    public class FormattedQueryAddTests
    {
        /// <summary>
        /// Both the undertaking's code and the query's name, so Remove finds both kinds of row by
        /// this one value.
        /// </summary>
        private const string Code = "ZZFQ01";

        [Test]
        public void A_query_added_under_the_filtered_undertaking_is_saved_with_its_id()
        {
            // Clears any leftovers first, so Add's undertaking is the only one with this code.
            var undertakingId = AddOn.Instance.OnUi(() => { Remove(); return Add(); });
            try
            {
                List<FormattedQuery> saved = null;
                var outcome = AddOn.Instance.Click(Entry(typeof(CondominiumStatementListForm)), statements =>
                {
                    if (!(statements is CondominiumStatementListForm)) return;
                    // A snapshot of the forms already open, so each form this test opens is found
                    // as the one not in it.
                    var before = Application.OpenForms.Cast<Form>().ToList();
                    Nav(statements, "navBarItemImportFormattedQuery");
                    var list = Application.OpenForms.Cast<Form>().OfType<FormattedQueryListForm>().Single(f => !before.Contains(f));
                    Form form = null;
                    try
                    {
                        // The filter takes the Id as text; the form opened by Novo is expected to
                        // pick it up from here.
                        Find(list, "txtUndertaking").Text = undertakingId.ToString();
                        Nav(list, "navBarItemAdd");
                        form = Application.OpenForms.Cast<Form>().OfType<FormattedQueryForm>().Single(f => !before.Contains(f));
                        Find(form, "txtUserValidationName").Text = Code;
                        // The query uses the undertaking and reference-date parameters.
                        Find(form, "richEditQuery").Text = "SELECT @UndertakingId, @ReferenceDateInitial, @ReferenceDateFinal";
                        ((IButtonControl)Find(form, "cmdOk")).PerformClick();
                        // Read back from the database by name after OK, not from the form.
                        saved = DBContractOne.GetAll<FormattedQuery>(new KeyValuePair<string, object>(FormattedQuery.FieldsName.Name, Code));
                    }
                    finally
                    {
                        // OK may have closed and disposed the form already; disposing again is
                        // skipped then.
                        if (form != null && !form.IsDisposed) form.Dispose();
                        list.Dispose();
                    }
                });

                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // A null result, no row, or more than one row fails this, as does any other
                // undertaking Id.
                Assert.That(saved?.Select(s => s.UndertakingId), Is.EqualTo(new[] { undertakingId }));
            }
            finally
            {
                // Remove matches OnUi's Func<bool> here because it returns true.
                AddOn.Instance.OnUi(Remove);
            }
        }

        private static int Add()
        {
            var undertaking = DBContractOne.CreateObject<Undertaking>();
            undertaking.Code = Code;
            undertaking.Name = "Empreendimento de consulta";
            undertaking.StatusEnum = UndertakingStatusEnum.Available;
            undertaking.Add();
            return undertaking.Id;
        }

        /// <summary>
        /// Queries with the name are removed first, then undertakings with the code; it returns
        /// true so that it can run through OnUi.
        /// </summary>
        private static bool Remove()
        {
            foreach (var query in DBContractOne.GetAll<FormattedQuery>(new KeyValuePair<string, object>(FormattedQuery.FieldsName.Name, Code)))
                query.Remove();
            foreach (var undertaking in DBContractOne.GetAll<Undertaking>(new KeyValuePair<string, object>(Undertaking.FieldsName.Code, Code)))
                undertaking.Remove();
            return true;
        }
    }
}
