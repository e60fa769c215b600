/*
 * Gets a calculation type by id and runs one of its query columns, returning a
 * CalculationTypeQueryResult.
 */
using ContractOne.Domain.Measurements;

namespace ContractOne.Domain.Contracts.ContractLines.CalculationTypes;

public interface ICalculationTypeQueryService
{
    CalculationType Get(int id);
    CalculationTypeQueryResult ExecuteQuery(CalculationTypeQueryColumn queryColumn, CalculationType calculationType);
}
