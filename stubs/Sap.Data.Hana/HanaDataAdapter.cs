// Stand-in for SAP's HANA client data adapter (Sap.Data.Hana.HanaDataAdapter): fills DataSets from HANA commands.
using System.Data.Common;

namespace Sap.Data.Hana
{
    public sealed class HanaDataAdapter : DbDataAdapter
    {
        public HanaDataAdapter() { }

        public HanaDataAdapter(HanaCommand selectCommand) => SelectCommand = selectCommand;

        public HanaDataAdapter(string selectCommandText, HanaConnection connection) => SelectCommand = new HanaCommand(selectCommandText, connection);
    }
}
