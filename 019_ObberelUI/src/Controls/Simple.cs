using DevExpress.XtraEditors;

namespace Obberel.UI
{
    /// <summary>A drop-down of any items (their text shown), no valid values.</summary>
    public class ComboBoxSimple : ComboBoxEdit
    {
        public ComboBoxSimple()
        {
            Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        }
    }

    public class TextBox : EditText
    {
    }

    public class SplitContainer : SpliContainer
    {
    }

    public class CheckButton : CheckBox
    {
    }
}
