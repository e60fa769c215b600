/*
 * Checks the product license for a signed-in user against license data kept in the application
 * database. CheckLicense copies the injected connection settings into the license library's own
 * connection type. It then gathers the product name, the executing assembly's file version, the
 * user name and a link read from that database. Finally it initializes the shared
 * LicenseServiceWeb instance and, only after that, checks expiration.
 */
using ContractOne.Domain;
using DbConnectionString = LicenseControl.DI.Repositorio.DbConnectionString;
using LicenseControl.DI;
using System.Diagnostics;
using System.Reflection;
using LicenseControl.DI.Enums;
using LicenseControlLib;
using LicenseControlLibWeb;

namespace ContractOne.Web;

public class LicenseCheckService {
  private static readonly string NOME_PRODUTO = "ContractOne";
  private static readonly string PREFIXO_TABELA_LICENCIAMENTO = "IV_C1";

  private readonly IDbConnectionString _dbConnectionString;

  public LicenseCheckService(IDbConnectionString dbConnectionString) {
    _dbConnectionString = dbConnectionString;
  }

  /// <summary>
  /// HANA databases take the Hana provider value, every other database SQL2012.
  /// </summary>
  private DbConnectionString ObterStringDeConexao() {
    var stringDeConexao = new DbConnectionString {
      DBProvider = _dbConnectionString.IsHana() ? DbServerType.Hana : DbServerType.SQL2012,
      DBName = _dbConnectionString.DBName,
      ServerName = _dbConnectionString.DBHost,   
      UserName = _dbConnectionString.DBUser,
      Password = _dbConnectionString.DBPassword,
      InstanceName = _dbConnectionString.InstanceName
    };

    return stringDeConexao;
  }

  private string ObterVersao() {
    // The version reported is the file version of the assembly running this code, which is null
    // when the file has no version resource.
    var fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
    return fvi.FileVersion;
  }

  public void CheckLicense(string username) {
    var connectionString = ObterStringDeConexao();

    var dadosAmbiente = new DadosDoAmbiente {
      ProductName = NOME_PRODUTO,
      AddOnVersion = ObterVersao(),
      LoggedUser = username,
      SLDLink = LicenseServiceWeb.Instance.ObterSLDLinkPeloBanco(connectionString)
    };

    // Init receives the database name, the fixed table prefix and the environment data, and it
    // runs before CheckExpiration on the same singleton instance.
    LicenseServiceWeb.Instance.Init(connectionString.DBName, PREFIXO_TABELA_LICENCIAMENTO, dadosDoAmbiente: dadosAmbiente,
      connectionString: connectionString, dataExtractionService: null);

    LicenseServiceWeb.Instance.CheckExpiration(new LicenseParameters());
  }
}
