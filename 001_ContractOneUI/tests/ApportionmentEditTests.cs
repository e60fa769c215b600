/*
 * Saves a new expense apportionment, opens its edit form in update mode on the UI thread and
 * checks that the initial period field is enabled. The record is removed in finally. The record's
 * id links the three UI-thread steps: Add returns it, the check reloads the record by it, and the
 * cleanup loads and removes it.
 */
using System;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments;
using ContractOne.UI.Undertakings.Products.ExpenseApportionments;
using NUnit.Framework;
using Obberel.UI;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Empreendimento > Adm. de Rateio de Despesas: an active apportionment opened for edit in the mode the
    /// list opens it in (fm_UPDATE_MODE) can be edited.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ApportionmentEditTests
    {
        [Test]
        public void An_apportionment_opened_for_edit_from_the_list_is_editable()
        {
            var id = AddOn.Instance.OnUi(Add);
            try
            {
                var periodEnabled = AddOn.Instance.OnUi(() =>
                {
                    var expApp = DBContractOne.GetByKey<ExpenseApportionment>(id);
                    // The using block disposes the form before the value leaves the lambda; Single
                    // throws if the field is missing or found twice.
                    using (var form = new ExpenseApportionmentEditForm(expApp, BoFormMode.fm_UPDATE_MODE))
                        return form.Controls.Find("txtPeriodInitial", true).Single().Enabled;
                });

                Assert.That(periodEnabled, Is.True);
            }
            finally
            {
                // The lambda returns true only so that OnUi has a result to hand back.
                AddOn.Instance.OnUi(() => { DBContractOne.GetByKey<ExpenseApportionment>(id).Remove(); return true; });
            }
        }

        /// <summary>
        /// Builds a record with a fixed item code and a one-month period in 2031, marks it new and
        /// saves it, then returns the id that Save left on it.
        /// </summary>
        private static int Add()
        {
            var expApp = DBContractOne.CreateObject<ExpenseApportionment>();
            expApp.CompanyId = 1;
            expApp.ItemCode = "ZZT333";
            expApp.PeriodInitial = new DateTime(2031, 1, 1);
            expApp.PeriodFinal = new DateTime(2031, 1, 31);
            expApp.StateRecord = Obberel.DI.eState.New;
            expApp.Save();
            return expApp.Id;
        }
    }
}
