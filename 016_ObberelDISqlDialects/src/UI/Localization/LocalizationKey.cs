using System;

namespace Obberel.UI.Localization
{
    /// <summary>
    /// The catalogue key of a label or message enum member (LabelEnum, MessageEnum): its name,
    /// looked up in the resources like any other text key.
    /// </summary>
    public static class LocalizationKey
    {
        public static string Of(Enum value)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            return value.ToString();
        }
    }
}
