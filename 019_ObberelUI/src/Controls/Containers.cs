/*
 * Thin subclasses of DevExpress and WinForms containers. Only the split container adds logic,
 * translating WinForms orientation names onto DevExpress's Horizontal flag.
 */
using DevExpress.XtraEditors;

namespace Obberel.UI
{
    public class SpliContainer : SplitContainerControl
    {
        /// <summary>As the WinForms split container names it: Vertical puts the panels side by side.</summary>
        public System.Windows.Forms.Orientation Orientation
        {
            get => Horizontal ? System.Windows.Forms.Orientation.Vertical : System.Windows.Forms.Orientation.Horizontal;
            // Any value other than Vertical, including Horizontal, sets Horizontal to false.
            set => Horizontal = value == System.Windows.Forms.Orientation.Vertical;
        }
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
