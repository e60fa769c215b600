/*
 * Lookup domain for disagreement contract types, keyed by DisagreementContractTypeEnum. The
 * constructor registers a handler that fills InicialValues with four rows when values are loaded:
 * None, Conclusion, Parcial and Total, each with a description. The copy constructor chains to it
 * before copying.
 */
using System.Collections.Generic;
using Obberel.DI;
using ContractOne.Common;

namespace ContractOne.DI.Contracts
{
    public class DisagreementContractType : TableAdapterDomain<DisagreementContractTypeEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DisagreementContractType");
        }

        public DisagreementContractType() : base(Definition.TableName)  { OnBeforeLoadValues += DisagreementContractType_OnBeforeLoadValues; }
        private void DisagreementContractType_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            // Each seed row is itself a DisagreementContractType, and these descriptions are plain
            // strings that are not passed through i18n().
            InicialValues = new List<TableAdapter>()
            {
                new DisagreementContractType() { ID =  DisagreementContractTypeEnum.None, Description =  "Nenhum" },
                new DisagreementContractType() { ID =  DisagreementContractTypeEnum.Conclusion, Description =  "Conclusão" },
                new DisagreementContractType() { ID =  DisagreementContractTypeEnum.Parcial, Description =  "Parcial" },
                new DisagreementContractType() { ID =  DisagreementContractTypeEnum.Total, Description =  "Total" }
            };
        }

        public DisagreementContractType(DisagreementContractType disagreementContractType) : this() { base.CopyBy(disagreementContractType); }
    }
}
