/*
 * Defines the domain table of contract equipment statuses, keyed by StatusEnum and named from the
 * class name through Prefix.DefaultTableName. The parameterless constructor subscribes a handler
 * that, before values load, sets InicialValues to three rows pairing None, Active and Finished
 * with display descriptions. The copy constructor chains to it, so the handler is attached, and
 * then copies another instance with CopyBy.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Equipments
{
    /// <summary>
    ///     Status do Equipamento do Contrato
    /// </summary>
    public class ContractEquipmentStatus : TableAdapterDomain<StatusEnum>
    {
        public ContractEquipmentStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += EquipmentStatus_OnBeforeLoadValues;
        }

        private void EquipmentStatus_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
                new ContractEquipmentStatus {ID = StatusEnum.None,      Description = "Não Definido"},
                new ContractEquipmentStatus {ID = StatusEnum.Active,    Description = "Ativo"},
                new ContractEquipmentStatus {ID = StatusEnum.Finished,  Description = "Finalizado"}
            };
        }

        public ContractEquipmentStatus(ContractEquipmentStatus statusEnum) : this()
        {
            CopyBy(statusEnum);
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(ContractEquipmentStatus));
        }
    }
}
