using System.Linq;
using ContractOne.UI.Approvations;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Aprovações de Compras, Requisições: a requester is looked up only once a company is chosen, as the project and
    /// contract look-ups beside it are (with no company the requester was found all the same).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class RequesterLookUpCompanyTests
    {
        private const int CompanyId = 981221;

        [Test]
        public void A_requester_typed_with_no_company_is_refused_and_found_once_one_is_chosen()
        {
            string withoutCompany = null, withCompany = null;
            try
            {
                AddOn.Instance.OnUi(() => Execute(@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyName"", ""BusinessPlaceId"") VALUES (" + Marker(0) + ", 'Solicitantes', 1)", CompanyId));
                var outcome = AddOn.Instance.Click(Entry(typeof(ApprovalForm)), form =>
                {
                    if (!(form is ApprovalForm)) return;
                    Type(form, "requesterIdEdit", "1");
                    withoutCompany = Find(form, "requesterNameEdit").Text;
                    Type(form, "companyIdEdit", CompanyId.ToString());
                    Type(form, "requesterIdEdit", "1");
                    withCompany = Find(form, "requesterNameEdit").Text;
                });
                Assert.That(outcome.Errors.Select(e => e.Text), Has.Some.Contains("Empresa não selecionada"), outcome.ToString());
                Assert.That((withoutCompany, withCompany), Is.EqualTo(("", "Maria")));
            }
            finally
            {
                AddOn.Instance.OnUi(() => Execute(@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = " + Marker(0), CompanyId));
            }
        }
    }
}
