/*
 * Connection settings for one company: SAP login, database host and credentials, optional business
 * place, server type and license server. GetCompanySource builds one from an IDbConnectionString
 * by copying the database name and description, the SAP user and password, and the database host,
 * user and password.
 */
using System.ComponentModel.DataAnnotations;

namespace ContractOne.Domain.Company
{
    /// <summary>
    /// empresas que o contract foi configurado para servir como origem de licença (=ou) connectar
    /// </summary>
    public class CompanySource 
    {
        public CompanySource()
        {
        }
        public int Id { get; set; }
        public string CompanyDb { get; set; }
        [Display(Name = "Empresa no SAP")]
        public string CompanyName { get; set; }
        [Display(Name = "Usuário no SAP")]
        public string UserName { get; set; }
        [Display(Name = "Senha no SAP")]
        public string Password { get; set; }
        public string HostDB { get; set; }
        public string UserDB { get; set; }
        public string PasswordDB { get; set; }
        [Display(Name = "id BPL")]
        public int? BusinessPlaceId { get; set; }
        [Display(Name = "nome BPL")]
        public string BusinessPlaceName { get; set; }
        public int? ServerType { get; set; }
        public string LicenseServer { get; set; }
        public bool? Default { get; set; }


        /// <summary>
        /// Id, BusinessPlaceId, ServerType, LicenseServer and Default are not copied and stay at
        /// their defaults: zero for Id, null for the rest.
        /// </summary>
        public static CompanySource GetCompanySource(IDbConnectionString dbConnection)
        {
            return new()
            {
                CompanyDb = dbConnection.DBName,
                UserName = dbConnection.SAPUserName,
                Password = dbConnection.SAPUserPassword,
                UserDB = dbConnection.DBUser,
                HostDB = dbConnection.DBHost,
                CompanyName = dbConnection.DBDescription,
                PasswordDB = dbConnection.DBPassword,
            };
        }
    }
}
