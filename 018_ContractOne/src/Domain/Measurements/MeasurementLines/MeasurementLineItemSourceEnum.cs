/*
 * Where a measurement line's item came from: None is 0, the contract's item list is 1, and a new
 * item is 2.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Measurements.MeasurementLines
{
    public enum MeasurementLineItemSourceEnum
    {
        [Description("Não Definido")]
        None = 0,

        [Description("Item da lista do contrato")]
        ContractItemList = 1,

        [Description("Novo item")]
        NewItem = 2,
    }
}
