using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Obberel.UI.Helpers.Extentions
{
    public static class ControlExtension
    {
        /// <summary>The value a control holds: an editor's EditValue, else its text.</summary>
        public static object GetValue(this Control control) => control is BaseEdit edit ? edit.EditValue : control?.Text;
    }
}
