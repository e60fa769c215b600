/*
 * Holds the six placeholder field names for classification account templates. One table maps each
 * name to a display label and another maps it to a sample value.
 */
namespace ContractOne.Domain.Classifications
{
    using System.Collections.Generic;

    public static class ClassificationAccountTemplateFields
    {
        public const string ContractNumberField = "ContratoNumero";
        public const string ContractAlternativeField = "ContratoAlternativo";
        public const string MeasurmentNumberField = "MedidicaoNr";
        public const string MeasurmentDueDateField = "VencimentoMedicao";
        public const string BusenessPartnerCodeField = "ParceiroCodigo";
        public const string BusenessPartnerNameField = "ParceiroNome";

        /// <summary>
        /// Keys are written as literals, not through the constants above, so renaming a constant
        /// needs the same edit here and in the values table.
        /// </summary>
        public static readonly Dictionary<string, object> FieldsAndDescriptionTemplate = new()
        {
            { "ContratoNumero", "Contrato Número" },
            { "ContratoAlternativo", "Contrato Alternativo" },
            { "MedidicaoNr", "Medição Nº" },
            { "VencimentoMedicao", "Data Vencimento Medição" },
            { "ParceiroCodigo", "Codigo do Parceiro" },
            { "ParceiroNome", "Nome do Parceiro" }
        };

        /// <summary>
        /// Values are typed object because ContratoNumero's sample is an int while the rest are
        /// strings, including the day-first date.
        /// </summary>
        public static readonly Dictionary<string, object> FieldsAndValuesTemplate = new()
        {
            { "ContratoNumero", 1000 },
            { "ContratoAlternativo", "999999" },
            { "MedidicaoNr", "1001" },
            { "VencimentoMedicao", "31/12/2099" },
            { "ParceiroCodigo", "C00001" },
            { "ParceiroNome", "Parceiro para Teste" }
        };
    }
}
