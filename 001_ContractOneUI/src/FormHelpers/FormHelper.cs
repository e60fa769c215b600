/*
 * Extension helpers for forms and wizards. They ask a yes/no question, sort a form's FormMode into
 * add, edit or read-only groups, test a wizard step's direction, and post a status bar warning
 * when asked to.
 */
using System;
using System.Windows.Forms;
using Obberel.UI;

namespace ContractOne.UI.FormHelpers
{
    public static class FormHelper
    {
        public static bool UserConfirm(this global::Obberel.UI.Form form, string message)
        {
            // Returns true only when the answer is Yes. No, or any other dialog result, gives
            // false.
            return DialogResult.Yes.Equals(form.MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question));
        }

        public static bool IsFormReadOnly(this global::Obberel.UI.Form form)
        { 
            // OK, FIND, PRINT and VIEW modes count as read-only. A mode outside these lists and
            // outside the add and edit lists gives false here and in IsFormAddOrUpdate.
            return BoFormMode.fm_OK_MODE.Equals(form.FormMode) ||
                BoFormMode.fm_FIND_MODE.Equals(form.FormMode) ||
                BoFormMode.fm_PRINT_MODE.Equals(form.FormMode) ||
                BoFormMode.fm_VIEW_MODE.Equals(form.FormMode);
        }

        public static bool IsFormAddOrUpdate(this global::Obberel.UI.Form form)
        {
            return form.IsFormAdd() ||
                form.IsFormEdit();
        }

        public static bool IsFormAdd(this global::Obberel.UI.Form form)
        {
            return BoFormMode.fm_ADD_MODE.Equals(form.FormMode);
        }

        public static bool IsFormEdit(this global::Obberel.UI.Form form)
        {
            // Both UPDATE and EDIT modes count as editing.
            return BoFormMode.fm_UPDATE_MODE.Equals(form.FormMode) ||
                BoFormMode.fm_EDIT_MODE.Equals(form.FormMode);
        }


        public static bool IsForward(this DevExpress.XtraWizard.Direction direction) =>
            DevExpress.XtraWizard.Direction.Forward.Equals(direction);


        public static bool IsBackward(this DevExpress.XtraWizard.Direction direction) => 
            DevExpress.XtraWizard.Direction.Backward.Equals(direction);

        /// <summary>
        /// Returns showMessage unchanged so the call can sit inside a condition, for example: if
        /// (form.SetMessageOnStatusBar(invalid, text)) return;
        /// </summary>
        public static bool SetMessageOnStatusBar(this global::Obberel.UI.Form form, bool showMessage, string message) { 
           if (showMessage)
                form.SetTextOnStatusBar(message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Warning);
            return showMessage;
        }

    }
}
