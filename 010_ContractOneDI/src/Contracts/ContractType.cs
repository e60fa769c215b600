/*
 * Defines the contract type lookup table keyed by ContractTypeEnum. On OnBeforeLoadValues, its
 * handler replaces InicialValues with three fixed rows.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts
{
    public class ContractType : TableAdapterDomain<ContractTypeEnum>
    {
        public ContractType()
            : base(Definition.TableName)
        {
            OnBeforeLoadValues += new TableAdapterEventHandler(ContractType_OnBeforeLoadValues);
        }

        public void ContractType_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            // The descriptions are plain Portuguese literals, not passed through i18n. Each seed
            // row is itself a ContractType, so it subscribes its own handler.
            InicialValues = new List<TableAdapter>() {
                new ContractType { ID = ContractTypeEnum.None, Description = "Não Definido"},
                new ContractType { ID = ContractTypeEnum.Customer, Description = "Cliente"},
                new ContractType { ID = ContractTypeEnum.Provider, Description = "Fornecedor"},
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(ContractType));
        }
    }
}
