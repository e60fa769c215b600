/*
 * Mirrors the links of DevExpress nav bar groups into a WinForms context menu on a grid, so the
 * same actions are reachable by right click. Both public overloads build a new menu, replace the
 * grid's menu, then call CreateMenuExportLocalized on the view.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Obberel.UI;
using ContractOne.UI.Extensions;

namespace ContractOne.UI.Helpers
{
    public class ContextMenuHelper
    {
        public void CreateContextMenuByNavGroup(DataGrid grid, GridView view, NavBarGroup navBarGroup)
        {
            var contextMenu = new System.Windows.Forms.ContextMenuStrip();
            AddContextMenuItems(contextMenu, navBarGroup);
            grid.ContextMenuStrip = contextMenu;

            view.CreateMenuExportLocalized();
        }

        public void CreateContextMenuByNavGroup(DataGrid grid, GridView view, List<NavBarGroup> navBarGroups)
        {
            var contextMenu = new System.Windows.Forms.ContextMenuStrip();
            AddContextMenuItems(contextMenu, navBarGroups);
            grid.ContextMenuStrip = contextMenu;
            view.CreateMenuExportLocalized();

        }

        /// <summary>
        /// Groups are split by a "-" entry, which the drop-down turns into a separator; none goes
        /// before the first, so groups A and B give A's items, a line, then B's.
        /// </summary>
        private void AddContextMenuItems(System.Windows.Forms.ContextMenuStrip contextMenu, List<NavBarGroup> navBarGroups)
        {
            bool isFirst = true;
            foreach (var navBarGroup in navBarGroups)
            {
                if (!isFirst) contextMenu.Items.Add("-");
                AddContextMenuItems(contextMenu, navBarGroup);
                isFirst = false;
            }
        }

        private void AddContextMenuItems(System.Windows.Forms.ContextMenuStrip contextMenu, NavBarGroup navBarGroup)
        {
            // Separator links become lines; other links become entries that replay the link's
            // click, each lambda keeping its own link because foreach gives a fresh variable per
            // pass.
            foreach (NavBarItemLink item in navBarGroup.ItemLinks)
            {
                if (item.Item is NavBarSeparatorItem)
                    contextMenu.Items.Add("-");
                else
                    contextMenu.Items.Add(item.Caption, item.GetImage(), (sender, e) => item.PerformClick());
            }
        }
    }
}
