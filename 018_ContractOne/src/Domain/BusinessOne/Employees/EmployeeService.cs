/*
 * Read-only service that hands each lookup straight to the injected employee repository. It has no
 * null checks or error handling of its own, so missing results surface however the repository
 * reports them.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.Employees
{
    public class EmployeeService : IEmployeeService
    {
        /// <summary>
        /// Set once in the constructor and not reassigned anywhere in this class.
        /// </summary>
        private IEmployeeRepository _employeeRepository;
        public EmployeeService( IEmployeeRepository employeeRepository )
        {
            _employeeRepository = employeeRepository;
        }

        public List<Employee> All()
        {
            return _employeeRepository.All();
        }

        public Employee GetByEmpId(int empId)
        {
            return _employeeRepository.GetByEmpId( empId );
        }

        public List<Employee> GetByFirstName(string firstName)
        {
            return _employeeRepository.GetByFirstName( firstName );
        }

        public Employee GetByUserId(int userid)
        {
            return _employeeRepository.GetByUserId( userid );
        }
    }
}
