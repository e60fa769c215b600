/*
 * Exposes the ServiceSectionConfig section of the executable's configuration file as static
 * properties, loading it once in the static constructor. On load, a plain-text database password
 * is encrypted with DPAPI, written back with a "dpapi:" prefix and saved, then decrypted into the
 * public DbPassword field. The file therefore keeps ciphertext while code reads plain text from
 * DbPassword. Property setters change only the in-memory section until Save writes the file. The
 * configured SAP database list is kept in one attribute as length-prefixed Base64 JSON through the
 * SerializeBase64 and DeserializeBase64 extension methods.
 */
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text.Json;

namespace ContractOne.Services.Configuration;
public static class ServiceConfig
{
    public static readonly string ConfigurationSectionName;
    public static readonly string ProtectionProvider;
    private static readonly System.Configuration.Configuration Config;
    private static readonly ServiceSection Section;
    /// <summary>
    /// Holds the decrypted database password that Decrypt fills in, whereas the DBPassword property
    /// returns the stored, possibly prefixed, ciphertext.
    /// </summary>
    public static string DbPassword;

    static ServiceConfig()
    {
        ConfigurationSectionName = "ServiceSectionConfig";
        ProtectionProvider = "RsaProtectedConfigurationProvider";
        Config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

        Section = Config.GetSection(ConfigurationSectionName) as ServiceSection;
        // Without the section, Section stays null and DbPassword stays unset. HasConfiguration
        // then returns false, and the property accessors, which dereference Section, must not be
        // used.
        if (Section == null)
            return;

        // Encrypt runs first so that Decrypt reads any newly written ciphertext, leaving
        // DbPassword as plain text either way.
        Encrypt();
        Decrypt();
    }

    /// <summary>
    /// Encrypts only a non-empty password that lacks the prefix, and only in a writable section, so
    /// repeated starts leave an already encrypted value alone. It returns the stored value, wrapped
    /// or not, or null for a null element.
    /// </summary>
    public static string Encrypt(ConnectionParamElement conn)
    {
        if (conn is not null && !Section.IsReadOnly())
        {
            string senha = conn.DBPassword;
            if (!string.IsNullOrEmpty(senha) && !DpapiMarker.IsCipher(senha))
            {
                string cipherB64 = Dpapi.EncryptForMachine(senha);
                conn.DBPassword =  DpapiMarker.Wrap(cipherB64);
                // ForceSave makes Save write the section regardless of change tracking, and
                // RefreshSection makes the next read come from disk.
                Section.SectionInformation.ForceSave = true;
                Config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection(ConfigurationSectionName);
                return conn.DBPassword;
            }
        }

        return conn?.DBPassword;
    }

    private static void Encrypt()
    {
        ConnectionParamElement connection = Section.ConnectionParam;
        Encrypt(connection);
    }

    /// <summary>
    /// Strips the prefix and decrypts when the prefix is present, otherwise copies the input;
    /// either way the result also replaces the static DbPassword field.
    /// </summary>
    public static string Decrypt(string dbPassword)
    {
        if (!string.IsNullOrEmpty(dbPassword) && DpapiMarker.IsCipher(dbPassword))
        {
            var payoad = DpapiMarker.Unwrap(dbPassword);
            DbPassword = Dpapi.DecryptForMachine(payoad);
        }
        else
        {
            DbPassword = dbPassword;
        }
        return DbPassword;
    }

    private static void Decrypt()
    {
        string dbPassword = Section.ConnectionParam?.DBPassword;
        Decrypt(dbPassword);
 
    }

    #region Propriedades

    public static string DBUser
    {
        get { return Section.ConnectionParam.DBUser; }
        set { Section.ConnectionParam.DBUser = value; }
    }

    public static string DBPassword
    {
        get { return Section.ConnectionParam.DBPassword; }
        set { Section.ConnectionParam.DBPassword = value; }
    }

    public static string WindowsUser
    {
        get { return Section.ConnectionParam.WindowsUser; }
        set { Section.ConnectionParam.WindowsUser = value; }
    }

    public static string WindowsPassword
    {
        get { return Section.ConnectionParam.WindowsPassword; }
        set { Section.ConnectionParam.WindowsPassword = value; }
    }

    /// <summary>
    /// For example, Name "localhost" and InstanceName "sqlexpress" give "localhost\sqlexpress",
    /// while an empty instance name gives just the host.
    /// </summary>
    public static string DBServerName
    {
        get
        {
            var result = Section.ConnectionParam.Name;

            if (Section.ConnectionParam.InstanceName.Length > 0)
                result += "\\" + Section.ConnectionParam.InstanceName;

            return result;
        }
    }

    public static string ServerName
    {
        get { return Section.ConnectionParam.Name; }
        set { Section.ConnectionParam.Name = value; }
    }

    public static int? Interval
    {
        get { return Section.ConnectionParam.Interval; }
        set { Section.ConnectionParam.Interval = value; }
    }

    public static int? IntervalEmail
    {
        get { return Section.ConnectionParam.IntervalEmail; }
        set { Section.ConnectionParam.IntervalEmail = value; }
    }

    public static int? IntervalAutomaticBilling
    {
        get { return Section.ConnectionParam.IntervalAutomaticBilling; }
        set { Section.ConnectionParam.IntervalAutomaticBilling = value; }
    }

    public static int? IntervalImporterContract
    {
        get => Section.ConnectionParam.IntervalImporterContract;
        set => Section.ConnectionParam.IntervalImporterContract = value;
    }

    public static int? IntervalImportWebHook
    {
        get => Section.ConnectionParam.IntervalImportWebHook;
        set => Section.ConnectionParam.IntervalImportWebHook = value;
    }

    public static int? IntervalSignProviderApproval
    {
        get => Section.ConnectionParam.IntervalSignProviderApproval;
        set => Section.ConnectionParam.IntervalSignProviderApproval = value;
    }

    public static string InstanceName
    {
        get { return Section.ConnectionParam.InstanceName; }
        set { Section.ConnectionParam.InstanceName = value; }
    }

    public static bool IsCcc
    {
        get { return Section.ConnectionParam.IsCCC; }
        set { Section.ConnectionParam.IsCCC = value; }
    }

    public static string TokenApi
    {
        get { return Section.ConnectionParam.TokenApi; }
        set { Section.ConnectionParam.TokenApi = value; }
    }

    public static string PortaApi
    {
        get { return Section.ConnectionParam.PortaApi; }
        set { Section.ConnectionParam.PortaApi = value; }
    }

    public static int? TempoExecucaoServico
    {
        get => Section.ConnectionParam.TempoExecucaoServico;
        set => Section.ConnectionParam.TempoExecucaoServico = value;
    }

    public static bool InfLogProcesso
    {
        get => Section.ConnectionParam.InfLogProcesso;
        set => Section.ConnectionParam.InfLogProcesso = value;
    }
    /// <summary>
    /// Any colon in DBServerName selects SQLSERVER, otherwise HANA; for example,
    /// "localhost\sqlexpress" has no colon and maps to HANA.
    /// </summary>
    public static DbServerType ServerType => DBServerName.Contains(@":") ? DbServerType.SQLSERVER : DbServerType.HANA;

    #endregion

    public static bool HasConfiguration()
    {
        return Section != null;
    }

    /// <summary>
    /// Full mode writes every property of the configuration, not just the changed ones.
    /// </summary>
    public static void Save()
    {
        if (Section != null)
            Section.SectionInformation.ForceSave = true;

        Config.Save(ConfigurationSaveMode.Full);
        ConfigurationManager.RefreshSection(ConfigurationSectionName);
    }

    #region Bancos de dados configurados

    /// <summary>
    /// Replaces, rather than appends to, the stored list with the given one and saves at once.
    /// </summary>
    public static void AdicionarNaListaDeBancoDeDadosConfigurados(this List<BancoDeDadosSap> bancosDeDados)
    {
        BancoDeDadosConfigurados =
            bancosDeDados.SerializeBase64();
        Save();
    }

    private static string BancoDeDadosConfigurados
    {
        get => Section.ConnectionParam.BancoDeDadosConfigurados;
        set => Section.ConnectionParam.BancoDeDadosConfigurados = value;
    }

    /// <summary>
    /// An empty or missing attribute makes DeserializeBase64 return null, which becomes an empty
    /// list.
    /// </summary>
    public static List<BancoDeDadosSap> ObterListaDeBancosDeDadosConfigurados()
    {
        return BancoDeDadosConfigurados.DeserializeBase64<List<BancoDeDadosSap>>() ??
               new List<BancoDeDadosSap>();
    }

    /// <summary>
    /// For example, an empty list serializes to the two bytes "[]", stored as "2:W10=".
    /// </summary>
    public static string SerializeBase64(this object obj)
    {
        // Serializa diretamente para bytes (JsonSerializer.SerializeToUtf8Bytes)
        var json = JsonSerializer.SerializeToUtf8Bytes(obj, obj.GetType());

        // 1) Guarda o length antes do Base64 (prefixo):
        //    formato: "<len>:<base64>"
        //    guarda a quantidade de bytes do JSON.
        string databaseName = json.Length + ":" + Convert.ToBase64String(json);
        return databaseName;
    }

    /// <summary>
    /// Null or empty input returns default(T), and a missing colon throws FormatException. A
    /// non-numeric prefix or bad Base64 makes int.Parse or FromBase64String throw.
    /// </summary>
    public static T DeserializeBase64<T>(this string databaseName, JsonSerializerOptions options = null)
    {
        if (string.IsNullOrEmpty(databaseName))
            return default;


        // 1) Lê o length guardado como prefixo: "<len>:<base64>"
        int idx = databaseName.IndexOf(':');
        if (idx < 0) throw new FormatException("Payload inválido: separador ':' ausente.");

        int length = int.Parse(databaseName.Substring(0, idx));
        byte[] json = Convert.FromBase64String(databaseName.Substring(idx + 1));
        // A prefix smaller than the decoded byte count truncates the JSON to that length, while a
        // larger one leaves the bytes as they are.
        if (length < json.Length) Array.Resize(ref json, length);


        // 2) Deserializa os bytes diretamente
        return JsonSerializer.Deserialize<T>(json, options ?? new JsonSerializerOptions());
    }

    #endregion
}
