namespace ContractOne.Infra.Databases
{
    /// <summary>
    /// These are names, not connection strings. The first two are app.config keys used to look up
    /// connection strings, and the others name company databases or the server types used in
    /// comparisons.
    /// </summary>
    public class DatabaseConstant
    {
        /// <summary>
        /// Nome da key do app.config para String de conexão sbo.
        /// </summary>
        public const string CONECTION_STRING = "B1Connection";

        /// <summary>
        /// Nome da key do app.config para String de conexão do AddOn.
        /// </summary>
        public const string CONECTION_STRING_ADDON = "AddOnConnection";

        /// <summary>
        /// BD de sistema SQL
        /// </summary>
        public const string COMMONDB_NAME_SQL = "SBO-COMMON";

        /// <summary>
        /// BD de sistema hana
        /// </summary>
        public const string COMMONDB_NAME_HANA = "SBOCOMMON";

        /// <summary>
        /// Hana
        /// </summary>
        public static string Hana = "Hana";

        /// <summary>
        /// Sql
        /// </summary>
        public static string Sql = "Sql";

        /// <summary>
        /// SQL Server
        /// </summary>
        public static string SqlServerForMigration = "SqlServer";

        /// <summary>
        /// Hana
        /// </summary>
        public static string HanaForMigration = "Hana";
    }
}
