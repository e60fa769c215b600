/*
 * Builds lookup helpers that tie an id editor and a button-name editor to a searchable list: one
 * over company records, one over employees acting as requester. Each call creates a fresh
 * TableQuery and ChooseFromListHelper and registers the columns the list shows. The requester
 * lookup hooks BeforeTryGetRecord, so a company must be picked in a separate editor before any
 * employee record is fetched.
 */
using Obberel.DI;
using Obberel.Framework;
using ContractOne.DI;
using ContractOne.DI.Settings;
using Obberel.DI.B1.Employees;
using Obberel.UI;
using Obberel.UI.Helpers;
using ContractOne.Common.Localizations;
using Connection=Obberel.DI.Connection;
using Factory = ContractOne.DI.Factory;

namespace ContractOne.UI.Helpers
{
    public class ChooseHelper
    {
        public ChooseFromListHelper FormatCompany(EditText compaanyIdEdit, EditTextButton companyNameEdit)
        {
            var source = Factory.DBContractOne.CreateObject<CompanySource>();
            var queryEng = new TableQuery(source, false);

            var chooseFromListEng = new ChooseFromListHelper(compaanyIdEdit, companyNameEdit, queryEng, CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName, "Empresas".i18n());

            chooseFromListEng.VisbleColumns.Add(CompanySource.FieldsName.Id);
            chooseFromListEng.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            chooseFromListEng.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);

            return chooseFromListEng;
        }

        public ChooseFromListHelper FormatRequester(EditText requesterId, EditTextButton requestName, EditText companyId)
        {
            // Read once here and captured by the handler below, so every lookup uses the database
            // name current when FormatRequester ran, not when the lookup fires.
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            var employee = new Employee(Program.GetCompanyDb());
            var queryEng = new TableQuery(employee, true, "T0");

            var chooseFromListEng = new ChooseFromListHelper(
                requesterId, requestName, queryEng,
                Employee.FieldsName.empID, Employee.FieldsName.firstName, "Solicitante".i18n());

            chooseFromListEng.VisbleColumns.Add(Employee.FieldsName.empID);
            chooseFromListEng.VisbleColumns.Add(Employee.FieldsName.firstName);

            chooseFromListEng.BeforeTryGetRecord += (sender, e) =>
            {
                try
                {
                    CheckIfCompanySelected(companyId);
                    queryEng.DbName = companyDb;
                }
                catch (Exception ex)
                {
                    var activedForm = requesterId.FindForm() as Form;
                    activedForm.ShowMessageError(ex, false);
                    // Any exception, including the missing-company one, is shown on the editor's
                    // form and cancels the fetch.
                    e.Cancel = true;
                }
            };

            return chooseFromListEng;
        }

        /// <summary>
        /// Treats a company id converting to 0 as not selected and throws a localized message that
        /// the handler above displays.
        /// </summary>
        private void CheckIfCompanySelected(EditText companyId)
        {
            if (companyId.EditValue.To<int>() == 0)
                throw new Exception("Empresa não selecionada".i18n());
        }
    }
}
