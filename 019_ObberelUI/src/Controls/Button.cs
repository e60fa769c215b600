using DevExpress.XtraEditors;

namespace Obberel.UI
{
    public class Button : SimpleButton
    {
    }
}
