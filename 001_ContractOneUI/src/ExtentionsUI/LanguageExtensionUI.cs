using ContractOne.Common.Localizations;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraWizard;
using System;
using System.Windows.Forms;

namespace ContractOne.UI.ExtentionsUI
{
    /// <summary>
    /// Puts the screens' texts in the user's language: each text the designer wrote (in
    /// Portuguese) is the key looked up in the message resources. A text the resources do not hold
    /// is kept as written.
    /// </summary>
    public static class LanguageExtensionUI
    {
        internal static string Translate(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return text;
            try
            {
                return LanguageExtension.i18n(text);
            }
            catch (Exception)
            {
                return text;
            }
        }

        public static void SetText(this Control control) => control.Text = Translate(control.Text);

        /// <summary>The control's text and the texts of all the controls inside it.</summary>
        public static void SetTextOfAll(this Control control)
        {
            control.SetText();
            foreach (Control child in control.Controls)
                child.SetTextOfAll();
        }

        public static void SetText(this ToolStripItem item) => item.Text = Translate(item.Text);

        public static void SetText(this DevExpress.Utils.ToolTipItem item) => item.Text = Translate(item.Text);

        public static void SetText(this BarItem item) => item.Caption = Translate(item.Caption);

        public static void SetText(this NavBarItem item) => item.Caption = Translate(item.Caption);

        public static void SetText(this NavBarGroup group) => group.Caption = Translate(group.Caption);

        public static void SetText(this GridColumn column) => column.Caption = Translate(column.Caption);

        public static void SetCaption(this GridColumn column) => column.Caption = Translate(column.Caption);

        public static void SetCaption(this GridBand band) => band.Caption = Translate(band.Caption);

        public static void SetCaption(this TreeListColumn column) => column.Caption = Translate(column.Caption);

        public static void SetCaption(this BarItem item) => item.Caption = Translate(item.Caption);

        public static void SetCaption(this NavBarItem item) => item.Caption = Translate(item.Caption);

        public static void SetCaption(this NavBarGroup group) => group.Caption = Translate(group.Caption);

        public static void SetHint(this NavBarItem item) => item.Hint = Translate(item.Hint);

        public static void SetCaption(this DevExpress.XtraWaitForm.ProgressPanel panel) => panel.Caption = Translate(panel.Caption);

        public static void SetDescription(this DevExpress.XtraWaitForm.ProgressPanel panel) => panel.Description = Translate(panel.Description);

        public static void SetToolTip(this BaseControl control) => control.ToolTip = Translate(control.ToolTip);

        public static void SetToolTipTitle(this BaseControl control) => control.ToolTipTitle = Translate(control.ToolTipTitle);

        public static void SetToolTip(this GridColumn column) => column.ToolTip = Translate(column.ToolTip);

        public static void SetToolTip(this GridBand band) => band.ToolTip = Translate(band.ToolTip);

        public static void SetToolTipText(this ToolStripItem item) => item.ToolTipText = Translate(item.ToolTipText);

        public static void SetGroupPanelText(this GridView view) => view.GroupPanelText = Translate(view.GroupPanelText);

        public static void SetCancelText(this WizardControl wizard) => wizard.CancelText = Translate(wizard.CancelText);

        public static void SetNextText(this WizardControl wizard) => wizard.NextText = Translate(wizard.NextText);

        public static void SetPreviousText(this WizardControl wizard) => wizard.PreviousText = Translate(wizard.PreviousText);

        public static void SetFinishtText(this WizardControl wizard) => wizard.FinishText = Translate(wizard.FinishText);

        public static void SetDescription(this BaseWizardPage page) => page.DescriptionText = Translate(page.DescriptionText);

        public static void SetDescriptionText(this BaseWizardPage page) => page.SetDescription();

        public static void SetIntroductionText(this WelcomeWizardPage page) => page.IntroductionText = Translate(page.IntroductionText);

        public static void SetProceedText(this WelcomeWizardPage page) => page.ProceedText = Translate(page.ProceedText);

        public static void SetProceedText(this CompletionWizardPage page) => page.ProceedText = Translate(page.ProceedText);

        public static void SetFinishText(this CompletionWizardPage page) => page.FinishText = Translate(page.FinishText);
    }
}
