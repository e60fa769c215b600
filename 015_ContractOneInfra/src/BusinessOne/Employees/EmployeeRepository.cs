/*
 * Looks up employees in the OHEM table by employee id, by user id or by part of the first name,
 * and lists them all, through the base repository's record and list helpers.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Employees;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.BusinessOne.Employees
{
  public class EmployeeRepository : BaseRepository<Employee>, IEmployeeRepository
  {
    public EmployeeRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public Employee GetByEmpId(int empId)
    {
      return GetRecordBy(x => x.empID == empId);
    }

    public List<Employee> GetByFirstName(string firstName)
    {
      // This is a substring match on firstName, so "an" matches both "Ana" and "Joan".
      return GetListBy(x => x.firstName.Contains(firstName));
    }

    public List<Employee> All()
    {
      return GetAll();
    }

    public Employee GetByUserId(int userid)
    {
      return GetRecordBy(x => x.userId == userid);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
      var tableName = "OHEM";

      // empID is declared as the key, and Department is excluded so that it is not read as an OHEM
      // column.
      fluentMappingBuilder
        .Entity<Employee>()
        .HasTableName(tableName)
        .HasPrimaryKey(x => x.empID)
        .Ignore(x => x.Department);
    }
  }
}
