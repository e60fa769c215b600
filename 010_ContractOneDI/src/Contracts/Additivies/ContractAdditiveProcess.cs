/*
 * Holds only the EnumDescription constants: display labels for four additive process kinds.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.QueryHelpers;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.DI.Contracts.Additivies;

public class ContractAdditiveProcess
{
    /// <summary>
    /// Plain strings, not passed through i18n as the labels in the other files are.
    /// </summary>
    public struct EnumDescription
    {
        public static readonly string None = "Não Definido";
        public static readonly string ContractReadjustment = "Reajuste de Contrato";
        public static readonly string AdditiveDifference = "Aditivo de Diferença";
        public static readonly string DistributionValueReadjustment = "Reajuste de Distribuição de Valores";
    }

}
