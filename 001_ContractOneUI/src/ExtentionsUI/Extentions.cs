/*
 * Extension methods let UI code set display text on forms, labels, buttons, menus, tabs and
 * progress panels by passing a LabelEnum or MessageEnum instead of a literal string. Each overload
 * looks the value up in LanguageService, with GetTextLabel for labels and GetTextMessage for
 * messages. It writes the result to the control's Text, Caption, ToolTip or Description, and keeps
 * no state between calls.
 */
using ContractOne.Common.Localizations;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraWaitForm;
using Obberel.UI;
using System.Windows.Forms;

namespace ContractOne.UI.ExtentionsUI
{
    public static class Extentions
    {
        public static void SetText(this Obberel.UI.Form form, LabelEnum labelEnum)
        {
            form.Text = LanguageService.GetTextLabel(labelEnum);
        }
        public static void SetText(this Obberel.UI.StaticText staticText, LabelEnum labelEnum)
        {
            staticText.Text = LanguageService.GetTextLabel(labelEnum);
        }
        /// <summary>
        /// This overload reads from the message set rather than the label set, so a StaticText can
        /// show either kind of text.
        /// </summary>
        public static void SetText(this Obberel.UI.StaticText staticText, MessageEnum messageEnum)
        {
            staticText.Text = LanguageService.GetTextMessage(messageEnum);
        }
        public static void SetText(this Obberel.UI.GroupBox groupBox, LabelEnum labelEnum)
        {
            groupBox.Text = LanguageService.GetTextLabel(labelEnum);
        }
        public static void SetText(this Obberel.UI.Button button, LabelEnum labelEnum)
        {
            button.Text = LanguageService.GetTextLabel(labelEnum);
        }
        /// <summary>
        /// Sets the visible label and the tooltip in one call. The two enums are looked up
        /// independently, so they need not name the same entry.
        /// </summary>
        public static void SetText(this Obberel.UI.Button button, LabelEnum labelEnum, MessageEnum messageEnum)
        {
            button.Text = LanguageService.GetTextLabel(labelEnum);
            button.ToolTip = LanguageService.GetTextMessage(messageEnum);
        }
        public static void SetText(this Obberel.UI.CheckBox checkBox, LabelEnum labelEnum)
        {
            checkBox.Text = LanguageService.GetTextLabel(labelEnum);
        }
        public static void SetText(this ToolStripMenuItem menuItem, LabelEnum labelEnum)
        {
            menuItem.Text = LanguageService.GetTextLabel(labelEnum);
        }
         public static void SetText(this DropDownButton menuItem, LabelEnum labelEnum)
        {
            menuItem.Text = LanguageService.GetTextLabel(labelEnum);
        }
        public static void SetText(this XtraTabPage menuItem, LabelEnum labelEnum)
        {
            menuItem.Text = LanguageService.GetTextLabel(labelEnum);
        }

        public static void SetText(this BarButtonItem menuItem, LabelEnum labelEnum)
        {
            // Unlike the other overloads, this one puts a single space before the looked-up label,
            // so a label "Save" shows as " Save".
            menuItem.Caption =" "+ LanguageService.GetTextLabel(labelEnum);
        }

        public static void SetText(this ProgressPanel progressPanel, LabelEnum caption, MessageEnum description)
        {
            progressPanel.Caption = LanguageService.GetTextLabel(caption);
            progressPanel.Description = LanguageService.GetTextMessage(description);
        }
    }
}
