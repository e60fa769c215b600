/*
 * Lookup table of the places a modification line can take, keyed by EContractModificationPlace.
 * The constructor subscribes to OnBeforeLoadValues, and the handler sets InicialValues to one row
 * per enum member from None to Disagreement, each with a Portuguese description.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractModifications
{
    public class ContractModificationPlace : TableAdapterDomain<EContractModificationPlace>
    {
        public ContractModificationPlace() : base(Definition.TableName) => OnBeforeLoadValues += ContractModificationPlace_OnBeforeLoadValues;

        private void ContractModificationPlace_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each row is a new ContractModificationPlace. Building it runs the constructor again,
            // which only subscribes the handler on that new object and loads nothing.
            InicialValues = new List<TableAdapter>
            {
                new ContractModificationPlace() { ID= EContractModificationPlace.None, Description = "Não Definido" },
                new ContractModificationPlace() { ID= EContractModificationPlace.ServiceAdditive, Description = "Aditivo de Serviço" },
                new ContractModificationPlace() { ID= EContractModificationPlace.ReadjustAdditive, Description = "Aditivo de Reajuste" },
                new ContractModificationPlace() { ID= EContractModificationPlace.DateAdditive, Description = "Aditivo de Data" },
                new ContractModificationPlace() { ID= EContractModificationPlace.Disagreement, Description = "Distrato" },
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractModificationPlace");
        }
    }
}
