// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
using System;

namespace SAPbouiCOM
{
    /// <summary>
    /// The entry point an add-on uses to reach the running client. Here the client runs in the
    /// add-on's own process: Connect starts it (once) and GetApplication hands it out.
    /// The connection string is passed through as given; it only has to be non-empty.
    /// </summary>
    public interface SboGuiApi
    {
        void Connect(string connectionString);
        Application GetApplication(int connectionId = -1);
    }

    public class SboGuiApiClass : SboGuiApi
    {
        private bool _connected;

        public void Connect(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                throw new ArgumentException("Connection string is empty", nameof(connectionString));
            Application.Start();
            _connected = true;
        }

        public Application GetApplication(int connectionId = -1)
        {
            if (!_connected) throw new InvalidOperationException("Not connected to the client: call Connect first");
            return Application.Running;
        }
    }
}
