using DevExpress.XtraTreeList;

namespace Obberel.UI
{
    /// <summary>The add-on's tree grid (rows in a parent/child tree).</summary>
    public class DataGridTreeView : TreeList
    {
    }
}
