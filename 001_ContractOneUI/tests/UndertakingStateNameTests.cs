/*
 * Makes sure the state table OCST holds a state PA for both BR and US. It inserts only the rows
 * that are missing and remembers which countries it inserted. It then saves one undertaking per
 * country, each with state PA. Through the undertakings list it focuses each undertaking in turn,
 * opens it with the Edit nav item and reads the state name box. The finally block removes both
 * undertakings and deletes only the OCST rows this test added, leaving states that were already
 * there.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.UI.Undertakings;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Empreendimentos > Editar: the state's code, put in by the screen, shows the name the state's look-up gives
    /// within the screen's filter (the states of the undertaking's country): PA is Pará in BR and Pennsylvania in US (the name
    /// was searched among all the states, found two PA and showed none).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class UndertakingStateNameTests
    {
        [Test]
        public void A_reopened_undertaking_names_its_state_within_its_country()
        {
            // Keys are countries and values the name expected for PA there. The inserts, the saved
            // ids and the expected names are all enumerated from this one dictionary.
            var states = new Dictionary<string, string> { ["BR"] = "Pará", ["US"] = "Pennsylvania" };
            // The first Where keeps countries with no PA row yet; the second runs the INSERT for
            // each of those and keeps the ones where Execute reports true. ToList forces the
            // inserts inside this UI-thread call, and added then holds only the countries inserted
            // here.
            var added = AddOn.Instance.OnUi(() => states.Where(s => Scalar(@"SELECT COUNT(*) FROM ""OCST"" WHERE ""Code"" = " + Marker(0) + @" AND ""Country"" = " + Marker(1), "PA", s.Key) == 0)
                .Where(s => Execute(@"INSERT INTO ""OCST"" (""Code"", ""Country"", ""Name"") VALUES (" + Marker(0) + ", " + Marker(1) + ", " + Marker(2) + ")", "PA", s.Key, s.Value)).Select(s => s.Key).ToList());
            // One undertaking per country, and ids follows the order of states.Keys.
            var ids = AddOn.Instance.OnUi(() => states.Keys.Select(Add).ToList());
            try
            {
                var names = new List<string>();
                var outcome = AddOn.Instance.Click(Entry(typeof(UndertakingListForm)), list =>
                {
                    if (!(list is UndertakingListForm)) return;
                    var view = View(list, "gridUndertaking");
                    foreach (var id in ids)
                    {
                        // Focuses the row holding this id. Single throws if it is missing or
                        // listed twice.
                        view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => (view.GetRow(h) as Undertaking)?.Id == id);
                        var edit = Open<UndertakingForm>(() => Nav(list, "navBarItemEdit"));
                        names.Add(Find(edit, "txtStateName").Text);
                        // Disposed before the next id, so only one edit form is open at a time.
                        edit.Dispose();
                    }
                });

                // outcome.ToString() is the message, so errors raised during the clicks show on
                // failure.
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                // EqualTo compares in order, so the first name read, from the BR undertaking, must
                // be Pará and the second Pennsylvania.
                Assert.That(names, Is.EqualTo(states.Values));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    // Each saved undertaking is removed by its id.
                    ids.ForEach(id => DBContractOne.GetByKey<Undertaking>(id).Remove());
                    // All stops at the first delete that returns false. Only countries in added
                    // are touched, so PA rows that existed before the test stay.
                    return added.All(country => Execute(@"DELETE FROM ""OCST"" WHERE ""Code"" = " + Marker(0) + @" AND ""Country"" = " + Marker(1), "PA", country));
                });
            }
        }

        /// <summary>
        /// The code is ZZ672 plus the country, for example ZZ672BR, so the two undertakings differ.
        /// Both get state PA, which names a different state in each country.
        /// </summary>
        private static int Add(string country)
        {
            var undertaking = DBContractOne.CreateObject<Undertaking>();
            undertaking.Code = "ZZ672" + country;
            undertaking.Name = "Empreendimento de teste 67.2 " + country;
            undertaking.Country = country;
            undertaking.State = "PA";
            undertaking.StateRecord = Obberel.DI.eState.New;
            undertaking.Save();
            return undertaking.Id;
        }
    }
}
