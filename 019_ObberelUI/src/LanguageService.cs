using System;
using ContractOne.Common.Localizations;
using Obberel.UI.Localization;

namespace Obberel.UI
{
    /// <summary>Texts of the label and message catalogues (LabelEnum, MessageEnum) in the user's language.</summary>
    public static class LanguageService
    {
        public static string GetTextLabel(Enum label) => LocalizationKey.Of(label).i18n();

        public static string GetTextMessage(Enum message) => LocalizationKey.Of(message).i18n();
    }
}
