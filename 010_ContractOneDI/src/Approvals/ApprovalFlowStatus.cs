/*
 * Defines the lookup table of approval flow statuses, keyed by ApprovalFlowStatusEnum. The
 * constructor hooks a handler that, before values are loaded, supplies seven seed rows pairing
 * each status with its Portuguese description.
 */
using System.Collections.Generic;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Approvals
{
  /// <inheritdoc />
  /// <summary>
  /// ApprovalFlowStatus
  /// </summary>
  public class ApprovalFlowStatus : TableAdapterDomain<ApprovalFlowStatusEnum>
  {
    /// <summary>
    /// ApprovalFlowStatus
    /// </summary> 
    public struct Definition
    {
      /// <summary>
      /// ApprovalFlowStatus table name
      /// </summary>
      public static readonly string TableName = Prefix.DefaultTableName("ApprovalFlowStatus");
    }

    /// <summary>
    /// Class constructor.
    /// </summary> 
    public ApprovalFlowStatus()
      : base(Definition.TableName)
    {
      // Subscribing in the constructor means every instance carries the handler, including the
      // ones created inside it.
      OnBeforeLoadValues += ApprovalFlowStatus_OnBeforeLoadValues;
    }

    private void ApprovalFlowStatus_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
    {
      // The list is rebuilt on every call, and each row's ID is an enum member, so a new
      // ApprovalFlowStatusEnum value needs its own entry here to appear among the seed rows.
      InicialValues = new List<TableAdapter>
        {
          new ApprovalFlowStatus { ID = ApprovalFlowStatusEnum.None, Description = "Não Informado" },
          new ApprovalFlowStatus { ID = ApprovalFlowStatusEnum.Pending, Description = "Pendente" },
          new ApprovalFlowStatus { ID = ApprovalFlowStatusEnum.PengingSeq, Description = "Pendente de Sequência Inferior" },
          new ApprovalFlowStatus { ID = ApprovalFlowStatusEnum.CorrectionRequest, Description = "Pedido de Correção" },
          new ApprovalFlowStatus { ID = ApprovalFlowStatusEnum.Approve, Description = "Aprovado" },
          new ApprovalFlowStatus { ID = ApprovalFlowStatusEnum.Disaprove, Description = "Reprovado" },
          new ApprovalFlowStatus { ID = ApprovalFlowStatusEnum.Cancel, Description = "Cancelado" }
        };
    }
  }
}
