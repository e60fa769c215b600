using System;
using System.Drawing;
using SAPbouiCOM;

namespace Obberel.UI
{
    public delegate void MenuEventHandler(object sender, MenuEventArgs e);

    public class MenuEventArgs : EventArgs
    {
        public MenuEventArgs(MenuItem menuItem) => MenuItem = menuItem;

        public MenuItem MenuItem { get; }
    }

    /// <summary>
    /// A menu entry of the client. Created with a parent, it is added to the client under that
    /// parent with a new unique id ("mnuLP_C1", "mnuLP_C2"... in creation order); an entry left in
    /// the client by an earlier run under the same id is replaced. A click raises OnAfterClick.
    /// </summary>
    public class MenuItem
    {
        private const string UidPrefix = "mnuLP_C";
        private static int _lastId;

        /// <summary>Wraps an entry the client already has, such as the modules menu 43520.</summary>
        internal MenuItem(string uid)
        {
            var sapMenu = ApplicationSAP.GetInstance().SAPApp.Menus.Item(uid);
            UID = uid;
            String = sapMenu.String;
            Type = sapMenu.Type == SAPbouiCOM.BoMenuType.mt_POPUP ? BoMenuType.mt_POPUP : BoMenuType.mt_STRING;
        }

        public MenuItem(MenuItem parent, BoMenuType type, string text, Image image = null)
        {
            if (parent == null) throw new ArgumentNullException(nameof(parent));
            var application = ApplicationSAP.GetInstance();
            UID = UidPrefix + (++_lastId);
            String = text;
            Type = type;
            Parent = parent;
            Image = image;

            var sapMenus = application.SAPApp.Menus;
            if (sapMenus.Exists(UID)) sapMenus.RemoveEx(UID);
            var parentSubMenus = sapMenus.Item(parent.UID).SubMenus;
            parentSubMenus.Add(UID, text, (SAPbouiCOM.BoMenuType)(int)type, parentSubMenus.Count);
            application.Add(this);
        }

        public string UID { get; }
        public string String { get; }
        public BoMenuType Type { get; }
        public MenuItem Parent { get; }
        public Image Image { get; }

        public event MenuEventHandler OnAfterClick;

        internal void PerformClick() => OnAfterClick?.Invoke(this, new MenuEventArgs(this));
    }
}
