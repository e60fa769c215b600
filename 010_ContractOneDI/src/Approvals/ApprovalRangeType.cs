/*
 * Lookup table of approval range types keyed by ApprovalRangeTypeEnum. Its three rows are supplied
 * in code when the before-load event fires.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Approvals
{
    public class ApprovalRangeType : TableAdapterDomain<ApprovalRangeTypeEnum>
    {
        public ApprovalRangeType() : base(Definition.TableName)
        {
            this.OnBeforeLoadValues += ApprovalRangeType_OnBeforeLoadValues;
        }

        private void ApprovalRangeType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // ApprovalPatternService removes sequences from ranges of the approve and disapprove
            // types, so only the by-sequence type keeps its sequences.
            this.InicialValues = new List<TableAdapter>
            {
                new ApprovalRangeType { ID = ApprovalRangeTypeEnum.BySeq, Description = "Sequência"},
                new ApprovalRangeType { ID = ApprovalRangeTypeEnum.Approve, Description = "Aprovar"},
                new ApprovalRangeType { ID = ApprovalRangeTypeEnum.Disaprove, Description = "Reprovar"},
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ApprovalRangeType");
        }
    }
}
