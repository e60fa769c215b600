/*
 * Repeats the four repository employee lookups at the service level, with the same parameters and
 * return types.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.Employees
{
    public interface IEmployeeService
    {
        Employee GetByEmpId(int empId);
        List<Employee> GetByFirstName(string firstName);
        List<Employee> All();
        Employee GetByUserId(int userid);

    }
}
