/*
 * Gives company 967211 an approval model with query-based approval and a single range carrying a
 * query. It then adds a provider contract through AdditivePages and reads the stored status. The
 * finally removes every contract with the tag as alternate number, then the range and pattern,
 * then the classification and company rows.
 */
using System.Linq;
using ContractOne.DI.Contracts;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// A provider contract saved (through the contract service, as its screen saves it) for a company whose contract approval
    /// model goes by query: a query that returns no row for the contract takes it out of the range, so it is approved.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ContractApprovalQueryTests
    {
        private const int CompanyId = 967211;
        /// <summary>
        /// The query matches only a contract whose CardCode is FOR000011. AddProviderContract makes
        /// F0001 contracts, so the query yields no row.
        /// </summary>
        private const string Query = @"SELECT 1 AS ""result"" FROM ""IV_C1_Contract"" T0 WHERE T0.""Id"" = @documentId AND T0.""CardCode"" = 'FOR000011'";

        [Test]
        public void A_contract_whose_approval_query_returns_no_row_is_saved_approved()
        {
            var tag = AdditivePages.Tag("T211");
            try
            {
                // The range is inserted by INSERT … SELECT from the pattern just added, so its
                // PatternId is that pattern's generated Id. The && runs it only after the pattern
                // insert reports success, and the tag goes in as the range's Description.
                AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_ApprovalPattern"" (""CompanyId"", ""PlaceId"", ""IsAuto"", ""HasRange"", ""HasSeq"", ""EffectiveDate"", ""UserName"", ""HasQuery"") VALUES (" + Marker(0) + ", 1, 0, 0, 1, CURRENT_DATE, 'manager', 1)", CompanyId)
                    && Execute(@"INSERT INTO ""IV_C1_ApprovalPatternRange"" (""PatternId"", ""AnyValue"", ""InitialValue"", ""EndValue"", ""ApprovalRangeTypeId"", ""ApprovalByQuery"", ""Description"", ""Query"", ""WtmCode"", ""ContractTypeId"") SELECT ""Id"", 0, 0, 0, 0, 1, " + Marker(1) + ", " + Marker(2) + @", 0, 1 FROM ""IV_C1_ApprovalPattern"" WHERE ""CompanyId"" = " + Marker(0), CompanyId, tag, Query));
                AddOn.Instance.OnUi(() => AdditivePages.AddProviderContract(tag, CompanyId));
                // Names returns the column's values as text, so the status is compared with the
                // Approved enum's number as a string.
                Assert.That(Names(@"SELECT ""ContractStatusId"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), tag), Is.EqualTo(new[] { ((int)ContractStatusEnum.Approved).ToString() }));
            }
            finally
            {
                AddOn.Instance.OnUi(() =>
                {
                    // ToList reads all ids before Remove starts deleting.
                    foreach (var id in Rows(@"SELECT ""Id"" FROM ""IV_C1_Contract"" WHERE ""AlternateNumber"" = " + Marker(0), tag).Select(System.Convert.ToInt32).ToList()) AdditivePages.Remove(id, tag, CompanyId);
                    // Remove with id 0 still deletes the classification named by the tag and the
                    // company row, which covers a run where no contract was saved.
                    return Execute(@"DELETE FROM ""IV_C1_ApprovalPatternRange"" WHERE ""PatternId"" IN (SELECT ""Id"" FROM ""IV_C1_ApprovalPattern"" WHERE ""CompanyId"" = " + Marker(0) + ")", CompanyId)
                        && Execute(@"DELETE FROM ""IV_C1_ApprovalPattern"" WHERE ""CompanyId"" = " + Marker(0), CompanyId) && AdditivePages.Remove(0, tag, CompanyId);
                });
            }
        }
    }
}
