// Stand-in for SAP's HANA client provider factory (Sap.Data.Hana.HanaFactory, the "Sap.Data.Hana" provider the ERP code looks up).
using System.Data.Common;

namespace Sap.Data.Hana
{
    public sealed class HanaFactory : DbProviderFactory
    {
        public static readonly HanaFactory Instance = new HanaFactory();

        private HanaFactory() { }

        public override DbConnection CreateConnection() => new HanaConnection();
        public override DbCommand CreateCommand() => new HanaCommand();
        public override DbParameter CreateParameter() => new HanaParameter();
        public override DbDataAdapter CreateDataAdapter() => new HanaDataAdapter();
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new DbConnectionStringBuilder();
    }
}
