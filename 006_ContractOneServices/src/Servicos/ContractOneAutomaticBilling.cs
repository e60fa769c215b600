/*
 * Runs automatic installment billing as a Windows service on a repeating loop. OnStart starts a
 * BackgroundWorker whose DoWork launches a dedicated STA thread and blocks on it. That thread
 * passes ExecutarFaturamentoAutomatico to ProcessoDoServico.ExecutarInfinitamente together with
 * the configured interval. Each time the callback runs, it builds a fresh ImporterService from the
 * connection parameters it receives, which reconnects the company, then calls
 * ExecuteAutomaticBilling and logs any failure instead of rethrowing it.
 */
using ContractOne.DI.Contracts.Billings.AutomaticBillings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.DependencyInjection;
using Obberel.DI;
using ContractOne.Services.Servicos;
using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.Threading;
using ContractOne.Services.Configuration;
using ContractOne.Services.Log;

namespace ContractOne.Services.Servicos
{
    class ContractOneAutomaticBilling : ServiceBase
    {
        private static readonly ILog Log = LogFactory.GetLog("ContractOneAutomaticBilling");
        /// <summary>
        /// Static, so it can be read without an instance; its NomeDoServico is also assigned to
        /// ServiceName in the constructor.
        /// </summary>
        public static readonly DefinicaoDeServico DefinicaoDeServico = new DefinicaoDeServico()
        {
            NomeDoServico = "ContractOneAutomaticBillingService",
            ClasseDoServico = typeof(ContractOneAutomaticBilling),
            Commando = "--c_automatic_billing",
            NomeDeExibicao = "ContractOne [Faturamento Automático]",
            ServicoDependencia = ContractOneServiceMonitor.DefinicaoDeServico.NomeDoServico,
        };

        /// <summary>
        /// Replaced with a new instance on every billing cycle by SetServices.
        /// </summary>
        private ImporterService _importerService;
        /// <summary>
        /// Cancellation support is enabled so OnStop can call CancelAsync.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };

        private System.ComponentModel.IContainer components = null;

        public ContractOneAutomaticBilling()
        {
            InitializeComponent();

            // Overrides the name set in InitializeComponent with the one from DefinicaoDeServico.
            ServiceName = DefinicaoDeServico.NomeDoServico;

            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Fires only after DoWork returns, which means after the STA thread has finished.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {

                Log.Info($"Serviço de faturamento automático [Completed]");
            }
            catch (Exception ex)
            {
                Log.Fatal("Erro ao finalizar", ex);
            }
        }

        /// <summary>
        /// Evento de inicio do serviço
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            try
            {
                Log.Info($"Serviço de faturamento automático [INICIANDO]");

                //iniciando serviço
                _backgroundWorker.RunWorkerAsync();

                // RunWorkerAsync returns as soon as DoWork is queued. If starting fails, the error
                // is logged and base.OnStart still runs, so the service still reports started.
                Log.Info($"Serviço de faturamento automático [INICIADO]");
            }
            catch (Exception ex)
            {
                Log.Fatal("Erro ao iniciar serviço", ex);
            }

            base.OnStart(args);
        }

        /// <summary>
        /// Metodo que dispara a rotina do serviço
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // IsBackground keeps this thread from holding the process open. The STA apartment
            // gives the COM-based company objects created during billing a single-threaded
            // apartment.
            var thread = new Thread(ExecutarProcessos)
            {
                IsBackground = true,
                Name = "ContractOneAutomaticBilling"
            };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join keeps the worker busy until ExecutarProcessos returns, so RunWorkerCompleted
            // does not fire early.
            thread.Join();
        }

        private void ExecutarProcessos()
        {
            try
            {
                // GetValueOrDefault yields 0 when no interval is configured.
                int tempoIntervalo = ServiceConfig.IntervalAutomaticBilling.GetValueOrDefault();

                // The callback takes a ConnectionParameter, so ExecutarInfinitamente supplies the
                // connection data for each run.
                ProcessoDoServico.ExecutarInfinitamente(_backgroundWorker, DefinicaoDeServico.NomeDoServico, ExecutarFaturamentoAutomatico, tempoIntervalo);
            }
            catch (Exception ex)
            {
                Log.Fatal("Erro ao executar os processos", ex);
            }
        }

        /// <summary>
        /// Evento de finalização do serviço
        /// </summary>
        protected override void OnStop()
        {
            Log.Info($"Serviço de faturamento automático [PARANDO]");
            EventLog.WriteEntry("Parando");
            // Only sets CancellationPending on the worker and does not wait for the running cycle
            // to end.
            _backgroundWorker.CancelAsync();
            base.OnStop();
        }


        private void ExecutarFaturamentoAutomatico(ConnectionParameter dadosDeConexao)
        {
            try
            {
                Log.Debug($" - Processando faturamento automático de parcelas");
                // Rebuilding ImporterService here reconnects through ConnectDi and rewires all
                // services on every cycle.
                SetServices(dadosDeConexao);
                _importerService.ExecuteAutomaticBilling(dadosDeConexao);
                Log.Debug($" - Término do faturamento automático de parcelas");
            }
            catch (Exception ex)
            {
                // Caught here so that a failed cycle does not escape to ExecutarInfinitamente.
                Log.Error($"Erro ao processar o faturamento automático de parcelas: {ex.Message}", ex);
            }

        }

        private void SetServices(ConnectionParameter connectionData)
        {
            _importerService = new ImporterService(connectionData);
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is the designer container created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ServiceName = "ContractOneAutomaticBillingService";
        }

        #endregion

    }
}
