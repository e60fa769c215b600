using DevExpress.XtraGrid;

namespace Obberel.UI
{
    /// <summary>The add-on's grid. DontSavePosition is set by the screens' designers (whether the column layout is left unsaved); nothing here stores layouts.</summary>
    public class DataGrid : GridControl
    {
        public bool DontSavePosition { get; set; }
    }
}
