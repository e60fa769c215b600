/*
 * Turns off the Add Data Source command among a Snap control's menu commands after the base status
 * update, and leaves every other command as the base handler set it.
 */
using DevExpress.Snap;
using DevExpress.XtraReports.Design.Commands;


namespace DraftDocuments.Documents.Services
{
    class CustomMenuCommandHandler : MenuCommandHandler
    {
        public CustomMenuCommandHandler(SnapControl snap)
            : base(snap)
        {
        }

        public override void UpdateCommandStatus()
        {
            base.UpdateCommandStatus();
            foreach (CommandSetItem item in commands)
            {
                if (item.CommandID == DataExplorerCommands.AddDataSource)
                {
                    item.Supported = false;
                }
            }
        }
    }
}
