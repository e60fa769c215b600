/*
 * Subclasses the DevExpress tab control in the add-on's namespace, adding no members.
 */
using DevExpress.XtraTab;

namespace Obberel.UI
{
    public class TabControl : XtraTabControl
    {
    }
}
