/*
 * Plain data holder for an employee, with name parts, a department number and a linked user id.
 */
namespace ContractOne.Domain.BusinessOne.Employees
{
    public class Employee
    {
        public int empID { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string middleName { get; set; }
        public int Department { get; set; }
        public int userId { get; set; }
    }
}
