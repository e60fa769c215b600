/*
 * Reads a calculation type by id and runs a query string, returning a DataTable.
 */
using System.Data;

namespace ContractOne.Domain.Contracts.ContractLines.CalculationTypes;

public interface ICalculationTypeRepository
{
    CalculationType Get(int id);
    DataTable ExecuteQuery(string query);
}
