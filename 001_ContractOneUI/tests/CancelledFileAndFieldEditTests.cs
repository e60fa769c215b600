using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.UI.Measurements;
using ContractOne.UI.Migration;
using ContractOne.UI.Undertakings;
using IxreNia.UI.Undertakings;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Campos de usuário, a new field (as the screen's add makes it) in a company with no user tables: the
    /// creation window opens (it read the first user table and failed), and a description changed after the first
    /// insert click is the one the field gets (the window stayed in Find mode, so the next click closed it with the
    /// first description).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class UserFieldCreationEditTests
    {
        [Test]
        public void A_description_changed_after_the_first_insert_click_is_kept()
        {
            string description = null;
            var outcome = AddOn.Instance.Click(Entry(typeof(UserFieldForm)), screen =>
            {
                if (!(screen is UserFieldForm)) return;
                var line = DBContractOne.GetAll<UserFieldDocument>().SelectMany(d => { d.FillLines(); return d.Lines; }).First();
                var field = DBContractOne.CreateObject<UserFieldD>();
                field.SboTableName = line.DocTableName;
                field.UFDocLineId = line.Id;
                field.StateRecord = Obberel.DI.eState.Insert;
                field.DocumentLineType = line.TypeEnum;
                field.DocumentType = (ApprovalPlaceEnum)line.UserFieldDocId;
                var form = new UserFieldCreationForm(field);
                try
                {
                    form.Show();
                    Pump(300);
                    Type(form, "editTextName", "T1126");
                    Type(form, "editTextSize", "10");
                    Type(form, "editTextDesc", "Primeira");
                    ((IButtonControl)Find(form, "btnAdd")).PerformClick();
                    Type(form, "editTextDesc", "Segunda");
                    ((IButtonControl)Find(form, "btnAdd")).PerformClick();
                    if (!form.IsDisposed) ((IButtonControl)Find(form, "btnAdd")).PerformClick();
                    description = form.UserField.FieldDescription;
                }
                finally
                {
                    if (!form.IsDisposed) form.Dispose();
                }
            });
            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            Assert.That(description, Is.EqualTo("Segunda"));
        }
    }

    /// <summary>
    /// Empreendimentos, the sheet import wizard: the file dialogs of the still empty undertakings and products
    /// boxes cancelled show no error (the pages after them were still filled from the empty name, whose sheets could not
    /// be read).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class UndertakingWizardFileCancelTests
    {
        [Test]
        public void Cancelling_the_file_dialog_of_an_empty_box_shows_no_error()
        {
            var outcome = AddOn.Instance.Click(Entry(typeof(UndertakingListForm)), screen =>
            {
                if (!(screen is UndertakingListForm)) return;
                var wizard = new UndertakingWizard();
                try
                {
                    wizard.Show();
                    Pump(300);
                    // the add-on's watcher closes each file dialog unanswered, as a user's Cancel
                    foreach (var box in new[] { "txtFileUndertaking", "txtFileProduct" })
                        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find(wizard, box), new object[] { EventArgs.Empty });
                    Pump(300);
                }
                finally
                {
                    wizard.Dispose();
                }
            });
            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
            Assert.That(outcome.Modals.Count, Is.EqualTo(2), outcome.ToString());
        }
    }

    /// <summary>
    /// A measurement line's taxes (the window its tax button opens on a measurement pending approval): a click on
    /// the new item row's tax code shows no error (the screen's ShowingEditor read the code of the row's tax, and the new
    /// row has none).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MeasurementLineTaxNewRowTests
    {
        [Test]
        public void A_click_on_the_new_row_of_the_line_taxes_shows_no_error()
        {
            var outcome = AddOn.Instance.Click(Entry(typeof(MeasurementImportForm)), screen =>
            {
                if (!(screen is MeasurementImportForm)) return;
                var measurement = DBContractOne.CreateObject<Measurement>();
                measurement.StatusEnum = MeasurementStatusEnum.PendingApproved;
                var form = new MeasurementLineTaxForm(new ObservableCollection<MeasurementLineTax>(), DBContractOne.CreateObject<CompanySource>(), measurement);
                try
                {
                    form.Show();
                    Pump(300);
                    var view = View(form, "taxGrid");
                    Screens.Click(view, view.RowCount, MeasurementLineTax.FieldsName.WtCode);
                }
                finally
                {
                    form.Dispose();
                }
            });
            Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
        }
    }
}
