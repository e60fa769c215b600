/*
 * Serves as the single executable for every service in ListaDeServicos, and also as its installer
 * and administration tool. Main checks whether the process is interactive or was given one of the
 * stand-alone switches, and in that case goes to ExecutarStandAlone, which can create or delete
 * every service through sc or open the admin window. Otherwise ExecuteService finds the definition
 * whose Commando appears in the command line, configures log4net file logging, tests the database
 * connection, creates the matching ServiceBase by reflection and runs it. The class also provides
 * the paths used by ContractOneServiceMonitor: the log directory and the restart marker file.
 */
using System.Collections.Generic;
using System.Text;


using ContractOne.Services.Configuration;

namespace ContractOne.Services
{
    using ContractOne.Services.Forms;
    using ContractOne.Services.Servicos;
    using log4net;
    using log4net.Appender;
    using log4net.Core;
    using log4net.Layout;
    using log4net.Repository.Hierarchy;
    using Obberel.DI;
    using Obberel.UI;
    using Obberel.UI.DinamicInterface;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.ServiceProcess;
    using System.Text;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    static class Program
    {
        private static bool _isAdmin;

        /// <summary>
        /// Order matters because ExecuteService takes the first entry whose Commando is contained
        /// in the command line. The same list drives installation, uninstallation and monitoring.
        /// </summary>
        internal static readonly List<DefinicaoDeServico> ListaDeServicos = new()
        {
            ContractOneServiceMonitor.DefinicaoDeServico,
            ContractOneSendEmailService.DefinicaoDeServico,
            ContractOneImporterDocument.DefinicaoDeServico,
            ContractOneImporterContract.DefinicaoDeServico,
            ContractOneImportadorIndiceDePrecosFinanceiro.DefinicaoDeServico,
            ContractOneSignProviderApproval.DefinicaoDeServico,
            ContractOneAutomaticBilling.DefinicaoDeServico,
            ContractOneImportWebHook.ServiceDefinition,
        };



        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] arg)
        {
            // A service started by the service control manager is non-interactive. Mono reports every
            // process as non-interactive, so the stand-alone switches are also recognised by name.
            if (Environment.UserInteractive || arg.Any(a => a is "--install" or "--uninstall" or "--admin"))
            {
                ExecutarStandAlone(arg);
            }
            else
            {
                ExecuteService();
            }
        }

        private static void ExecutarStandAlone(string[] args)
        {
            // UTILIZADO PARA INSTALAR OS SERVIÇOS
            var argument = string.Concat(args);
            // The arguments are joined with no separator, so only a single switch matches a case.
            // For example, `--install --x` becomes `--install--x` and throws
            // NotSupportedException.
            switch (argument)
            {
                case "--install":
                    foreach (var opcaoDeServico in ListaDeServicos)
                    {
                        // Usa o caminho atual do serviço (se instalado) para decidir o destino
                        var currentPath = Servicos.ServicePathReader.GetCurrentServiceBinaryPath(opcaoDeServico.NomeDoServico);

                        // Resolve diretório destino: se não vier do registro, usa o BaseDirectory do processo atual (ex.: C:\Program Files)
                        var targetDir = !string.IsNullOrEmpty(currentPath)
                        ? Path.GetDirectoryName(currentPath)!
                        : AppContext.BaseDirectory ?? AppContext.BaseDirectory ?? "";

                        // Caminho do EXE
                        var exePath = Path.Combine(targetDir, "ContractOne.Services.exe");
                        // Throwing here aborts the loop, so the services later in the list are not
                        // created.
                        if (!File.Exists(exePath))
                            throw new FileNotFoundException("EXE do serviço não encontrado.", exePath);

                        // binPath com comando e argumentos (aspas nas duas instâncias)
                        var binPath = $"\\\"{exePath}\\\"" + (string.IsNullOrWhiteSpace(opcaoDeServico.Commando) ? "" : $" {opcaoDeServico.Commando}");
                        var deps = !string.IsNullOrWhiteSpace(opcaoDeServico.ServicoDependencia) ? $"depend= {opcaoDeServico.ServicoDependencia}" : string.Empty;

                        // MontaR args com os espaços necessários após binPath="<valor>" e displayName="<valor>"
                        // start= auto e o restante dos campos via automacao
                        var arr = $"create {opcaoDeServico.NomeDoServico} " +
                        $"binPath= \"{binPath}\" " +
                        $"start= auto " +
                        $"DisplayName= \"{opcaoDeServico.NomeDeExibicao}\" " +
                        $"{(deps ?? "").Trim()}";

                        // ignoreErrors is not passed, so a non-zero exit code, such as the one for
                        // a service that already exists, throws and stops the remaining installs.
                        RunSc(arr);
                    }
                break;
                case "--uninstall":
                    foreach (var opcaoDeServico in ListaDeServicos)
                    {
                        // The stop command is not awaited. The roughly one-second sleep gives it
                        // time before delete runs, and the exit codes of both commands are
                        // ignored.
                        var sci = new ProcessStartInfo("SC", "stop " + opcaoDeServico.NomeDoServico) { WindowStyle = ProcessWindowStyle.Hidden };
                        Process.Start(sci);
                        Thread.Sleep(1001);
                        sci = new ProcessStartInfo("SC", "delete " + opcaoDeServico.NomeDoServico) { WindowStyle = ProcessWindowStyle.Hidden };
                        Process.Start(sci);
                    }
                break;
                case "--admin":

                    // adiciona o tema fiori
                    ThemeSkinManager.Instance.SetCurrentSchema(SAP10PL1AboveSkin.FIORI_STYLE, true);

                    Obberel.UI.Application.GetInstance().StartApplication("INV", eAppType.ApplicationTypeSboX64, null);

                    // Iniciando a classe de setup dos serviços
                    System.Windows.Forms.Application.Run(new TelaDeAdministracaoDosServicos());
                break;

                default:
                    throw new NotSupportedException(argument);
            }
        }

        private static void ExecuteService()
        {
            var command = Environment.CommandLine;
            // If no Commando matches, the method returns and no service is run.
            var servico = ListaDeServicos.FirstOrDefault(d => command.Contains(d.Commando));
            if (servico == null) return;

            // Logging is configured first, so the connection test's failures are written to this
            // service's log file.
            ConfigureLogFor(servico.NomeDeExibicao);
            var connected = SetSetupConnectionAndConncted(servico.NomeDeExibicao, false);
            // A failed connection only logs a warning, and the service still starts.
            if (connected == false)
            {
                var log = LogManager.GetLogger(typeof(Program).Name);
                log.WarnFormat("!!!!! BANCO DE DADOS !!!!!!! O teste de conexão com o banco de dados no inicio do serviço não realizado com sucesso. Pode ser que o serviço não funcione até que o banco de dados esteja disponível!");
            }

            ChangeName(servico.NomeDoServico);
            var ServicesToRun = new List<ServiceBase>();
            // CreateInstance uses the class's public parameterless constructor. The `as` cast
            // yields null for a class that is not a ServiceBase.
            var servicoRun = Assembly.GetAssembly(servico.ClasseDoServico).CreateInstance(servico.ClasseDoServico.FullName) as ServiceBase;
            ServicesToRun.Add(servicoRun);
            ServiceBase.Run(ServicesToRun.ToArray());
        }

        private static void ConfigureLogFor(string appendToFileName)
        {
            var version = ObterVersao();
            var spacer = new string('-', 150);
            var separador = new string('=', 150);
            var layout = new PatternLayout("%newline ::::: [%thread] :%date{HH:mm:sss} ::::: --%level--%logger::%stacktrace{2}%newline ::::: %message%newline");
            layout.Header = $"\n\n{separador}\n{appendToFileName} {version}  [{DateTime.Now}]";
            layout.ActivateOptions();

            var appender = new RollingFileAppender();
            appender.Layout = layout;
            appender.AppendToFile = true;
            // With date rolling and StaticLogFileName set to false, log4net appends this pattern
            // to File. Each day therefore gets its own file under the logs directory, ending in
            // `_<appendToFileName>.log`.
            appender.DatePattern = @"yyyy\\MM\\dd'_" + appendToFileName + ".log'";
            appender.RollingStyle = RollingFileAppender.RollingMode.Date;
            appender.MaxSizeRollBackups = 20;
            appender.MaximumFileSize = "10MB";
            appender.StaticLogFileName = false;
            appender.File = ObterCaminhoDosLogs();
            appender.Encoding = Encoding.UTF8;
            appender.ActivateOptions();

            // The appender is attached to the root logger at Level.All, so every logger that
            // inherits from the root writes to this file at any level.
            var h = (Hierarchy)LogManager.GetRepository();
            h.Root.AddAppender(appender);
            h.Root.Level = Level.All;
            h.Configured = true;
        }

        /// <summary>
        /// Obtém o caminho do diretório chamado logs no mesmo diretório que o executavel
        /// </summary>
        /// <returns></returns>
        public static string ObterCaminhoDosLogs()
        {
            // The trailing backslash makes this a directory prefix that the appender's date
            // pattern completes.
            return ObterNomeDoDiretorio() + @"\logs\";
        }

        public static string ObterVersao()
        {
            var executingAssembly = Assembly.GetExecutingAssembly();
            var vi = FileVersionInfo.GetVersionInfo(executingAssembly.Location);
            return vi.ProductVersion;
        }

        public static string ObterNomeDoDiretorio()
        {
            var exec = Assembly.GetExecutingAssembly();
            FileInfo file = new FileInfo(exec.Location);
            return file.Directory?.FullName;
        }


        public static void ChangeName(string windowName)
        {
        }

        /// <summary>
        /// Configura a conexão com o banco de dados Contract One e testa;
        /// </summary>
        /// <param name="nomeDoAplicativo"></param>
        /// <returns></returns>
        public static bool SetSetupConnectionAndConncted(string nomeDoAplicativo, bool throwEx = false, string companyDb = "")
        {
            // Connection.Instance is shared, so these assignments change the parameters used by
            // every later connection in the process.
            var connectionParameter = Connection.Instance.ConnectionParameter;
            Connection.Instance.DontCreateDb = true;
            connectionParameter.DbServerType = ServiceConfig.ServerType;
            connectionParameter.Server = ServiceConfig.DBServerName;
            connectionParameter.DBUser = ServiceConfig.DBUser;
            connectionParameter.DBPassword = ServiceConfig.Decrypt(ServiceConfig.DBPassword);
            connectionParameter.UserName = "SERVICO";
            connectionParameter.ApplicationName = nomeDoAplicativo;

            connectionParameter.IsHostedEnvironment = ServiceConfig.IsCcc;
            // Outside the hosted mode, a single test against the configured server decides the
            // result.
            if (ServiceConfig.IsCcc == false)
            {
                return TestarConexao(connectionParameter, throwEx);
            }


            connectionParameter.IsHostedEnvironment = true;
            // When a company database is given, only that database is tested, and failures never
            // throw, whatever throwEx says.
            if (!string.IsNullOrWhiteSpace(companyDb))
            {
                connectionParameter.CompanyDb = companyDb;
                connectionParameter.Database = companyDb;
                return TestarConexao(connectionParameter, false);
            }

            var list = new List<bool>();
            // In the hosted mode with no databases configured, this throws regardless of throwEx.
            if (ServiceConfig.IsCcc && ServiceConfig.ObterListaDeBancosDeDadosConfigurados().Any() == false )
            {
                throw new Exception("Nenhum banco de dados configurado");
            }

            // Every configured database is tested, even after one fails. The result is true only
            // if all of them succeed.
            foreach (var bancoDeDadosSap in ServiceConfig.ObterListaDeBancosDeDadosConfigurados())
            {
                // Server is reset on each iteration because TestarConexao clears it after a
                // failure.
                connectionParameter.Server = ServiceConfig.DBServerName;
                connectionParameter.CompanyDb = bancoDeDadosSap.BancoDeDados;
                connectionParameter.Database = bancoDeDadosSap.BancoDeDados;
                list.Add(TestarConexao(connectionParameter, throwEx));
            }

            return list.All(x => x);
        }

        public static bool TestarConexao(ConnectionParameter connectionParameter, bool throwEx = false)
        {
            var log = LogManager.GetLogger(typeof(Program).Name);

            Connection.Instance.DontCreateDb = true;
            try
            {
                var database = new ContractOne.DI.Factory.DBContractOne();
                database.NotCheckVersion = true;
                database.Start(connectionParameter, 29);
                return true;
            }
            catch (Exception ex)
            {
                // Clearing Server marks the parameter as failed. That is why the caller's loop
                // sets Server again before each test.
                connectionParameter.Server = String.Empty;
                log.Fatal("Erro iniciando conexão com DBContractOne", ex);

                if (throwEx)
                    throw;
            }

            return false;
        }

        public static String ObterNomeDoArquivoDeReinicio(string nomeDoServico)
        {
            var nomeDoDirectorio = ObterNomeDoDiretorio();
            // For example, a directory of C:\App and a service named ContractOneSendEmailService
            // give C:\App\ContractOneSendEmailService.excep. ContractOneServiceMonitor restarts
            // that service when this file exists and then deletes it.
            return Path.Combine(nomeDoDirectorio, nomeDoServico + ".excep");
        }

        internal static string GetCompanyDb()
        {
            return Obberel.UI.Application.GetInstance().Company.DatabaseName;
        }

        private static void RunSc(string args, bool ignoreErrors = false)
        {
            var sysRoot = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            // sc.exe is resolved under the Windows System32 folder rather than found through PATH.
            var scPath = Path.Combine(sysRoot, "System32", "sc.exe");
            var psi = new ProcessStartInfo
            {
                FileName = scPath,
                Arguments = args,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true,
                Verb = "runas"
            };

            using var p = Process.Start(psi);
            // Both output streams are captured so that a failure message carries whatever sc
            // printed.
            var stdout = p!.StandardOutput.ReadToEnd();
            var stderr = p.StandardError.ReadToEnd();
            p.WaitForExit();

            // Alguns comandos (como "create") retornam 1073 se já existir — ignoramos quando solicitado
            if (!ignoreErrors && p.ExitCode != 0)
            {
                throw new InvalidOperationException($"sc {args}\nExitCode: {p.ExitCode}\nSTDOUT:\n{stdout}\nSTDERR:\n{stderr}");
            }
        }


    }
}
