using System;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using Obberel.UI.Helpers;

namespace Obberel.UI
{
    /// <summary>
    /// Base of the add-on's screens: the screen's mode (what its OK button does), messages to the
    /// user (error dialog, status bar) and the mode's caption on the OK button.
    /// </summary>
    public class Form : DevExpress.XtraEditors.XtraForm
    {
        public Form()
        {
            Font = Application.GetInstance().Font;
        }

        public BoFormMode FormMode { get; set; } = BoFormMode.fm_OK_MODE;

        /// <summary>
        /// Shows the error in the error dialog (with showMessageBox false, on the status bar instead);
        /// with writeLog it also goes to the log.
        /// </summary>
        public void ShowMessageError(Exception exception, bool writeLog = true, bool showMessageBox = true)
        {
            if (exception == null) return;
            if (writeLog) System.Diagnostics.Trace.TraceError("{0}: {1}", Name, exception);
            if (showMessageBox) MessageExceptionForm.Show(exception);
            else SetTextOnStatusBar(exception.Message);
        }

        /// <summary>Tells of a finished operation on the status bar.</summary>
        public void ShowSucessfullMessage(string message)
        {
            SetTextOnStatusBar(message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Success);
        }

        /// <summary>Tells on the status bar that the operation ended well.</summary>
        public void ShowSucessfullMessage() => ShowSucessfullMessage("Operação realizada com sucesso!".i18n());

        public void SetTextOnStatusBar(string text, BoMessageTime time = BoMessageTime.bmt_Short, BoStatusBarMessageType type = BoStatusBarMessageType.smt_Error)
        {
            Application.GetInstance().SetTextOnStatusBar(text, time, type);
        }

        /// <summary>Asks the question (Yes/No); true when the user answers Yes.</summary>
        /// <summary>Shows an error message on the client's status bar.</summary>
        public void SetTextBarError(string text) => SetTextOnStatusBar(text, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);

        public bool ConfirmQuertion(string question) => ConfirmQuertion(question, Text);

        /// <summary>Asks the question (Yes/No) under the given title; true when the user answers Yes.</summary>
        public bool ConfirmQuertion(string question, string title)
        {
            return System.Windows.Forms.MessageBox.Show(this, question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>Closes the screen; while it holds changes not yet saved (add or update mode) it asks first.</summary>
        public void ConfirmAndClose()
        {
            if ((FormMode == BoFormMode.fm_ADD_MODE || FormMode == BoFormMode.fm_UPDATE_MODE)
                && !ConfirmQuertion("Dados não gravados serão perdidos! Continuar mesmo assim?".i18n()))
                return;
            Close();
        }

        public void SetShowInTaskBar(bool show)
        {
            ShowInTaskbar = show;
        }

        public DialogResult MessageBox(string text, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            return System.Windows.Forms.MessageBox.Show(this, text, Text, buttons, icon);
        }

        /// <summary>
        /// Puts the screen in the mode given and shows on its OK button what the button will do:
        /// insert, update, or just close (OK).
        /// </summary>
        public void UpdateFormMode(System.Windows.Forms.Control okButton, BoFormMode mode)
        {
            FormMode = mode;
            SetTextButton(okButton, mode);
        }

        /// <summary>
        /// Shows on the OK button what it does in the mode given (insert, update, or just OK),
        /// leaving the screen's mode as it is.
        /// </summary>
        public void SetTextButton(System.Windows.Forms.Control okButton, BoFormMode mode)
        {
            if (okButton == null) return;
            switch (mode)
            {
                case BoFormMode.fm_ADD_MODE:
                    okButton.Text = "&Inserir".i18n();
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                case BoFormMode.fm_EDIT_MODE:
                    okButton.Text = "&Atualizar".i18n();
                    break;
                default:
                    okButton.Text = "&OK".i18n();
                    break;
            }
        }
    }
}
