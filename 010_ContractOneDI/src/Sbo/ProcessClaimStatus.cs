/*
 * Defines a lookup table for the states in Domain.Common.Processing.ProcessClaimStatus. It seeds
 * four rows with Portuguese descriptions when the base class raises OnBeforeLoadValues.
 */
using ContractOne.Common;
using ContractOne.Domain.Common.Processing;
using Obberel.DI;

namespace ContractOne.DI.Sbo
{
    public class ProcessClaimStatus : TableAdapterDomain<Domain.Common.Processing.ProcessClaimStatus>
    {
        public ProcessClaimStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += ProcessClaimStatusTable_OnBeforeLoadValues;
        }

        private void ProcessClaimStatusTable_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each raise assigns a new list. The enum must be fully qualified because this class
            // has the same name.
            InicialValues = new List<TableAdapter>()
            {
                new ProcessClaimStatus() { ID = Domain.Common.Processing.ProcessClaimStatus.NotDefined, Description = "Não Definido" },
                new ProcessClaimStatus() { ID = Domain.Common.Processing.ProcessClaimStatus.AwaitingProcessing, Description = "Aguardando Processamento" },
                new ProcessClaimStatus() { ID = Domain.Common.Processing.ProcessClaimStatus.Processing, Description = "Em Processamento" },
                new ProcessClaimStatus() { ID = Domain.Common.Processing.ProcessClaimStatus.Processed, Description = "Processado" }
            };
        }

        public struct Definition
        {
            /// <summary>
            /// The table name is a fixed string, not nameof, so renaming this class leaves the
            /// table name unchanged.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("SapIntegrationStatus");
        }
    }
}
