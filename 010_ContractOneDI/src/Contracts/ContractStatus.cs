/*
 * Defines the contract status lookup table as a TableAdapterDomain keyed by ContractStatusEnum,
 * with its table name built by Prefix.DefaultTableName from the class name. When the base raises
 * OnBeforeLoadValues, the handler fills InicialValues with one row per status, each with a fixed
 * Portuguese description. A small extension class adds equality checks on the enum.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts
{
    public class ContractStatus : TableAdapterDomain<ContractStatusEnum>
    {
        public ContractStatus()
            : base(Definition.TableName)
        {
            // Subscribing in the constructor means every instance carries this handler, including
            // each seed row the handler itself creates.
            base.OnBeforeLoadValues += new TableAdapterEventHandler(ContractStatus_OnBeforeLoadValues);
        }

        public void ContractStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Assigning a new list replaces whatever InicialValues held each time the event is
            // raised. The twelve rows each pair an enum member with a description, and these
            // strings are not passed through i18n.
            InicialValues = new List<TableAdapter>() {
                new ContractStatus { ID = ContractStatusEnum.None, Description = "Não Definido"},
                new ContractStatus { ID = ContractStatusEnum.PendingApproval, Description = "Pendente de Aprovação"},
                new ContractStatus { ID = ContractStatusEnum.Approved, Description = "Aprovado"},
                new ContractStatus { ID = ContractStatusEnum.Disapproved, Description = "Reprovado"},
                new ContractStatus { ID = ContractStatusEnum.Active, Description = "Ativo"},
                new ContractStatus { ID = ContractStatusEnum.Canceled, Description = "Cancelado"},
                new ContractStatus { ID = ContractStatusEnum.Closed, Description = "Encerrado"},
                new ContractStatus { ID = ContractStatusEnum.PaymentProvisioned, Description = "Pagamento Provisionado"},
                new ContractStatus { ID = ContractStatusEnum.Blocked, Description = "Bloqueado"},
                new ContractStatus { ID = ContractStatusEnum.PendingCorrection, Description = "Pendente de Correção"},
                new ContractStatus { ID = ContractStatusEnum.Disagreement, Description = "Distratado"},
                new ContractStatus { ID = ContractStatusEnum.Draft, Description = "Rascunho"},
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(ContractStatus));
        }
    }

    public static class ConstractStatusExtetion
    {
        /// <summary>
        /// Each helper is a plain equality test against one enum member, so callers can write
        /// status.IsApproved() instead of comparing directly.
        /// </summary>
        public static bool IsPendingCorrection(this ContractStatusEnum status)
        {
            return status == ContractStatusEnum.PendingCorrection;
        }

        public static bool IsPendingApproval(this ContractStatusEnum status)
        {
            return status == ContractStatusEnum.PendingApproval;
        }

        public static bool IsApproved(this ContractStatusEnum status)
        {
            return status == ContractStatusEnum.Approved;
        }
    }

}
