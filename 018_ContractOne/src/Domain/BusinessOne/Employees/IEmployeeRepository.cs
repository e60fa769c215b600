/*
 * Looks up Employee records by employee id, by first name (a list), by user id, or returns all.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.Employees
{
    public interface IEmployeeRepository
    {
        public Employee GetByEmpId(int empId);

        public List<Employee> GetByFirstName(string firstName);

        List<Employee> All();

        public Employee GetByUserId(int userid);
    }
}
