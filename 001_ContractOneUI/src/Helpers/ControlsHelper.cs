/*
 * Extension and batch helpers for Obberel.UI editors: reading a decimal, setting a date mask and
 * setting horizontal text alignment. The params overloads walk their array and call the matching
 * single-control extension, so an empty call changes nothing.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using Obberel.Framework;
using Obberel.UI;
using System;

namespace ContractOne.UI.Helpers
{
    public static class ControlsHelper
    {
        public static decimal FormatDecimal(this EditText editText)
        {
            // A null editor yields 0; the editor's number is taken as it holds it.
            return editText == null ? 0 : editText.EditValue.To<decimal>();
        }

        /// <summary>
        /// Casts Properties to RepositoryItemTextEdit, which throws if the editor uses another
        /// repository type, then sets the mask expression through the DateTime mask settings.
        /// </summary>
        public static void FormatDateTime(this EditDateTime control, string mask)
        {
            ((RepositoryItemTextEdit)control.Properties).MaskSettings.Configure<MaskSettings.DateTime>(settings =>
            {
                settings.MaskExpression = mask;
            });
        }

        /// <summary>
        /// Calls resolve to the EditText extension below, not back to this method, since the first
        /// argument is an EditText rather than an alignment.
        /// </summary>
        public static void SetAlignment(HorzAlignment alignment, params EditText[] controls)
        {
            foreach (var control in controls)
                SetAlignment(control, alignment);
        }

        public static void SetAlignment(HorzAlignment alignment, params EditMemo[] controls)
        {
            foreach (var control in controls)
                SetAlignment(control, alignment);
        }

        public static void SetAlignment(HorzAlignment alignment, params EditDateTime[] controls)
        {
            foreach (var control in controls)
                SetAlignment(control, alignment);
        }

        /// <summary>
        /// UseTextOptions must be turned on too; without it DevExpress ignores the HAlignment set
        /// in TextOptions. The same two steps repeat for memo and date editors.
        /// </summary>
        public static void SetAlignment(this EditText control, HorzAlignment alignment)
        {
            ((RepositoryItem)control.Properties).Appearance.TextOptions.HAlignment = alignment;
            ((RepositoryItem)control.Properties).Appearance.Options.UseTextOptions = true;
        }

        public static void SetAlignment(this EditMemo control, HorzAlignment alignment)
        {
            ((RepositoryItem)control.Properties).Appearance.TextOptions.HAlignment = alignment;
            ((RepositoryItem)control.Properties).Appearance.Options.UseTextOptions = true;
        }

        public static void SetAlignment(this EditDateTime control, HorzAlignment alignment)
        {
            ((RepositoryItem)control.Properties).Appearance.TextOptions.HAlignment = alignment;
            ((RepositoryItem)control.Properties).Appearance.Options.UseTextOptions = true;
        }
    }
}
