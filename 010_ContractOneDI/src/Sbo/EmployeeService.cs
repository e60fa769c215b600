using ContractOne.Common.Localizations;
using Obberel.DI;
using Obberel.DI.B1.Employees;
using Obberel.DI.B1.Helpers;
using Obberel.DI.B1.Users;

namespace ContractOne.DI.Sbo
{
    /// <summary>
    /// Resolves the employee record that is linked to an application user.
    /// </summary>
    public class EmployeeService : IEmployeeService
    {
        /// <summary>
        /// Método que recupera o funcionário pelo usuário
        /// </summary>
        public Employee GetBy(string userName, string companyDb)
        {
            // Recupera internalK do usuário
            var user = B1Helper.GetUser(userName, companyDb);

            // Consulta para recuperar o funcionário ligado ao usuário (internalk)
            var employee = new Employee(companyDb);
            // The employee row is matched through its user id field to the user's InternalK.
            var tableQuery = new TableQuery(employee, false);
            tableQuery.Where.Add(new QueryParam(employee.Collumns[Employee.FieldsName.userId], user.InternalK));

            // If several employees point to the same user, the first row returned is used.
            var employeeFilter = employee.FillCollection<Employee>(tableQuery).FirstOrDefault();

            // A user with no linked employee is treated as an error rather than returning null.
            if (employeeFilter == null)
                throw new Exception("Não há um colaborador vinculado ao usuário logado.".i18n());

            return employeeFilter;
        }
    }
}
