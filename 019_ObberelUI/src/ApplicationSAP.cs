using System;
using System.Collections.Generic;
using System.Linq;
using SAPbouiCOM;

namespace Obberel.UI
{
    /// <summary>
    /// The add-on's link to the client (UI API): the client's application, its company, and the
    /// menu entries this add-on added, whose clicks it routes to their OnAfterClick.
    /// </summary>
    public partial class ApplicationSAP
    {
        /// <summary>Used when the client starts the add-on without a connection string argument.</summary>
        private const string DevelopmentConnectionString = "in-process";

        private static ApplicationSAP _instance;
        private readonly List<MenuItem> _menus = new List<MenuItem>();

        public static ApplicationSAP GetInstance() => _instance ??= new ApplicationSAP();

        public SAPbouiCOM.Application SAPApp { get; private set; }

        public SAPbouiCOM.Company Company => SAPApp.Company;

        /// <summary>The menu entries this add-on created, in creation order.</summary>
        public IEnumerable<MenuItem> Menus => _menus;

        internal event EventHandler ShutDown;

        /// <summary>
        /// Connects to the client; the connection string is the first command-line argument, as
        /// the client passes it when it starts an add-on.
        /// </summary>
        internal void Connect()
        {
            if (SAPApp != null) return;
            var args = Environment.GetCommandLineArgs();
            var connectionString = args.Length > 1 ? args[1] : DevelopmentConnectionString;
            SboGuiApi guiApi = new SboGuiApiClass();
            guiApi.Connect(connectionString);
            SAPApp = guiApi.GetApplication(-1);
            SAPApp.MenuEvent += SAPApp_MenuEvent;
            SAPApp.AppEvent += SAPApp_AppEvent;
        }

        internal void Add(MenuItem menuItem) => _menus.Add(menuItem);

        private void SAPApp_MenuEvent(ref MenuEvent pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            if (pVal.BeforeAction) return;
            var uid = pVal.MenuUID;
            _menus.FirstOrDefault(m => m.UID == uid)?.PerformClick();
        }

        private void SAPApp_AppEvent(BoAppEventTypes EventType)
        {
            if (EventType == BoAppEventTypes.aet_ShutDown || EventType == BoAppEventTypes.aet_ServerTerminition)
                ShutDown?.Invoke(this, EventArgs.Empty);
        }
    }
}
