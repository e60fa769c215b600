namespace ContractOne.DI.Migration.SBO
{
    /// <summary>
    /// The parts of a connection string's provider name that tell the database kind
    /// ("Sap.Data.Hana", "System.Data.SqlClient").
    /// </summary>
    public static class ConstantesDoBancoDados
    {
        public const string Hana = "Hana";
        public const string Sql = "SqlClient";
    }
}
