/*
 * Drives three additive screens opened from the contract manager's Aditivos links. Each test
 * checks what its screen shows and what is stored once the screen's OK approves the additive.
 * Every test builds an active contract through AdditivePages, then runs OnManager with a callback
 * that reads and fills the new ContractAdditiveForm. It asserts on the returned outcome's errors
 * and on rows read back with Read. AdditivePages.Remove runs in every finally, so a failed
 * assertion still leaves the contract, its additives, its classification and its company row
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.UI.Contracts;
using ContractOne.UI.Contracts.Additivies;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using Obberel.DI;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>Aditivos > Nova data with only the conclusion date typed keeps the contract's end date, and shows it.</summary>
    [TestFixture, NonParallelizable]
    public class AdditiveDatePageTests
    {
        [Test]
        public void A_conclusion_date_typed_alone_keeps_the_contracts_end_date()
        {
            // Remove deletes the classification named by this tag and the company row 952101, so
            // both values are passed to it again in finally.
            var tag = AdditivePages.Tag("T52D");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, 952101, 2, 100m)));
            // The test holds the stored DateEnd to twelve months from today. The conclusion date
            // typed below, nine months out, lies before it.
            var end = DateTime.Today.AddMonths(12);
            object shownEnd = null;
            try
            {
                var outcome = AdditivePages.OnManager(contract, "navBarItemNewAdditiveData", form =>
                {
                    // This is read before anything is typed, so it captures the end date the
                    // screen loaded from the contract, not one derived from the input.
                    shownEnd = Convert.ToDateTime(((DevExpress.XtraEditors.BaseEdit)Find(form, "oldDateTimeDateEnd")).EditValue);
                    Type(form, "newDateEditDateTime", DateTime.Today.AddMonths(9));
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(shownEnd, Is.EqualTo(end), "the contract's current end date shown");
                // Read turns DateTime values into yyyy-MM-dd text, so the expected dates are
                // formatted the same way. DateConclusion must equal the typed date, and DateEnd
                // must stay as it was.
                Assert.That(AdditivePages.Read(@"SELECT ""DateConclusion"" FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), contract),
                    Is.EqualTo(new[] { DateTime.Today.AddMonths(9).ToString("yyyy-MM-dd") }), "the typed conclusion date, set on approval");
                Assert.That(AdditivePages.Read(@"SELECT ""DateEnd"" FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), contract),
                    Is.EqualTo(new[] { end.ToString("yyyy-MM-dd") }), "the end date kept");
            }
            finally
            {
                // This runs on the UI thread like the setup, and in finally, so the rows go even
                // when an assertion above failed.
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, 952101));
            }
        }
    }

    /// <summary>
    /// Aditivos > Novo reajuste lists the contract's lines on its Ajuste page; OK with no % Aditivo is refused, and a %
    /// then typed on one line readjusts it on approval.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class AdditiveReadjustmentPageTests
    {
        [Test]
        public void A_percent_typed_on_one_line_of_the_ajuste_page_after_a_refused_OK_readjusts_it()
        {
            var tag = AdditivePages.Tag("T52R");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AdditivePages.AddProviderContract(tag, 952201)));
            var listed = new List<string>();
            try
            {
                // The callback presses OK once itself before typing anything. OnManager presses OK
                // again after the callback returns, so that second, approving click sees the 10%
                // typed on the first line.
                var outcome = AdditivePages.OnManager(contract, "navBarItemNewAdditiveAdjust", form =>
                {
                    ((IButtonControl)Find(form, "cmdOK")).PerformClick(); // no % typed: refused
                    // This gives the refused OK time to be handled before the Ajuste page's grid
                    // is read.
                    Pump(300);
                    var page = Find(form, "readjustedPage");
                    // Single demands exactly one grid on the page and throws if the page holds
                    // none or several.
                    var view = (GridView)All(page).OfType<GridControl>().Single().MainView;
                    listed.AddRange(Enumerable.Range(0, view.RowCount).Select(h => Convert.ToString(view.GetRowCellValue(h, ContractAdditiveLine.FieldsName.ItemCode))));
                    // Row 0 is SRV001, the first line AddProviderContract adds; SRV002 gets no
                    // percent.
                    TypeCell(view, 0, ContractAdditiveLine.FieldsName.AdditivePercent, 10m);
                });
                // Exactly one error is expected, the refusal from the first OK; the second OK must
                // pass without adding another.
                Assert.That(outcome.Errors.Select(e => e.Text), Has.Exactly(1).Items.And.All.Contains("Não há linha com [% Aditivo] informado para o aditivo de reajuste."), outcome.ToString());
                Assert.That(listed, Is.EqualTo(new[] { "SRV001", "SRV002" }), "the contract's lines on the Ajuste page");
                // Each additive line comes back as ItemCode/percent/status, e.g. SRV001/10.00/
                // followed by the Approved enum's number. The test expects only the line given a
                // percent to become an additive line.
                Assert.That(AdditivePages.Read(@"SELECT l.""ItemCode"" || '/' || ROUND(l.""AdditivePercent"", 2) || '/' || a.""StatusId"" FROM ""IV_C1_ContractAdditiveLine"" l JOIN ""IV_C1_ContractAdditive"" a ON a.""Id"" = l.""ContractAdditiveId"" WHERE a.""ContractId"" = " + Marker(0), contract),
                    Is.EqualTo(new[] { "SRV001/10.00/" + (int)ContractStatusEnum.Approved }), "the readjusted line, approved");
                // Each line starts at 2 x 100 = 200.00. A 10% readjustment gives SRV001 200 x 1.10
                // = 220.00, while SRV002 stays at 200.00.
                Assert.That(AdditivePages.Read(@"SELECT ""ItemCode"" || '/' || ROUND(""LineTotalBalance"", 2) FROM ""IV_C1_ContractLine"" WHERE ""ContractId"" = " + Marker(0) + @" ORDER BY ""LineNum""", contract),
                    Is.EqualTo(new[] { "SRV001/220.00", "SRV002/200.00" }), "the readjusted line's balance");
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, 952201));
            }
        }
    }

    /// <summary>Aditivos > Alteração de PN looks the new partner's code up and keeps the old partner; approved, the contract carries the new one.</summary>
    [TestFixture, NonParallelizable]
    public class AdditivePartnerChangePageTests
    {
        [Test]
        public void A_new_partner_typed_by_code_shows_its_name_and_becomes_the_contracts()
        {
            var tag = AdditivePages.Tag("T52P");
            var contract = AddOn.Instance.OnUi(() => AdditivePages.Activate(AddMaterialContract(tag, 952401, 2, 100m)));
            string shown = null;
            try
            {
                var outcome = AdditivePages.OnManager(contract, "navBarItemAdditiveBusinessPartner", form =>
                {
                    // The description field is read right after Type returns, so the partner's
                    // name must already have been looked up by then.
                    Type(form, "txtNewBusPartnerCode", "C0002");
                    shown = Find(form, "txtNewBusPartnerDesc").Text;
                });
                Assert.That(outcome.Errors, Is.Empty, outcome.ToString());
                Assert.That(shown, Is.EqualTo("Mercado Beta SA"), "the new partner's name");
                // The additive row keeps both partners as OldCode/OldName/NewCode/NewName, with
                // the old pair being the contract's partner before the change.
                Assert.That(AdditivePages.Read(@"SELECT p.""OldCardCode"" || '/' || p.""OldCardName"" || '/' || p.""NewCardCode"" || '/' || p.""NewCardName"" FROM ""IV_C1_AdditiveBusinessPartner"" p JOIN ""IV_C1_ContractAdditive"" a ON a.""Id"" = p.""ContractAdditiveId"" WHERE a.""ContractId"" = " + Marker(0), contract),
                    Is.EqualTo(new[] { "C0001/Loja Alfa Ltda/C0002/Mercado Beta SA" }), "the old and the new partner");
                // After approval, the contract row itself must carry the new partner.
                Assert.That(AdditivePages.Read(@"SELECT ""CardCode"" || '/' || ""CardName"" FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), contract),
                    Is.EqualTo(new[] { "C0002/Mercado Beta SA" }), "the contract's partner on approval");
            }
            finally
            {
                AddOn.Instance.OnUi(() => AdditivePages.Remove(contract, tag, 952401));
            }
        }
    }

    /// <summary>What the additive page tests share: an active contract, its additive opened from Contratos' Aditivos links, its rows removed.</summary>
    internal static class AdditivePages
    {
        /// <summary>
        /// This is the prefix, a dash, and the first eight hex digits of a new GUID ("N" format has
        /// no dashes), e.g. T52D- followed by eight characters, so each run gets its own names.
        /// </summary>
        internal static string Tag(string prefix) => prefix + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>The contract activated (Ativar is another screen's job); its id.</summary>
        internal static int Activate(Contract contract)
        {
            // This sets the status straight in the table. Marker(0) and Marker(1) take the status
            // and the id passed after the SQL, in that order.
            Execute(@"UPDATE ""IV_C1_Contract"" SET ""ContractStatusId"" = " + Marker(0) + @" WHERE ""Id"" = " + Marker(1), (int)ContractStatusEnum.Active, contract.Id);
            return contract.Id;
        }

        /// <summary>A provider contract of F0001 with an SRV001 and an SRV002 line (2 x 100, one monthly instalment, SRV002's initial measurement given), added through the contract service.</summary>
        internal static Contract AddProviderContract(string tag, int companyId, decimal initialMeasurement = 0m)
        {
            // The company row is named by the tag and placed on business place 1. Remove deletes
            // it by id, so each test passes its own company id.
            Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", " + Marker(1) + ", 1)", companyId, tag);
            var classification = DBContractOne.CreateObject<Classification>();
            classification.Name = tag; classification.TypeEnum = ClassificationTypeEnum.Buy;
            classification.Add();
            var contract = DBContractOne.CreateObject<Contract>();
            // This is a provider contract of F0001 under a Buy classification named by the tag.
            // The tag is also the alternate number other tests look contracts up by.
            contract.CardCode = "F0001"; contract.CardName = "Construtora Gama Ltda"; contract.ContractTypeEnum = ContractTypeEnum.Provider; contract.ClassificationId = classification.Id;
            // DateStart is today; DateEnd and DateConclusion are both twelve months from today.
            contract.AlternateNumber = tag; contract.Currency = "R$"; contract.GroupNum = 1; contract.CompanyId = companyId; contract.DateStart = DateTime.Today; contract.DateEnd = contract.DateConclusion = DateTime.Today.AddMonths(12);
            foreach (var item in new[] { "SRV001", "SRV002" })
            {
                // LineNum is counted from the list, so the lines get 1 and 2. Each line is 2 x 100
                // with one monthly instalment, due in a month.
                var line = new ContractLine
                {
                    LineNum = contract.Lines.Count + 1, ItemCode = item, Quantity = 2, PriceUnit = 100m, MeasureUnitId = "h", UsageId = 9, WhsCode = "01",
                    MeasurementByEnum = MeasurementByEnum.ByValue, BillingTypeEnum = BillingTypeEnum.Installment, RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly,
                    DueDateBase = DateTime.Today.AddMonths(1), InstallmentsTotal = 1
                };
                // With the default 0, no line gets an initial balance; a nonzero value goes to
                // SRV002 only.
                if (item == "SRV002" && initialMeasurement != 0m) line.InicialBalance = initialMeasurement;
                contract.Lines.Add(line);
                // Instalments are refreshed after the line is in the contract's list, with its
                // dates, billing type and instalment count already set.
                line.RefreshInstallments();
            }
            // Fields are validated against the current settings before the service saves the
            // contract.
            contract.ValidFields(ContractOne.DI.Settings.Setting.GetSetting());
            // The contract is saved through the contract service, so what the service applies on
            // Add, such as the approval model, takes effect here.
            AppContractOneKernel.Resolve<IContractService>(new object()).Add(contract);
            return contract;
        }

        /// <summary>
        /// Contratos from its menu, the contract focused, the Aditivos link pressed; the additive's screen is filled by the
        /// action and its OK pressed (the additive approved with no approval sequence in force).
        /// </summary>
        internal static ClickOutcome OnManager(int contract, string link, Action<Form> fill) =>
            OnContractManager(contract, manager =>
            {
                // This is a snapshot of the open forms before the link is pressed; the additive
                // form the link opens is the ContractAdditiveForm not in this list.
                var before = Application.OpenForms.Cast<Form>().ToList();
                Nav(manager, link);
                Pump(1000);
                // Single throws if the link opened no new additive form, or more than one.
                var form = Application.OpenForms.OfType<ContractAdditiveForm>().Single(f => !before.Contains(f));
                try
                {
                    fill(form);
                    ((IButtonControl)Find(form, "cmdOK")).PerformClick();
                    Pump(500);
                }
                finally
                {
                    // OK may already have disposed the form; if not, it is disposed here so it
                    // does not linger into the next test.
                    if (!form.IsDisposed) form.Dispose();
                }
            });

        /// <summary>
        /// This runs the query on the UI thread and turns each value into text: dates as
        /// yyyy-MM-dd, everything else through Convert.ToString. Tests then compare plain string
        /// lists.
        /// </summary>
        internal static List<string> Read(string sql, params object[] values) => AddOn.Instance.OnUi(() => Rows(sql, values).Select(v => v is DateTime d ? d.ToString("yyyy-MM-dd") : Convert.ToString(v)).ToList());

        /// <summary>The contract's rows (its additives' and every table's that keeps a contract id), its classification and company.</summary>
        internal static bool Remove(int id, string tag, int companyId)
        {
            // Tables are found by their key column's name in the catalogue view TABLE_COLUMNS,
            // within the company database's schema.
            var schema = Connection.Instance.ConnectionParameter.CompanyDb;
            // This is a subquery for the contract's additive ids, reused in each delete of the
            // first loop.
            var additives = @"(SELECT ""Id"" FROM ""IV_C1_ContractAdditive"" WHERE ""ContractId"" = " + Marker(0) + ")";
            // Tables keyed by ContractAdditiveId go first. The subquery reads
            // IV_C1_ContractAdditive, whose rows the ContractId loop below deletes, and after that
            // it would match nothing.
            foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractAdditiveId'", schema).Cast<string>())
                Execute($@"DELETE FROM ""{table}"" WHERE ""ContractAdditiveId"" IN " + additives, id);
            foreach (var table in Rows("SELECT TABLE_NAME FROM TABLE_COLUMNS WHERE SCHEMA_NAME = " + Marker(0) + " AND COLUMN_NAME = 'ContractId'", schema).Cast<string>())
                Execute($@"DELETE FROM ""{table}"" WHERE ""ContractId"" = " + Marker(0), id);
            // The contract log and the contract go only after every table that refers to the
            // contract id.
            Execute(@"DELETE FROM ""IV_C1_ContractLog"" WHERE ""Id"" = " + Marker(0), id);
            Execute(@"DELETE FROM ""IV_C1_Contract"" WHERE ""Id"" = " + Marker(0), id);
            // Classification rows are matched by Name, which is the tag, not by id.
            Execute(@"DELETE FROM ""IV_C1_ClassificationLog"" WHERE ""Name"" = " + Marker(0), tag);
            Execute(@"DELETE FROM ""IV_C1_Classification"" WHERE ""Name"" = " + Marker(0), tag);
            // Only the last delete's result is returned; callers chain it with && in their
            // cleanups.
            return Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), companyId);
        }
    }
}
