/*
 * Holds localized display texts for the default-reason places None, MeasurementCancel,
 * DisagreementCreate and DiscountContractInstallments, each translated once when the statics
 * initialize.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Settings.DefaultReasons
{
    public class DefaultReasonPlace
    {
        public struct EnumDescription
        {
            public static readonly string None = "Não Definido".i18n();
            public static readonly string MeasurementCancel = "Cancelamento de Medição".i18n();
            public static readonly string DisagreementCreate = "Distrato".i18n();
            public static readonly string DiscountContractInstallments = "Desconto Parcelas Contratuais".i18n();
        }
    }
}
