/*
 * Enum values for budgets and contracts: budget and task types, two parallel color-level scales
 * and a budget status. BudgetTypeEnum has None = 0 below its seven kinds, while TaskTypeEnum
 * starts at Synthetic = 0, so an unset TaskTypeEnum reads as Synthetic. An unset StatusTypeEnum
 * reads as Estudo.
 */
namespace ContractOne.DI.Budget
{
    /// <summary>
    /// Tipo de orçamento utilizado para orçamentos
    /// </summary>
    public enum BudgetTypeEnum
    {
        None = 0,
        Budget = 1,
        Step = 2,
        Analitycal = 3,
        Task = 4,
        Material = 5,
        Manpower = 6,
        Service = 7
    }
    /// <summary>
    /// Lista de tipos de tarefa utilizado em Orçamento e Contrato
    /// </summary>
    public enum TaskTypeEnum
    {
        Synthetic = 0,
        Analytical = 1,
        Material = 2,
        Manpower = 3,
        Service = 4
    }

    /// <summary>
    /// Both color-level enums run from 1 to 11 with no 0 member, so a default value is not one of
    /// the named levels.
    /// </summary>
    public enum BudgetColorLevelEnum
    { 
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        Level6 = 6,
        Level7 = 7,
        Level8 = 8,
        Level9 = 9,
        Level10 = 10,
        Level11 = 11
    }
    public enum TaskColorLevelEnum
    { 
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        Level6 = 6,
        Level7 = 7,
        Level8 = 8,
        Level9 = 9,
        Level10 = 10,
        Level11 = 11
    }
    public enum StatusTypeEnum
    {
       Estudo = 0,
       Aprovado = 1,
       Reprovado = 2,
       Concluido = 3,
       Cancelar = 4,
    }
}
