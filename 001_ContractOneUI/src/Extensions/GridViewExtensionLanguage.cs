/*
 * Builds or edits a grid's context menu and passes item captions to SetText; every method reads
 * GridControl.ContextMenuStrip, which must be non-null, and the export adapter sets it for the two
 * methods that call it first.
 */
using System.Linq;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid.Views.Grid;

namespace ContractOne.UI.Extensions;

public static class GridViewExtensionLanguage
{
    public static void CreateMenuExportLocalized(this GridView pView)
    {
        pView.CreateMenuExportAdapter();

        // Only the nested Exportar submenu matches here; when the adapter created a new menu, its
        // top-level items carry other captions, so nothing is localized.
        var menuToolStrip =
            pView.GridControl.ContextMenuStrip.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Where(x => x.Text == "Exportar");

        foreach (var item in menuToolStrip)
        {
            item.SetText();

            foreach (System.Windows.Forms.ToolStripMenuItem subItem in item.DropDownItems) subItem.SetText();
        }
    }

    public static void LocalizePopUpMenu(this GridView pView)
    {
        var menuToolStrip =
            pView.GridControl.ContextMenuStrip.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Where(x => x.Text == "Remover Linha");

        foreach (var item in menuToolStrip) item.SetText();
    }

    public static void CreateMenuLocalized(this GridView pView)
    {
        pView.CreateMenuExportAdapter();

        // Only top-level items are passed to SetText; the entries inside the Exportar submenu are
        // not.
        var menuToolStrip =
            pView.GridControl.ContextMenuStrip.Items.OfType<System.Windows.Forms.ToolStripMenuItem>();

        foreach (var item in menuToolStrip) item.SetText();
    }
}
