// Stand-in for the SapHanaServiceLayerClient library's Domain.Helper, written from its callers: the text of an enum value's [Description].
using System;
using System.ComponentModel;
using System.Linq;

namespace SapHanaServiceLayerClient.Domain
{
    public static class Helper
    {
        /// <summary>
        /// The value's [Description] text, or its name when it has none.
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var description = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return description?.Description ?? value.ToString();
        }
    }
}
