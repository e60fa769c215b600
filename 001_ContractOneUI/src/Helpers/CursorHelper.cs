/*
 * Lets a form's cursor be set through an extension method call.
 */
using System.Windows.Forms;

namespace ContractOne.UI.Helpers
{
    public static class CursorHelper
    {
        public static void SetCursor(this Form form, Cursor cursor) => form.Cursor = cursor;
    }
}
