/*
 * Hosts five Windows services, each running one recurring job on a BackgroundWorker thread:
 * importing contracts, importing source-system documents, importing webhooks, sending e-mails and
 * processing approvals through signature providers. Each class exposes a static DefinicaoDeServico
 * that holds its service name, command switch, display name and a dependency on the monitor
 * service. OnStart launches the worker. DoWork reads an interval from ServiceConfig and passes a
 * per-cycle callback to ProcessoDoServico.ExecutarInfinitamente. OnStop only requests
 * cancellation. Four of the five callbacks build a fresh ImporterService from the
 * ConnectionParameter they receive, and every callback catches and logs its own exceptions so none
 * reach the loop.
 */
using ContractOne.DI.Archives;
using ContractOne.DI.Archives.Repositories;
using ContractOne.DI.Archives.Services;
using ContractOne.DI.Contracts.Patrimony;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Helpers;
using ContractOne.DI.Settings.Repositories;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Settings.SignProviders.Repositories;
using ContractOne.DI.Settings.SignProviders.Services;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.WebHook;
using ContractOne.Infra;
using ContractOne.Infra.Archives;
using ContractOne.Infra.Contracts;
using ContractOne.Infra.Helpers;
using ContractOne.Infra.Settings;
using ContractOne.Infra.Settings.SignProviders;
using ContractOne.Services.Configuration;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;
using Obberel.DI;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using ILog = log4net.ILog;
using IArchiveRepository = ContractOne.DI.Archives.Repositories.IArchiveRepository;

namespace ContractOne.Services.Servicos
{
    /// <summary>
    /// Service that repeatedly runs ImporterService.ExecuteToContract, with each run guarded by an
    /// instance mutex.
    /// </summary>
    internal class ContractOneImporterContract : ServiceBase
    {
        /// <summary>
        /// Static descriptor read by code outside the class. Its NomeDoServico is also the name
        /// passed to the run loop, and ServicoDependencia ties this service to the monitor
        /// service's name.
        /// </summary>
        public static readonly DefinicaoDeServico DefinicaoDeServico = new DefinicaoDeServico
        {
            NomeDoServico = "ContractOneImporterContractService",
            ClasseDoServico = typeof(ContractOneImporterContract),
            Commando = "--c_import_contracts",
            NomeDeExibicao = "ContractOne [Importador de contratos]",
            ServicoDependencia = ContractOneServiceMonitor.DefinicaoDeServico.NomeDoServico,
        };

        private ILog _logger;
        /// <summary>
        /// This field is replaced on every cycle by SetServices, so it only holds the importer for
        /// the run in progress or the last run.
        /// </summary>
        private ImporterService _importerService;

        /// <summary>
        /// Unnamed mutex, so it is local to this instance and process. It serialises overlapping
        /// cycles so that one cannot swap _importerService while another is still using it. A Mutex
        /// has thread affinity, so it must be released on the thread that acquired it, which the
        /// finally block in the callback does.
        /// </summary>
        private Mutex _mutex = new Mutex();

        /// <summary>
        /// Cancellation support is required for OnStop's CancelAsync call. Without it,
        /// BackgroundWorker throws InvalidOperationException.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

        /// <summary>
        /// Designer container. It stays empty here, and Dispose releases it.
        /// </summary>
        private IContainer components = null;

        public ContractOneImporterContract()
        {
            // Runs first so that ServiceName and the container exist before logging and the worker
            // are set up.
            InitializeComponent();
            _logger = LogManager.GetLogger(typeof(ContractOneImporterContract));
            // Raises the root level of the shared log4net repository, so every logger in the
            // process emits Debug output, not just this class's logger.
            ActiveLogDebug();

            // The handlers are attached once in the constructor. Attaching them again would run
            // each cycle loop twice per start.
            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Runs after DoWork returns. Because DoWork swallows its own exceptions, this handler logs
        /// completion both when the loop ends by cancellation and when it ends by a failure. It
        /// never inspects e.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                _logger.Info("Serviço de Importação de Contratos do SAP [Completed]");
            }
            catch (Exception error)
            {
                _logger.Fatal("Erro ao finalizar", error);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and blocks there for the life of the service, inside
        /// ExecutarInfinitamente.
        /// </summary>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // GetValueOrDefault turns a missing setting into 0. What an interval of 0 means is
                // decided by ExecutarInfinitamente.
                int interval = ServiceConfig.IntervalImporterContract.GetValueOrDefault();

                // Writes through ServiceBase.EventLog, the event log tied to this service's name.
                EventLog.WriteEntry("Iniciando");

                _logger.Debug("Iniciando serviço.");

                // The worker is passed in so the loop can observe CancellationPending. The
                // callback receives a ConnectionParameter on each cycle.
                ProcessoDoServico.ExecutarInfinitamente(_backgroundWorker, DefinicaoDeServico.NomeDoServico, ExecutarImportacaoDeContratos, interval);
            }
            catch (Exception ex)
            {
               // If the loop throws, the worker finishes and no further cycles run, but nothing
               // here stops the service or restarts the worker.
               _logger.Fatal("Erro ao executar os processos", ex);
            }

        }

        /// <summary>
        /// Starts the long-running loop without blocking the Service Control Manager.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                _logger.Info("Serviço de Importação de Contratos [INICIANDO]");

                // Returns immediately. Calling it while the worker is still busy throws
                // InvalidOperationException, and that exception is logged by the catch below.
                _backgroundWorker.RunWorkerAsync();

                _logger.Info("Serviço de Importação de Contratos [INICIADO]");
            }
            catch (Exception ex)
            {
                _logger.Fatal("Erro ao iniciar serviço", ex);
            }

            // Runs even when starting the worker failed, so the service can report as started with
            // no loop running.
            base.OnStart(args);
        }

        protected override void OnStop()
        {
            EventLog.WriteEntry("Parando");
            // CancelAsync only sets CancellationPending. The loop ends only when
            // ExecutarInfinitamente checks that flag. The mutex and any import in progress are not
            // interrupted.
            _backgroundWorker.CancelAsync();
        }

        /// <summary>
        /// Executar Importação de contratos para modelo Interno
        /// </summary>
        private void ExecutarImportacaoDeContratos(ConnectionParameter dadosDeConexao)
        {
            // Order of one cycle: log the start, acquire the mutex, build a new ImporterService
            // from the connection data, import, log the end. Every exception is caught so no
            // exception reaches the loop.
            try
            {
                // The timestamp uses the day-month-year pattern with no time, so all entries from
                // one day carry the same prefix.
                EventLog.WriteEntry($@"{DateTime.Now.ToString("dd-MM-yyyy")} - Processando importação para criação de contratos");
                _logger.Debug($@" - Processando importação para criação de contratos");

                // lock declared object
                _mutex.WaitOne();

                // A new ImporterService is created on each cycle, so connection data that changes
                // between cycles is picked up.
                SetServices(dadosDeConexao);
                // The ConnectionParameter goes both to the importer's constructor and to this
                // call.
                _importerService.ExecuteToContract(dadosDeConexao);

                EventLog.WriteEntry($@"{DateTime.Now.ToString("dd-MM-yyyy")} - Término importação para criação de contratos");
                _logger.Debug($@" - Término importação para criação de contratos");
            }
            catch (Exception ex)
            {
                // Only the message reaches the event log. The full exception, including its stack,
                // goes to log4net.
                EventLog.WriteEntry($@"Erro:{ex.Message}");
                _logger.Fatal(ex);
            }
            finally
            {
                // Releases the mutex on every path out of the try, including after a failed
                // import, so the next cycle can acquire it.
                _mutex.ReleaseMutex();
            }

        }

        /// <summary>
        /// Casts the repository to Hierarchy to set the root level directly, then raises the change
        /// event so log4net applies the new level at once.
        /// </summary>
        private void ActiveLogDebug()
        {
            ((Hierarchy)LogManager.GetRepository()).Root.Level = Level.Debug;
            ((Hierarchy)LogManager.GetRepository()).RaiseConfigurationChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Replaces the shared importer field. The callback calls this while it holds the mutex.
        /// </summary>
        private void SetServices(ConnectionParameter connectionData)
        {
            _importerService = new ImporterService(connectionData);
        }

        /// <summary>
        /// Standard designer disposal: the container is disposed only on an explicit Dispose, and
        /// ServiceBase cleanup always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ServiceName set here differs from DefinicaoDeServico.NomeDoServico.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ServiceName = "ContractOneImporterContract";
        }
    }

    /////////////////////////////////////////////////////
    #region Documentos do Sistema de Origem
    /////////////////////////////////////////////////////
    internal class ContractOneImporterDocument : ServiceBase
    {
        /// <summary>
        /// Same layout as the contract importer, but this descriptor uses its own switch and name
        /// and depends on the same monitor service.
        /// </summary>
        public static readonly DefinicaoDeServico DefinicaoDeServico = new DefinicaoDeServico
        {
            NomeDoServico = "ContractOneImporterDocumentService",
            ClasseDoServico = typeof(ContractOneImporterDocument),
            Commando = "--c_import_docs",
            NomeDeExibicao = "ContractOne [Importador de Doc. de Marketing]",
            ServicoDependencia = ContractOneServiceMonitor.DefinicaoDeServico.NomeDoServico,
        };

        private ILog _logger;
        private ImporterService _importerService;

        /// <summary>
        /// Has its own mutex, so it serialises only this service's document imports, not contract
        /// imports.
        /// </summary>
        private Mutex _mutex = new Mutex();

        private readonly BackgroundWorker _backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

        private IContainer components = null;

        public ContractOneImporterDocument()
        {
            InitializeComponent();
            _logger = LogManager.GetLogger(typeof(ContractOneImporterDocument));
            ActiveLogDebug();

            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                _logger.Info("Serviço de Importação de Documentos do SAP [Completed]");
            }
            catch (Exception error)
            {
                _logger.Fatal("Erro ao finalizar", error);
            }
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Uses the general Interval setting instead of a dedicated one, and defaults to 0
                // when that setting is absent.
                int interval = ServiceConfig.Interval.GetValueOrDefault();

                EventLog.WriteEntry("Iniciando");

                _logger.Debug("Iniciando serviço.");

                // Same loop contract as the other services: the worker for cancellation, the name,
                // the per-cycle callback and the interval.
                ProcessoDoServico.ExecutarInfinitamente(
                    _backgroundWorker,
                    DefinicaoDeServico.NomeDoServico,
                    ExecutarImportacaoDeDocumentosDoSAP,
                    interval);
            }
            catch (Exception ex)
            {
                _logger.Fatal("Erro ao executar os processos", ex);
            }

        }

        protected override void OnStart(string[] args)
        {
            try
            {
                _logger.Info("Serviço de Importação de Documentos do SAP [INICIANDO]");

                _backgroundWorker.RunWorkerAsync();

                _logger.Info("Serviço de Importação de Documentos do SAP [INICIADO]");
            }
            catch (Exception ex)
            {
                _logger.Fatal("Erro ao iniciar serviço", ex);
            }

            base.OnStart(args);
        }

        protected override void OnStop()
        {
            EventLog.WriteEntry("Parando");
            _backgroundWorker.CancelAsync();
        }

        /// <summary>
        ///  Execução para importação de documentos do SAP
        /// </summary>
        public void ExecutarImportacaoDeDocumentosDoSAP(ConnectionParameter dadosDeConexao)
        {
            // Follows the same cycle as the contract import, except that the importer's
            // ExecuteFromSbo method runs in place of ExecuteToContract.
            try
            {
                EventLog.WriteEntry($@"{DateTime.Now.ToString("dd-MM-yyyy")} - Processando importação de documentos do SAP");
                _logger.Debug($@" - Processando importação de documentos do SAP");

                // lock declared object
                _mutex.WaitOne();

                SetServices(dadosDeConexao);
                // Runs while the mutex is held, so two document cycles never share the freshly
                // built importer at the same time.
                _importerService.ExecuteFromSbo(dadosDeConexao);

                EventLog.WriteEntry($@"{DateTime.Now.ToString("dd-MM-yyyy")} - Término importação de documentos do SAP");
                _logger.Debug($@" - Término importação de documentos do SAP");
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry($@"Erro:{ex.Message}");
                _logger.Fatal(ex);
            }
            finally
            {
                // Releases the mutex after the import, whether the cycle ended normally or through
                // the catch block.
                _mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Changes the same process-wide log4net root level that the other services also set.
        /// </summary>
        private void ActiveLogDebug()
        {
            ((Hierarchy)LogManager.GetRepository()).Root.Level = Level.Debug;
            ((Hierarchy)LogManager.GetRepository()).RaiseConfigurationChanged(EventArgs.Empty);
        }

        private void SetServices(ConnectionParameter connectionData)
        {
            _importerService = new ImporterService(connectionData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ServiceName = "ContractOneImporterDocument";
        }
    }
    #endregion

    /// <summary>
    /// Webhook import service. Unlike the importers above, it builds its dependency graph once in
    /// the constructor and reuses it on every cycle. It uses no mutex and does not use the
    /// connection data.
    /// </summary>
    internal class ContractOneImportWebHook : ServiceBase
    {
        /// <summary>
        /// This descriptor field is named ServiceDefinition rather than DefinicaoDeServico.
        /// </summary>
        public static readonly DefinicaoDeServico ServiceDefinition = new DefinicaoDeServico
        {
            NomeDoServico = "ContractOneImportWebHookService",
            ClasseDoServico = typeof(ContractOneImportWebHook),
            Commando = "--c_import_WebHook",
            NomeDeExibicao = "ContractOne [Importador de WebHook]",
            ServicoDependencia = ContractOneServiceMonitor.DefinicaoDeServico.NomeDoServico,
        };

        private ILog _logger;
        /// <summary>
        /// All of these collaborators are readonly and are created once per service instance, so
        /// any state they hold carries over from one cycle to the next.
        /// </summary>
        private readonly ISettingRepository _settingRepository;
        private readonly ICompanySourceRepository _companySourceRepository;
        private readonly IStockPatrimonyRepository _stockPatrimonyRepository;
        private readonly IContractWebHookService _importWebHook;
        private readonly ISettingService _settingService;
        private readonly IUserFieldHelper _userFieldHelper;

        private readonly BackgroundWorker _backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

        private IContainer components = null;

        public ContractOneImportWebHook()
        {
            InitializeComponent();
            _logger = LogManager.GetLogger(typeof(ContractOneImportWebHook));
            ActiveLogDebug();

            // The repositories are built first because SettingService takes three of them.
            _settingRepository = new SettingRepository();
            _companySourceRepository = new CompanySourceRepository();
            _stockPatrimonyRepository = new StockPatrimonyRepository();
            // The settings service combines the settings, company-source and stock-patrimony
            // repositories. It is then injected into the webhook service together with the
            // user-field helper.
            _settingService = new SettingService(_settingRepository, _companySourceRepository, _stockPatrimonyRepository);
            _userFieldHelper = new UserFieldHelper();
            // The only object that the cycle callback uses.
            _importWebHook = new ContractWebHookService(_settingService, _userFieldHelper);

            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Reads its own interval setting and falls back to 0 when the setting is unset.
                int interval = ServiceConfig.IntervalImportWebHook.GetValueOrDefault();

                EventLog.WriteEntry("Iniciando");

                _logger.Debug("Iniciando serviço.");

                ProcessoDoServico.ExecutarInfinitamente(_backgroundWorker, ServiceDefinition.NomeDoServico, ExecoteImportWebHook, interval);
            }
            catch (Exception ex)
            {
                _logger.Fatal("Erro ao executar os processos", ex);
            }
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                _logger.Info("Serviço de Importação do WebHook [Completed]");
            }
            catch (Exception error)
            {
                _logger.Fatal("Erro ao finalizar", error);
            }
        }

        /// <summary>
        /// The ConnectionParameter argument is ignored. The import relies only on the services
        /// built in the constructor.
        /// </summary>
        private void ExecoteImportWebHook(ConnectionParameter obj)
        {
            try
            {
                _logger.Info("Importando WebHook [WebHook]...");
                // Takes no arguments, so everything the import needs comes from the injected
                // settings service and helper.
                _importWebHook.ImportWebHook();
                _logger.Info("WebHook [WebHook] Importado com sucesso!");
            }
            catch (Exception ex)
            {
                // Failures are logged at Error with the message as text. Nothing is written to the
                // event log, unlike the importer services.
                _logger.Error(ex.Message, ex);
            }
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                _logger.Info("Serviço de Importação do WebHook [INICIANDO]");

                _backgroundWorker.RunWorkerAsync();

                _logger.Info("Serviço de Importação do WebHook [INICIADO]");
            }
            catch (Exception ex)
            {
                _logger.Fatal("Erro ao iniciar serviço", ex);
            }

            base.OnStart(args);
        }

        protected override void OnStop()
        {
            EventLog.WriteEntry("Parando");
            _backgroundWorker.CancelAsync();
        }

        private void ActiveLogDebug()
        {
            ((Hierarchy)LogManager.GetRepository()).Root.Level = Level.Debug;
            ((Hierarchy)LogManager.GetRepository()).RaiseConfigurationChanged(EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ServiceName = "ContractOneImportWebHook";
        }
    }

    /// <summary>
    /// E-mail sending service. It logs through the project's own log factory instead of log4net
    /// directly, does not change log levels and has no mutex.
    /// </summary>
    internal class ContractOneSendEmailService : ServiceBase
    {
        /// <summary>
        /// Static logger, so every instance of this class in the process shares it.
        /// </summary>
        private static readonly ContractOne.Services.Log.ILog Log = ContractOne.Services.Log.LogFactory.GetLog("ContractOneSendEmailService");

        public static readonly DefinicaoDeServico DefinicaoDeServico = new DefinicaoDeServico
        {
            NomeDoServico = "ContractOneSendEmailService",
            ClasseDoServico = typeof(ContractOneSendEmailService),
            Commando = "--c_send_email",
            NomeDeExibicao = "ContractOne [Envio de e-mails]",
            ServicoDependencia = ContractOneServiceMonitor.DefinicaoDeServico.NomeDoServico,
        };

        /// <summary>
        /// Rebuilt on each cycle by SetServices. No lock protects it.
        /// </summary>
        private ImporterService _importerService;

        private readonly BackgroundWorker _backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

        private IContainer components = null;

        public ContractOneSendEmailService()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this value overrides the one set there. In this
            // case both values are the same string.
            ServiceName = DefinicaoDeServico.NomeDoServico;

            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Log.Info("Serviço de envio de emails [Completed]");
            }
            catch (Exception error)
            {
                Log.Fatal("Erro ao finalizar", error);
            }
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                Log.Info("Serviço de envio de emails [INICIANDO]");

                _backgroundWorker.RunWorkerAsync();

                Log.Info("Serviço de envio de emails [INICIADO]");
            }
            catch (Exception ex)
            {
                Log.Fatal("Erro ao iniciar serviço", ex);
            }

            base.OnStart(args);
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // E-mail cycles use their own interval setting, which defaults to 0 when it is
                // absent.
                int intervalEmail = ServiceConfig.IntervalEmail.GetValueOrDefault();

                ProcessoDoServico.ExecutarInfinitamente(_backgroundWorker, DefinicaoDeServico.NomeDoServico, ExecutarEnvioDeEmails, intervalEmail);
            }
            catch (Exception ex)
            {
                Log.Fatal("Erro ao executar os processos", ex);
            }
        }

        protected override void OnStop()
        {
            Log.Info("Serviço de envio de emails [PARANDO]");
            EventLog.WriteEntry("Parando");
            _backgroundWorker.CancelAsync();
            // The only service here whose OnStop also calls base.OnStop, after cancellation has
            // been requested.
            base.OnStop();
        }

        /// <summary>
        /// Builds a fresh importer and calls ExecuteSendEmail. Any failure is logged with the
        /// message prefixed and is then swallowed.
        /// </summary>
        private void ExecutarEnvioDeEmails(ConnectionParameter dadosDeConexao)
        {
            try
            {
                // The string is interpolated before DebugFormat receives it, so the result is used
                // as the format text.
                Log.DebugFormat($@"{DateTime.Now.ToString("dd-MM-yyyy")} - Processando envio de e-mail(s)");

                Log.Debug($@" - Processando envio de e-mail(s)");

                SetServices(dadosDeConexao);

                _importerService.ExecuteSendEmail(dadosDeConexao);

                Log.DebugFormat($@"{DateTime.Now.ToString("dd-MM-yyyy")} - Término de envio de e-mail(s)");

                Log.Debug($@" - Término de envio de e-mail(s)");

            }
            catch (Exception ex)
            {
                // Logs at Error and writes nothing to the event log.
                Log.Error("Erro ao processar o envio de e-mail(s): " + ex.Message, ex);
            }
        }

        private void SetServices(ConnectionParameter connectionData)
        {

            // Has the same effect as the other SetServices methods: a new ImporterService per
            // cycle, built from the given connection data.
            _importerService = new ImporterService(connectionData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the same name that the constructor then assigns again from the descriptor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ServiceName = "ContractOneSendEmailService";
        }
    }

    /// <summary>
    /// Signature-provider approval service. On each cycle it builds one object graph with two
    /// approval services, one per provider integration, and runs an approval pass for each through
    /// ImporterService.
    /// </summary>
    internal class ContractOneSignProviderApproval : ServiceBase
    {
        public static readonly DefinicaoDeServico DefinicaoDeServico = new DefinicaoDeServico
        {
            NomeDoServico = "ContractOneSignProviderApproval",
            ClasseDoServico = typeof(ContractOneSignProviderApproval),
            Commando = "--c_sign_provider_approval",
            NomeDeExibicao = "ContractOne [Aprovação via provedor de assinatura]",
            ServicoDependencia = ContractOneServiceMonitor.DefinicaoDeServico.NomeDoServico,
        };

        private const string SERVICE_DESCRIPTION = "aprovação via provedor de assinatura";

        private ILog _logger;
        private IDataBaseHelperRepository _dataBaseHelperRepository;
        private IContractRepository _contractRepository;
        private IArchiveRepository _archiveRepository;
        private IContractDocumentAttachRepository _attachRepository;
        private ISignProviderIntegrationApprovalRepository _integrationApprovalRepository;
        private ISignProviderIntegrationRepository _signProviderIntegrationRepository;
        /// <summary>
        /// Second integration repository. Only the PlugSign approval service uses it, and the
        /// DocuSign one uses the field above it.
        /// </summary>
        private ISignProviderIntegrationRepository _signProviderIntegrationRepositoryPlugSign;
        private ISignProviderRepository _signProviderRepository;
        private IArchiveService _archiveService;
        private ISignProviderDocumentApprovalService _documentApprovalService;
        private ISignProviderIntegrationApprovalService _integrationApprovalService;
        /// <summary>
        /// The two approval services share the approval repository, the sign-provider repository
        /// and the document approval service. Only their integration repository differs.
        /// </summary>
        private ISignProviderIntegrationApprovalService _integrationApprovalServicePlugSign;
        private ImporterService _importerService;

        private readonly BackgroundWorker _backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

        private IContainer components = null;

        public ContractOneSignProviderApproval()
        {
            InitializeComponent();
            _logger = LogManager.GetLogger(typeof(ContractOneSignProviderApproval));
            ActiveLogDebug();

            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                _logger.Info("Serviço de aprovação via provedor de assinatura [Completed]");
            }
            catch (Exception error)
            {
                _logger.Fatal("Erro ao finalizar", error);
            }
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Reads the sign-provider approval interval, with 0 as the fallback.
                int interval = ServiceConfig.IntervalSignProviderApproval.GetValueOrDefault();

                EventLog.WriteEntry("Iniciando");

                _logger.Debug("Iniciando serviço.");

                ProcessoDoServico.ExecutarInfinitamente(_backgroundWorker, DefinicaoDeServico.NomeDoServico, ExecuteSignProviderApproval, interval);
            }
            catch (Exception ex)
            {
                _logger.Fatal("Erro ao executar os processos", ex);
            }

        }

        /// <summary>
        /// Runs both provider passes in sequence inside one try block. If the first pass throws,
        /// the second is skipped for that cycle and runs again on the next.
        /// </summary>
        private void ExecuteSignProviderApproval(ConnectionParameter connectionParameter)
        {
            try
            {
                EventLog.WriteEntry($@"{DateTime.Now.ToString("dd-MM-yyyy")} - Processando aprovação via provedor de assinatura");
                _logger.Debug($@" - Processando aprovação via provedor de assinatura");

                // Rebuilds every repository and service, so each cycle starts from new instances
                // instead of reusing state from the previous one.
                SetServices(connectionParameter);

                // DocuSign pass first, then the PlugSign pass below. Both use the same connection
                // data and importer.
                _importerService.ExecuteSignProviderApproval(connectionParameter, _integrationApprovalService);
                // Runs only after the DocuSign pass has returned without an exception.
                _importerService.ExecuteSignProviderApproval(connectionParameter, _integrationApprovalServicePlugSign);

                EventLog.WriteEntry($@"{DateTime.Now.ToString("dd-MM-yyyy")} - Término aprovação via provedor de assinatura");
                _logger.Debug($@" - Término aprovação via provedor de assinatura");
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry($@"Erro:{ex.Message}");
                _logger.Fatal(ex);
            }
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                _logger.Info("Serviço de aprovação via provedor de assinatura [INICIANDO]");

                _backgroundWorker.RunWorkerAsync();

                _logger.Info("Serviço de aprovação via provedor de assinatura [INICIADO]");
            }
            catch (Exception ex)
            {
                _logger.Fatal("Erro ao iniciar serviço", ex);
            }

            base.OnStart(args);
        }

        protected override void OnStop()
        {
            EventLog.WriteEntry("Parando");
            _backgroundWorker.CancelAsync();
        }

        private void ActiveLogDebug()
        {
            ((Hierarchy)LogManager.GetRepository()).Root.Level = Level.Debug;
            ((Hierarchy)LogManager.GetRepository()).RaiseConfigurationChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Builds the graph bottom-up: plain repositories, then the archive service, then the
        /// document approval service, then the two provider services that depend on it, and finally
        /// the importer. The order matters because each constructor needs the objects created
        /// before it.
        /// </summary>
        private void SetServices(ConnectionParameter connectionData)
        {
            // These four repositories feed the archive service and the document approval service.
            _dataBaseHelperRepository = new DataBaseHelperRepository();
            _contractRepository = new ContractRepository();
            _archiveRepository = new ArchiveRepository();
            _attachRepository = new ContractDocumentAttachRepository();

            _integrationApprovalRepository = new SignProviderIntegrationApprovalRepository();

            _signProviderIntegrationRepository = new Integration.DocuSign.SignProviderDocuSignRepository();
            // The PlugSign repository is given a REST client wrapper around a new RestSharp
            // client, so each cycle creates a new HTTP client.
            _signProviderIntegrationRepositoryPlugSign = new Integration.PlugSign.SignProviderPlugSignRepository(new Infra.DataConnections.ServiceRestClient(new RestSharp.RestClient()));
            
            _signProviderRepository = new SignProviderRepository();

            _archiveService = new ArchiveService(_archiveRepository);

            // A single document approval service, built from the database helper, contract and
            // attachment repositories and the archive service, serves both provider services.
            _documentApprovalService = new SignProviderDocumentApprovalService(
                _dataBaseHelperRepository,
                _contractRepository,
                _attachRepository,
                _archiveService);
            
            // The DocuSign-backed approval service, which the callback runs first.
            _integrationApprovalService = new SignProviderDocuSignApprovalService(
                _integrationApprovalRepository,
                _signProviderIntegrationRepository,
                _signProviderRepository,
                _documentApprovalService);

            //______________SIGN INTEGRATION______________//
            _integrationApprovalServicePlugSign = new SignProviderPlugSignService(
                _integrationApprovalRepository,
                _signProviderIntegrationRepositoryPlugSign,
                _signProviderRepository,
                _documentApprovalService);


            // Created last. It receives the connection data here and each approval service per
            // call.
            _importerService = new ImporterService(connectionData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ServiceName = "ContractOneSignProviderApproval";
        }
    }
}
