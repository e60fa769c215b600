using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Obberel.DI;

namespace Obberel.UI
{
    /// <summary>
    /// The add-on: StartApplication connects it to the client, raises OnStartConnection and (for
    /// an add-on) OnStartCreateMenu, and keeps the add-on's main window for the message loop;
    /// when the client shuts down, OnShutDown is raised.
    /// </summary>
    public partial class Application
    {
        private static Application _instance;
        private System.Windows.Forms.Form _mainForm;
        private eAppType _appType;

        public static Application GetInstance() => _instance ??= new Application();

        /// <summary>Identifiers the add-on is known by in the client.</summary>
        public List<string> AddonIdentiers { get; } = new List<string>();

        public event ApplicationEventHandler OnStartCreateMenu;
        public event ApplicationEventHandler OnStartConnection;
        public event ApplicationEventHandler OnShutDown;

        /// <summary>The root permission key of the add-on, given at the start.</summary>
        public string Security { get; private set; }

        /// <summary>The company the client is logged on to (user, database, server).</summary>
        public SAPbouiCOM.Company Company => ApplicationSAP.GetInstance().Company;

        private Font _font;

        /// <summary>The font the add-on's screens use; unless set, the program's default font (WindowsFormsSettings).</summary>
        public Font Font { get => _font ?? DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont; set => _font = value; }

        public string ID => AddonIdentiers.FirstOrDefault();

        /// <summary>
        /// Connects to the client and runs the start events. Returns false when the add-on cannot
        /// run (no connection); the main window (the one given, or a hidden one) is kept for the
        /// message loop.
        /// </summary>
        public bool StartApplication(string security, eAppType appType, System.Windows.Forms.Form mainForm = null)
        {
            Security = security;
            _appType = appType;
            var sap = ApplicationSAP.GetInstance();
            sap.Connect();
            if (sap.SAPApp == null) return false;
            sap.ShutDown += (s, e) => OnShutDown?.Invoke(this, new ApplicationEventArgs(_appType));

            _mainForm = mainForm ?? new HiddenMainForm();
            OnStartConnection?.Invoke(this, new ApplicationEventArgs(appType));
            if (appType == eAppType.AddonServices)
                OnStartCreateMenu?.Invoke(this, new ApplicationEventArgs(appType));
            return true;
        }

        public System.Windows.Forms.Form MainForm() => _mainForm;

        /// <summary>A menu entry the client already has, such as the modules menu "43520".</summary>
        public MenuItem GetMenu(string uid) => new MenuItem(uid);

        /// <summary>
        /// The connection to the company database, as the client logged on: server, company
        /// database, user and database credentials, read from the client's connection context.
        /// </summary>
        public ConnectionParameter GetParam()
        {
            var context = Company.GetConnectionContext(Guid.NewGuid().ToString("N"))
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split(new[] { '=' }, 2))
                .ToDictionary(pair => pair[0], pair => pair.Length > 1 ? pair[1] : string.Empty, StringComparer.OrdinalIgnoreCase);
            string Read(string key) => context.TryGetValue(key, out var value) ? value : string.Empty;
            var serverType = Read("DbServerType");
            return new ConnectionParameter
            {
                Server = Read("Server"),
                Database = Read("CompanyDB"),
                CompanyDb = Read("CompanyDB"),
                UserName = Read("UserName"),
                Password = Read("Password"),
                DBUser = Read("DbUserName"),
                DBPassword = Read("DbPassword"),
                DbServerType = serverType.IndexOf("HANA", StringComparison.OrdinalIgnoreCase) >= 0 ? DbServerType.Hana : DbServerType.SqlServer2008,
                ApplicationName = ID ?? "Obberel",
            };
        }

        /// <summary>Shows a message on the client's status bar.</summary>
        public void SetTextOnStatusBar(string text, BoMessageTime time = BoMessageTime.bmt_Short, BoStatusBarMessageType type = BoStatusBarMessageType.smt_Error)
        {
            ApplicationSAP.GetInstance().SAPApp?.StatusBar.SetText(text,
                (SAPbouiCOM.BoMessageTime)Math.Min((int)time, (int)SAPbouiCOM.BoMessageTime.bmt_Long),
                (SAPbouiCOM.BoStatusBarMessageType)(int)type);
        }

        /// <summary>Shows a message box over the add-on's windows.</summary>
        public System.Windows.Forms.DialogResult MessageBox(string text, System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon icon = System.Windows.Forms.MessageBoxIcon.None)
        {
            return System.Windows.Forms.MessageBox.Show(text, ID ?? string.Empty, buttons, icon);
        }

        /// <summary>
        /// Opens the client's form of the record a linked button points at (the first value is its
        /// key). The add-on's own records have no client form: for them only a message is shown.
        /// </summary>
        public void PeformLinkedButton(object sender, LinkedButtonEventArgs e)
        {
            var key = e.Values?.FirstOrDefault()?.ToString();
            if (string.IsNullOrEmpty(key)) return;
            if ((int)e.LinkedObjectType < 0)
            {
                SetTextOnStatusBar($"{e.LinkedObjectType} [{key}]", BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
                return;
            }
            ApplicationSAP.GetInstance().SAPApp.OpenForm((SAPbouiCOM.BoFormObjectEnum)(int)e.LinkedObjectType, key, string.Empty);
        }

        /// <summary>
        /// The main window of a program that has none of its own: the message loop runs on it, so
        /// it is shown, but out of sight (no border, no taskbar entry, transparent, off screen).
        /// </summary>
        private class HiddenMainForm : System.Windows.Forms.Form
        {
            public HiddenMainForm()
            {
                ShowInTaskbar = false;
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                Location = new Point(-10000, -10000);
                Size = new Size(1, 1);
                Opacity = 0;
            }
        }
    }
}
