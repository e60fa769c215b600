/*
 * Declares TypeValue lookups and an enum for whether a measurement line comes from a contract line
 * or a linked measurement line.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Measurements;

public interface ITypeValueRepository
{
    List<TypeValue> GetAll();
    List<TypeValue> GetByKey(int id);
}

public enum MeasurementLineSourceEnum
{
    [Description("Linha do Contrato")]
    ContractLine,

    [Description("Linha de Medição")]
    MeasurementLineLinked
}
