/*
 * Offers authenticated GET endpoints under api/employee that read employees from the injected
 * repository: one by numeric id, a list by first name, and the full list reshaped into a
 * ComboSelect.EmployeeList for selection controls.
 */
using ContractOne.Domain.BusinessOne.Employees;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ComboSelect = ContractOne.Web.Models.ComboSelect;

namespace ContractOne.Web.Controllers.BusinessOne.Employees;

[ApiController]
[Route("api/employee")]

public class EmployeeController : ControllerBase
{
    private readonly  IEmployeeRepository _employeeRepository;

    public EmployeeController(IEmployeeRepository employeeRepository)
    {
        _employeeRepository = employeeRepository;
    }
    
    [HttpGet]
    [Authorize]
    [Route("{empId}")]
    public OkObjectResult GetByEmpId(int empId)
    {
        Employee employee = _employeeRepository.GetByEmpId(empId);
        return Ok(employee);
    }
    
    [HttpGet]
    [Authorize]
    [Route("employees/{firstName}")]
    public OkObjectResult GetByFirstName(string firstName)
    {
        List<Employee> employees = _employeeRepository.GetByFirstName(firstName);
        return Ok(employees);
    }
    
    /// <summary>
    /// The literal selection segment takes precedence over the {empId} parameter route, so
    /// api/employee/selection reaches this action rather than an id lookup.
    /// </summary>
    [HttpGet]
    [Authorize]
    [Route("selection")]
    public OkObjectResult GetAll()
    {
        List<Employee> employees = _employeeRepository.All();
        ComboSelect.EmployeeList employeeList = new ComboSelect.EmployeeList(employees);
        return Ok(employeeList);
    }
    
}
