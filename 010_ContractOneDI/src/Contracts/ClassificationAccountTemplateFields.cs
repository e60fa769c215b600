/*
 * Defines six placeholder names for accounting-history templates, with two dictionaries keyed by
 * those same names. One maps each placeholder to a localized label, and the other to a sample
 * value, so both must gain any new key together.
 */
using ContractOne.Common.Localizations;

using System.Collections.Generic;

namespace ContractOne.DI.Contracts
{
    public static class ClassificationAccountTemplateFields
    {
        public const string ContractNumberField = "ContratoNumero";
        public const string ContractAlternativeField = "ContratoAlternativo";

        public const string MeasurmentNumberField = "MedidicaoNr";
        public const string MeasurmentDueDateField = "VencimentoMedicao";

        public const string BusenessPartnerCodeField = "ParceiroCodigo";
        public const string BusenessPartnerNameField = "ParceiroNome";

        /// <summary>
        /// Labels are translated once, when the class is first used, because the dictionary is
        /// static readonly.
        /// </summary>
        public static readonly Dictionary<string, object> FieldsAndDescriptionTemplate = new Dictionary<string, object>() {

            [ContractNumberField] = LanguageExtension.i18n("Contrato Número"),
            [ContractAlternativeField] = LanguageExtension.i18n("Contrato Alternativo"),

            [MeasurmentNumberField] = LanguageExtension.i18n("Medição Nº"),
            [MeasurmentDueDateField] = LanguageExtension.i18n("Data Vencimento Medição"),

            [BusenessPartnerCodeField] = LanguageExtension.i18n("Codigo do Parceiro"),
            [BusenessPartnerNameField] = LanguageExtension.i18n("Nome do Parceiro"),

        };

        /// <summary>
        /// Sample values are typed as object: the contract number is an int and every other entry
        /// is a string.
        /// </summary>
        public static readonly Dictionary<string, object> FieldsAndValuesTemplate = new Dictionary<string, object>() {

            [ContractNumberField] = 1000,
            [ContractAlternativeField] = "999999",
            [MeasurmentNumberField] = "1001",
            [MeasurmentDueDateField] = "31/12/2099",
            [BusenessPartnerCodeField] = "C00001",
            [BusenessPartnerNameField] = "Parceiro para Teste",

        };
    }
}
