using System;

namespace Obberel.UI
{
    public delegate void ApplicationEventHandler(object sender, ApplicationEventArgs e);

    /// <summary>Raised at the add-on's start (connection, menus) and at its shutdown.</summary>
    public class ApplicationEventArgs : EventArgs
    {
        public ApplicationEventArgs(eAppType appType) => AppType = appType;

        public eAppType AppType { get; }
    }
}
