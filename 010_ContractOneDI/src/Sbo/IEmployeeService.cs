/*
 * Declares loading an Employee by user name and company database.
 */
using Obberel.DI.B1.Employees;

namespace ContractOne.DI.Sbo
{
    public interface IEmployeeService
    {
        Employee GetBy(string userName, string companyDb);
    }
}
