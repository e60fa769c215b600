using System.Drawing;

namespace Obberel.UI
{
    /// <summary>The colours the screens share: selectedRow paints the rows the user has marked.</summary>
    public static class VisualStyles
    {
        public static readonly Color selectedRow = Color.FromArgb(244, 231, 156);
    }
}
