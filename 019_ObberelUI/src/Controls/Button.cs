using DevExpress.XtraEditors;

namespace Obberel.UI
{
    public class Button : SimpleButton
    {
        /// <summary>Set by the designer of the screens that route the click through their items; kept as set.</summary>
        public bool UseItemsClick { get; set; }
    }
}
