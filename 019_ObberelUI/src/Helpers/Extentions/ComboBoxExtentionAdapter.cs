/*
 * Wraps two of the extension fillers in static methods, so they can be called without extension
 * syntax; each passes its arguments on unchanged.
 */
using Obberel.DI;

namespace Obberel.UI.Helpers.Extentions
{
    /// <summary>
    /// The combo box fillers of <see cref="ComboBoxExtention"/>, called as plain static methods.
    /// </summary>
    public static class ComboBoxExtentionAdapter
    {
        /// <summary>
        /// Same result as the extension FillValuesBy: a query of the whole table T, then the fill
        /// and the choice.
        /// </summary>
        public static void FillValuesBy<T>(ComboBox combo, DataBaseAdapter db, string keyField, string descriptionField, object selected = null) where T : TableAdapter, new()
        {
            combo.FillValuesBy<T>(db, keyField, descriptionField, selected);
        }

        public static void FillValuesBy<TDomain, TEnum>(ComboBox combo, DataBaseAdapter db, TEnum? selected = null) where TDomain : TableAdapterDomain<TEnum>, new() where TEnum : struct
        {
            combo.FillValuesBy<TDomain, TEnum>(db, selected);
        }
    }
}
