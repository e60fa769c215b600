using DevExpress.XtraGrid;

namespace Obberel.UI
{
    /// <summary>The add-on's grid; DontSavePosition keeps the user's column layout from being stored.</summary>
    public class DataGrid : GridControl
    {
        public bool DontSavePosition { get; set; }
    }
}
