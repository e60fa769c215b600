using DevExpress.XtraEditors;

namespace Obberel.UI
{
    public class SpliContainer : SplitContainerControl
    {
    }

    public class GroupBox : System.Windows.Forms.GroupBox
    {
    }

    public class ContextMenu : System.Windows.Forms.ContextMenuStrip
    {
        public ContextMenu() { }

        public ContextMenu(System.ComponentModel.IContainer container) : base(container) { }
    }
}
