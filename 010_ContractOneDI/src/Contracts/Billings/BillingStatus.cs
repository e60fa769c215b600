/*
 * Defines the lookup table of billing statuses, whose name comes from Prefix.DefaultTableName
 * applied to the class name. The constructor subscribes a handler that runs before values load and
 * sets InicialValues to four fixed rows. Each row pairs a BillingStatusEnum member with its
 * display description.
 */
using System.Collections.Generic;
using Obberel.DI;
using static ContractOne.DI.Contracts.Billings.BillingStatus.Definition;
using static ContractOne.Domain.Prefix;
using TAB = Obberel.DI.TableAdapter;

namespace ContractOne.DI.Contracts.Billings;

public class BillingStatus : TableAdapterDomain<BillingStatusEnum>
{
    public BillingStatus() : base(Definition.TableName)
    {
        OnBeforeLoadValues += BillingStatus_OnBeforeLoadValues;
    }

    /// <summary>
    /// Replaces InicialValues each time the event fires, rather than adding to it.
    /// </summary>
    private void BillingStatus_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
    {
        InicialValues = new List<TAB>
        {
            new BillingStatus {ID = BillingStatusEnum.None, Description = "Não Definido"},
            new BillingStatus {ID = BillingStatusEnum.WaitingBilling, Description = "Aguardando Faturamento"},
            new BillingStatus {ID = BillingStatusEnum.Canceled, Description = "Cancelado"},
            new BillingStatus {ID = BillingStatusEnum.PaymentProvisioned, Description = "Pagamento Provisionado"}
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName(nameof(BillingStatus));
    }
}
