// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SAPbouiCOM
{
    /// <summary>
    /// The client's window: the menu tree as a menu bar (a click activates the menu, so the add-on
    /// that added it opens its screen) and a status bar for messages and progress. Closing it
    /// shuts the client down, and the add-ons with it.
    /// </summary>
    internal class ClientWindow : System.Windows.Forms.Form
    {
        private readonly Application _application;
        private readonly MenuStrip _menuStrip = new MenuStrip();
        private readonly StatusStrip _statusStrip = new StatusStrip();
        private readonly ToolStripStatusLabel _message = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ToolStripStatusLabel _progressText = new ToolStripStatusLabel { Visible = false };
        private readonly ToolStripProgressBar _progress = new ToolStripProgressBar { Visible = false };
        private readonly ToolStripButton _stop = new ToolStripButton("Stop") { Visible = false };
        private readonly System.Windows.Forms.Timer _messageTimer = new System.Windows.Forms.Timer();
        private ProgressBar _progressBar;

        public ClientWindow(Application application)
        {
            _application = application;
            Text = $"ERP client (stand-in) - {application.Company.Name} - {application.Company.UserName}";
            Size = new Size(900, 200);
            MainMenuStrip = _menuStrip;
            _statusStrip.Items.AddRange(new ToolStripItem[] { _message, _progressText, _progress, _stop });
            Controls.Add(_statusStrip);
            Controls.Add(_menuStrip);
            _stop.Click += (s, e) => _progressBar?.RequestStop();
            _messageTimer.Tick += (s, e) => { _messageTimer.Stop(); _message.Text = string.Empty; };
            RefreshMenus();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            _application.RaiseShutDown();
        }

        public void RefreshMenus()
        {
            _menuStrip.Items.Clear();
            foreach (MenuItem item in _application.Menus)
                _menuStrip.Items.Add(CreateMenuItem(item));
        }

        private ToolStripItem CreateMenuItem(MenuItem item)
        {
            if (item.Type == BoMenuType.mt_SEPERATOR) return new ToolStripSeparator();
            var menuItem = new ToolStripMenuItem(item.String) { Name = item.UID, Enabled = item.Enabled };
            if (item.Type == BoMenuType.mt_POPUP)
            {
                foreach (MenuItem child in item.SubMenus)
                    menuItem.DropDownItems.Add(CreateMenuItem(child));
            }
            else
            {
                menuItem.Click += (s, e) => _application.ActivateMenuItem(item.UID);
            }
            return menuItem;
        }

        public void ShowMessage(string text, BoMessageTime seconds, BoStatusBarMessageType type)
        {
            _message.Text = text;
            _message.ForeColor = type == BoStatusBarMessageType.smt_Error ? Color.Red
                : type == BoStatusBarMessageType.smt_Warning ? Color.DarkOrange
                : type == BoStatusBarMessageType.smt_Success ? Color.Green : SystemColors.ControlText;
            _messageTimer.Stop();
            _messageTimer.Interval = seconds == BoMessageTime.bmt_Short ? 5000 : seconds == BoMessageTime.bmt_Medium ? 10000 : 20000;
            _messageTimer.Start();
            _statusStrip.Refresh();
        }

        /// <summary>Shows the bar given, or hides the progress when null.</summary>
        public void ShowProgress(ProgressBar progressBar)
        {
            _progressBar = progressBar;
            var visible = progressBar != null;
            _progressText.Visible = _progress.Visible = visible;
            _stop.Visible = visible && progressBar.Stoppable;
            if (visible)
            {
                _progressText.Text = progressBar.Text;
                _progress.Maximum = Math.Max(1, progressBar.Maximum);
                _progress.Value = Math.Max(0, Math.Min(progressBar.Value, _progress.Maximum));
            }
            _statusStrip.Refresh();
        }
    }
}
