/*
 * Life-cycle states for a condominium statement, with None as the default value 0.
 */
namespace ContractOne.DI.CondominiumStatements;

public enum CondominiumStatementEnum
{
    None,
    Active,
    Closed,
}
