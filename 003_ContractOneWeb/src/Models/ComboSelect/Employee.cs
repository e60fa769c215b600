/*
 * Turns domain employees into combo-box entries that hold an empty-ID integer and a display name.
 * EmployeeList maps each given employee in list order.
 */
using ContractOne.Domain.BusinessOne.Employees;

namespace ContractOne.Web.Models.ComboSelect
{
    public class Employee : SelectCodeDescription
    {
        public Employee(ContractOne.Domain.BusinessOne.Employees.Employee emp)
        {
            Id = emp.empID;
            // Null name parts interpolate as empty text. For example, "A", null and "B" give "A
            // B" with two spaces.
            Description = $"{emp.firstName} {emp.middleName} {emp.lastName}";
        }
    }

    public class EmployeeList
    {
        public List<Employee>? EmployeeCollection { get; set; }

        /// <summary>
        /// The collection is created before filling, so the null-conditional Add always finds a
        /// list. An empty input yields an empty list.
        /// </summary>
        public EmployeeList(List<ContractOne.Domain.BusinessOne.Employees.Employee> employeers)
        {
            EmployeeCollection = new List<Employee>();
            FillEmployers(employeers);
        }

        private void FillEmployers(List<ContractOne.Domain.BusinessOne.Employees.Employee> employeers)
        {
            employeers.ForEach(x =>
            {
                EmployeeCollection?.Add(new Employee(x));
            });
        }
    }
}
