/*
 * Exposes connection settings: the built connection string, provider, host, database and user
 * credentials, SAP user credentials, instance, domain and description.
 */
namespace ContractOne.Domain
{
    public interface IDbConnectionString
    {
        string ConnectionString { get; }

        /// <summary>
        /// HANA is checked both by this method and by the separate IsHana2 property.
        /// </summary>
        bool IsHana();

        bool IsHana2 { get; }

        string CommonDb { get; }

        int DBProvider { get; set; }

        string DBUser { get; set; }

        string DBPassword { get; set; }

        string DBHost { get; set; }

        string DBName { get; set; }

        string SAPUserName { get; set; }

        string SAPUserPassword { get; set; }

        int ConfigStatus { get; set; }

        string Domain { get; set; }

        string DBDescription { get; set; }

        string SAPHost { get; set; }

        string InstanceName { get; set; }
    }
}
