/*
 * Defines the lookup table of contract modification statuses. The constructor binds the table name
 * and hooks OnBeforeLoadValues. The handler then replaces InicialValues with one row per
 * EContractModificationStatus member, each paired with its Portuguese display description.
 */
namespace ContractOne.DI.Contracts.ContractModifications
{
    public class ContractModificationStatus : TableAdapterDomain<EContractModificationStatus>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractModificationStatus");
        }

        public ContractModificationStatus() : base(Definition.TableName)
        {
            // Every instance subscribes, including the five seed rows the handler builds. The
            // handler itself runs only when OnBeforeLoadValues is raised.
            OnBeforeLoadValues += ContractModificationStatus_OnBeforeLoadValues;
        }

        private void ContractModificationStatus_OnBeforeLoadValues(object? sender, TableAdapterEventArgs e)
        {
            // A fresh list is assigned on each call, so a repeated load replaces the seed rows
            // instead of appending duplicates.
            InicialValues = new List<TableAdapter>
            {
                new ContractModificationStatus
                {
                    // None gets its own row, so each status the view models test with IsStatus*
                    // predicates has a description here.
                    ID = EContractModificationStatus.None,
                    Description = "Não Definido",
                },
                new ContractModificationStatus
                {
                    ID = EContractModificationStatus.PendingApproval,
                    Description = "Pendente de Aprovação",
                },
                new ContractModificationStatus
                {
                    ID = EContractModificationStatus.Approved,
                    Description = "Aprovado",
                },
                new ContractModificationStatus
                {
                    ID = EContractModificationStatus.Disapproved,
                    Description = "Reprovado",
                },
                new ContractModificationStatus
                {
                    ID = EContractModificationStatus.PendingCorrection,
                    Description = "Pendente de Correção",
                }
            };
        }
    }
}
