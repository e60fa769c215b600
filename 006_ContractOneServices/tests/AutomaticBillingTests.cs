/*
 * NUnit fixture that runs the services' automatic billing pass against the company database and
 * checks what happens to one instalment. SetUp saves the general settings it changes, switches
 * automatic billing on, and inserts a customer partner, a company, a classification, a contract
 * with one automatically billed line, that line's balance and apportionment, and one open
 * instalment due today. TearDown restores the settings and deletes all of these, plus any orders
 * and invoices tied to the contract. The fixture is NonParallelizable because every test rewrites
 * the shared settings and reuses the partner code C0006.
 */
using System;
using System.Linq;
using System.Threading;
using log4net.Core;
using NUnit.Framework;

namespace ContractOne.Services.Tests
{
    /// <summary>
    /// --c_automatic_billing: with automatic instalment billing on in the general settings, the open instalments due
    /// today of active customer contracts whose line bills automatically are released and billed.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class AutomaticBillingTests
    {
        private const string Setting = CompanyDb.Schema + ".\"IV_C1_Setting\"";
        private object[] _settingBefore;
        private int _company, _classification, _contract, _line, _installment;

        [SetUp]
        public void AnInstallmentDueTodayOfAPartnerWhoseInstalmentsAreReleasedGrouped()
        {
            var s = CompanyDb.Schema;
            // Indexing [0] requires at least one settings row; the two values are kept so TearDown
            // can write them back.
            _settingBefore = CompanyDb.Rows($"SELECT \"UseAutomaticInstallmentBilling\", \"DaysBeforeDueToBill\" FROM {Setting} ORDER BY \"Id\" LIMIT 1")[0];
            // Lead days of 0 line up with the instalment's DueDate of current_date, so the
            // instalment due today falls within the pass.
            CompanyDb.Execute($"UPDATE {Setting} SET \"UseAutomaticInstallmentBilling\" = 1, \"DaysBeforeDueToBill\" = 0");
            // a customer partner whose instalments are released grouped (2)
            CompanyDb.Execute($"INSERT INTO {s}.\"OCRD\" (\"CardCode\", \"CardName\", \"CardType\", \"Currency\", \"U_ReleaseInstallment\") VALUES ('C0006', 'Cliente 006', 'C', 'R$', 2)");
            // The Id is given explicitly as the current maximum plus one, e.g. 5 when the highest
            // is 4, and 1 on an empty table thanks to coalesce; the other inserts let the database
            // generate theirs.
            _company = Insert($"INSERT INTO {s}.\"IV_C1_CompanySource\" (\"Id\", \"CompanyName\", \"BusinessPlaceId\") SELECT coalesce(max(\"Id\"), 0) + 1, 'Empresa 006', 1 FROM {s}.\"IV_C1_CompanySource\" RETURNING \"Id\"");
            _classification = Insert($"INSERT INTO {s}.\"IV_C1_Classification\" (\"Name\", \"TypeId\", \"AllowBillingByC1\") VALUES ('Contratos 006', 2, 1) RETURNING \"Id\"");
            // $1 and $2 take the extra arguments in order. The contract started 30 days ago and
            // ends in a year, so today lies within its term.
            _contract = Insert($"INSERT INTO {s}.\"IV_C1_Contract\" (\"AlternateNumber\", \"ContractTypeId\", \"ContractStatusId\", \"ClassificationId\", \"CompanyId\", \"CardCode\", \"CardName\", \"Currency\", \"DateStart\", \"DateEnd\", \"DateConclusion\") " +
                               "VALUES ('T006-BILL', 2, 4, $1, $2, 'C0006', 'Cliente 006', 'R$', current_date - 30, current_date + 365, current_date + 365) RETURNING \"Id\"", _classification, _company);
            _line = Insert($"INSERT INTO {s}.\"IV_C1_ContractLine\" (\"ContractId\", \"LineNum\", \"ItemCode\", \"ItemName\", \"Quantity\", \"PriceUnit\", \"LineTotal\", \"QuantityBalance\", \"LineTotalBalance\", \"BillingType\", \"AutomaticBilling\", \"ByParticipation\") " +
                           "VALUES ($1, 0, 'SRV001', 'Servico de manutencao', 1, 1000, 1000, 1, 1000, 2, 1, 0) RETURNING \"Id\"", _contract);
            // the line's balance and its apportionment to the partner, as a contract's saving leaves them
            Insert($"INSERT INTO {s}.\"IV_C1_ContractLineBalance\" (\"ContractLineId\", \"BaseTypeId\", \"DateAdd\", \"BaseId\", \"BaseLineId\", \"QuantityIn\", \"AmountIn\", \"QuantityOut\", \"AmountOut\", \"Quantity\", \"Amount\") " +
                   "VALUES ($1, 1, now(), $2, $1, 1, 1000, 0, 0, 1, 1000) RETURNING \"Id\"", _line, _contract);
            // Usages 9 matches the SapUseId of the output model the billing test adds, and the
            // partner takes 100 percent of the line.
            Insert($"INSERT INTO {s}.\"IV_C1_Apportionment\" (\"EffectiveDate\", \"ContractId\", \"LineNum\", \"ContractLineId\", \"ItemCode\", \"ItemName\", \"PriceUnit\", \"CardCode\", \"CardName\", \"Percentage\", \"Quantity\", \"Value\", \"CompanyId\", \"Usages\", \"DateAdd\") " +
                   "VALUES (current_date - 30, $1, 1, $2, 'SRV001', 'Servico de manutencao', 1000, 'C0006', 'Cliente 006', 100, 0, 0, $3, 9, now()) RETURNING \"Id\"", _contract, _line, _company);
            // Status 1 is what the assertions call open and 2 what they call closed; BillingTypeId
            // 2 matches the line's BillingType.
            _installment = Insert($"INSERT INTO {s}.\"IV_C1_Installment\" (\"InstallmentStatusId\", \"ContractId\", \"ContractLineId\", \"ItemCode\", \"ItemName\", \"CardCode\", \"CardName\", \"DocTotal\", \"DueDate\", \"Sequence\", \"BillingTypeId\", \"Currency\") " +
                                  "VALUES (1, $1, $2, 'SRV001', 'Servico de manutencao', 'C0006', 'Cliente 006', 1000, current_date, 1, 2, 'R$') RETURNING \"Id\"", _contract, _line);
        }

        [TearDown]
        public void CleanUp()
        {
            CompanyDb.Execute($"UPDATE {Setting} SET \"UseAutomaticInstallmentBilling\" = $1, \"DaysBeforeDueToBill\" = $2", _settingBefore[0], _settingBefore[1]);
            // Lines are deleted before their heads because the line delete finds its rows through
            // the heads' DocEntry; deleting the heads first would leave the lines unmatched.
            foreach (var (head, lines) in new[] { ("ORDR", "RDR1"), ("OINV", "INV1") })
            {
                CompanyDb.Execute($"DELETE FROM {CompanyDb.Schema}.\"{lines}\" WHERE \"DocEntry\" IN (SELECT \"DocEntry\" FROM {CompanyDb.Schema}.\"{head}\" WHERE \"U_ContractId\" = $1)", _contract);
                CompanyDb.Execute($"DELETE FROM {CompanyDb.Schema}.\"{head}\" WHERE \"U_ContractId\" = $1", _contract);
            }
            // The contract goes before the classification and company its row refers to, and the
            // tax model goes before the company it belongs to.
            CompanyDb.DeleteContracts(new[] { _contract });
            CompanyDb.DeleteWithLog("IV_C1_Classification", "Id", new[] { _classification });
            CompanyDb.DeleteWithLog("IV_C1_TaxModelUser", "CompanyId", new[] { _company });
            CompanyDb.DeleteWithLog("IV_C1_CompanySource", "Id", new[] { _company });
            CompanyDb.Execute($"DELETE FROM {CompanyDb.Schema}.\"OCRD\" WHERE \"CardCode\" = 'C0006'");
        }

        /// <summary>
        /// The cast unboxes, so the statement must return an int value, such as the RETURNING "Id".
        /// </summary>
        private static int Insert(string sql, params object[] values) => (int)CompanyDb.Scalar(sql, values);

        [Test]
        public void An_instalment_of_a_partner_released_grouped_is_left_open()
        {
            // When the partner's instalments are released grouped (2), the instalment is not
            // released. The pass must give exactly one warning naming this instalment and
            // contract, and the status must stay 1.
            var warnings = Services.RunPass("--c_automatic_billing", "ExecutarFaturamentoAutomatico", Level.Warn);

            Assert.That(warnings, Has.Count.EqualTo(1).And.Some.Contains($"Parcela Nº [{_installment}] do contrato [{_contract}] não foi liberada"));
            Assert.That(CompanyDb.Scalar($"SELECT \"InstallmentStatusId\" FROM {CompanyDb.Schema}.\"IV_C1_Installment\" WHERE \"Id\" = $1", _installment), Is.EqualTo(1), "open");
        }

        /// <summary>
        /// The null case has its own test name so that it is reported separately from the case with
        /// 1.
        /// </summary>
        [TestCase(1), TestCase(null, TestName = "An_instalment_of_a_partner_with_no_release_type_is_released_and_billed_as_simply")]
        [Apartment(ApartmentState.STA)] // the service runs its passes on an STA thread (the DI API needs one)
        public void An_instalment_of_a_partner_released_simply_is_released_and_billed(int? releaseType)
        {
            var s = CompanyDb.Schema;
            // released simply (1) or not set (as the seed's partners), with payment terms as every ERP partner has them
            CompanyDb.Execute($"UPDATE {s}.\"OCRD\" SET \"U_ReleaseInstallment\" = $1, \"GroupNum\" = 1 WHERE \"CardCode\" = 'C0006'", releaseType);
            // the company's output model by usage (the billing's sequence)
            CompanyDb.Execute($"INSERT INTO {s}.\"IV_C1_TaxModelUser\" (\"CompanyId\", \"SapUseId\", \"SeqCode\") VALUES ($1, 9, -1)", _company);

            var warnings = Services.RunPass("--c_automatic_billing", "ExecutarFaturamentoAutomatico", Level.Warn);

            // With the partner released simply or left unset, and with an output model for usage
            // 9, the pass raises no warning.
            Assert.That(warnings, Is.Empty);
            Assert.That(CompanyDb.Scalar($"SELECT \"InstallmentStatusId\" FROM {s}.\"IV_C1_Installment\" WHERE \"Id\" = $1", _installment), Is.EqualTo(2), "closed");
            // One sales order joined to one invoice on the same instalment id. count(*) comes back
            // as a 64-bit value, hence the comparison with 1L.
            Assert.That(CompanyDb.Scalar($"SELECT count(*) FROM {s}.\"ORDR\" o JOIN {s}.\"OINV\" i ON i.\"U_InstallmentId\" = o.\"U_InstallmentId\" WHERE o.\"U_InstallmentId\" = $1", _installment), Is.EqualTo(1L), "its sales order and invoice");
        }
    }
}
