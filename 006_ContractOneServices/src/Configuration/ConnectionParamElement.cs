/*
 * Maps the attributes of the ConnectionParam XML element in the service's executable configuration
 * to typed properties. Each property reads and writes the base ConfigurationElement indexer under
 * a private attribute-name constant. No attribute is required, so a missing one yields its
 * declared default, and several interval defaults come from Consts. ServiceSection exposes one
 * instance of this element. ServiceConfig wraps every property as a static accessor, rewrites
 * DBPassword into DPAPI-protected form, and stores its encoded database list in
 * BancoDeDadosConfigurados.
 */
using System;
using System.Configuration;

namespace ContractOne.Services.Configuration;
public class ConnectionParamElement : ConfigurationElement
{
    /// <summary>
    /// These are the attribute names as they appear in the configuration XML, so renaming one
    /// changes which attribute is read and existing files would no longer match.
    /// </summary>
    private const string dbUser = "dbUser";
    private const string dbPassword = "dbPassword";
    private const string name = "serverName";
    private const string instance = "instanceName";
    private const string isCcc = "isCcc";
    private const string interval = "interval";
    private const string intervalEmail = "intervalEmail";
    private const string intervalSignProviderApproval = "intervalSignProviderApproval";
    private const string intervalImporterContract = "intervalImporterContract";
    private const string intervalImportWebHook = "intervalImportWebHook";
    private const string intervalAutomaticBilling = "intervalAutomaticBilling";
    private const string winUser = "winUser";
    private const string winPassword = "winPassword";
    private const string tokenApi = "tokenApi";
    private const string portaApi = "portaApi";
    private const string dbConfigurados = "dbConfigurados";
    private const string tempoExecucaoServico = "tempoExecucaoServico";
    private const string infLogProcesso = "infLogProcesso";

    [ConfigurationProperty(dbUser, IsRequired = false, DefaultValue = "dalrabex")]
    public string DBUser
    {
        get
        {
            return this[dbUser] as string;
        }
        set
        {
            this[dbUser] = value;
        }
    }

    /// <summary>
    /// Once ServiceConfig has run on a writable configuration, this holds "dpapi:" plus Base64
    /// ciphertext rather than plain text; read ServiceConfig.DbPassword for the decrypted value.
    /// </summary>
    [ConfigurationProperty(dbPassword, IsRequired = false, DefaultValue = "<db-password>")]
    public string DBPassword
    {
        get
        {
            return this[dbPassword] as string;
        }
        set
        {
            this[dbPassword] = value;
        }
    }

    [ConfigurationProperty(winUser, IsRequired = false, DefaultValue = "Administrador")]
    public string WindowsUser
    {
        get
        {
            return this[winUser] as string;
        }
        set
        {
            this[winUser] = value;
        }
    }

    [ConfigurationProperty(winPassword, IsRequired = false, DefaultValue = "<windows-password>")]
    public string WindowsPassword
    {
        get
        {
            return this[winPassword] as string;
        }
        set
        {
            this[winPassword] = value;
        }
    }

    [ConfigurationProperty(name, IsRequired = false, DefaultValue = "localhost")]
    public string Name
    {
        get
        {
            return this[name] as string;
        }
        set
        {
            this[name] = value;
        }
    }

    [ConfigurationProperty(instance, IsRequired = false, DefaultValue = "sqlexpress")]
    public string InstanceName
    {
        get
        {
            return this[instance] as string;
        }
        set
        {
            this[instance] = value;
        }
    }

    /// <summary>
    /// The default is given as the string "true", and the getter passes whatever is stored through
    /// Convert.ToBoolean, so both a bool and a boolean string yield a bool.
    /// </summary>
    [ConfigurationProperty(isCcc, IsRequired = false, DefaultValue = "true")]
    public bool IsCCC { get { return Convert.ToBoolean(this[isCcc]); } set { this[isCcc] = value; } }

    /// <summary>
    /// The interval getters use 'as int?', so a stored value that is not a boxed int reads as null
    /// instead of throwing. Their defaults are the minute counts in Consts, which is 1 here.
    /// </summary>
    [ConfigurationProperty(interval, IsRequired = false, DefaultValue = Consts.IntervaloPadraoDaExecucaoDosServicosEmMinutos)]
    public int? Interval { get { return this[interval] as int?; } set { this[interval] = value; } }

    [ConfigurationProperty(intervalEmail, IsRequired = false, DefaultValue = Consts.IntervaloPadraoDaExecucaoDoEnvioDeEmailEmMinutos)]
    public int? IntervalEmail { get { return this[intervalEmail] as int?; } set { this[intervalEmail] = value; } }

    [ConfigurationProperty(intervalImporterContract, IsRequired = false,
        DefaultValue = Consts.IntervaloPadraoDaExecucaoDaImportacaoDeContratosEmMinutos)]
    public int? IntervalImporterContract
    {
        get { return this[intervalImporterContract] as int?; }
        set { this[intervalImporterContract] = value; }
    }

    [ConfigurationProperty(intervalImportWebHook, IsRequired = false,
        DefaultValue = Consts.IntervaloPadraoDaExecucaoDoImportadorWebHookEmMinutos)]
    public int? IntervalImportWebHook
    {
        get => this[intervalImportWebHook] as int?;
        set => this[intervalImportWebHook] = value;
    }

    /// <summary>
    /// This reuses the e-mail interval default of 60 minutes rather than having a constant of its
    /// own.
    /// </summary>
    [ConfigurationProperty(intervalSignProviderApproval, IsRequired = false, DefaultValue = Consts.IntervaloPadraoDaExecucaoDoEnvioDeEmailEmMinutos)]
    public int? IntervalSignProviderApproval
    {
        get => this[intervalSignProviderApproval] as int?;
        set => this[intervalSignProviderApproval] = value;
    }

    /// <summary>
    /// The default multiplies the 60-minute constant by 60,000, giving 3,600,000, so unlike the
    /// minute-based defaults above this one is a millisecond count.
    /// </summary>
    [ConfigurationProperty(intervalAutomaticBilling, IsRequired = false,
        DefaultValue = Consts.IntervaloPadraoDaExecucaoDoFaturamentoAutomaticoEmMinutos * Consts.MILLISECONDS_TO_ONE_MINUTE)]
    public int? IntervalAutomaticBilling
    {
        get => this[intervalAutomaticBilling] as int?;
        set => this[intervalAutomaticBilling] = value;
    }

    [ConfigurationProperty(tokenApi, IsRequired = false, DefaultValue = "")]
    public string TokenApi
    {
        get => this[tokenApi] as string;
        set => this[tokenApi] = value;
    }

    /// <summary>
    /// The port is stored and returned as a string, defaulting to "5000", not as a number.
    /// </summary>
    [ConfigurationProperty(portaApi, IsRequired = false, DefaultValue = "5000")]
    public string PortaApi
    {
        get => this[portaApi] as string;
        set => this[portaApi] = value;
    }

    /// <summary>
    /// Holds the "&lt;len&gt;:&lt;base64&gt;" text that ServiceConfig.SerializeBase64 writes for
    /// the configured database list. The direct cast, unlike the 'as' getters, throws if the stored
    /// value is not a string. The empty default is read by ServiceConfig as an empty list.
    /// </summary>
    [ConfigurationProperty(dbConfigurados, IsRequired = false, DefaultValue = "")]
    public string BancoDeDadosConfigurados
    {
        get => (string)this[dbConfigurados];
        set => this[dbConfigurados] = value;
    }

    /// <summary>
    /// Defaults to 15000 and, like the intervals, reads as null when the stored value is not an
    /// int.
    /// </summary>
    [ConfigurationProperty(tempoExecucaoServico, IsRequired = false, DefaultValue = 15000)]
    public int? TempoExecucaoServico
    {
        get => this[tempoExecucaoServico] as int?;
        set => this[tempoExecucaoServico] = value;
    }

    /// <summary>
    /// A direct cast to bool, which the default of false keeps from ever meeting null.
    /// </summary>
    [ConfigurationProperty(infLogProcesso, IsRequired = false, DefaultValue = false)]
    public bool InfLogProcesso
    {
        get => (bool)this[infLogProcesso];
        set => this[infLogProcesso] = value;
    }
}
