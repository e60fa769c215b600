/*
 * Imports six financial price indexes as a Windows service on a repeating loop. The constructor
 * raises log4net's root level to Debug and creates one FinancialIndexWebService that every cycle
 * reuses. OnStart starts a BackgroundWorker whose DoWork passes ExecutarImportacaoDeIndiceDePrecos
 * to ProcessoDoServico.ExecutarInfinitamente with a fixed interval. Each cycle calls the six
 * import methods in a fixed order. Each import catches and logs its own exception, so a failing
 * index does not stop the ones after it.
 */
using ContractOne.DI.IndiceDePrecos;
using log4net;
using log4net.Config;
using Obberel.DI;
using System;
using System.ComponentModel;
using System.ServiceProcess;

namespace ContractOne.Services.Servicos
{
    class ContractOneImportadorIndiceDePrecosFinanceiro : ServiceBase
    {
        /// <summary>
        /// Static, so it can be read without an instance. Unlike the billing service, its
        /// NomeDoServico is not copied to ServiceName.
        /// </summary>
        public static readonly DefinicaoDeServico DefinicaoDeServico = new DefinicaoDeServico()
        {
            NomeDoServico = "ContractOneImportadorIndiceDePrecosFinanceiro",
            ClasseDoServico = typeof(ContractOneImportadorIndiceDePrecosFinanceiro),
            Commando = "--c_import_ind_precos_f",
            NomeDeExibicao = "ContractOne [Importador de Indice de Preços Financeiro]",
            ServicoDependencia = ContractOneServiceMonitor.DefinicaoDeServico.NomeDoServico,
        };

        /// <summary>
        /// 1440 minutes, turned into the loop interval in DoWork.
        /// </summary>
        private const int MinutosDiario = 1440;

        private ILog _logger;

        /// <summary>
        /// Created once in the constructor and shared by every cycle, unlike the billing service,
        /// which rebuilds its services on each run.
        /// </summary>
        private readonly FinancialIndexWebService _webServiceIndiceFinanceiros;
        private readonly BackgroundWorker _backgroundWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };

        private System.ComponentModel.IContainer components = null;
            
        public ContractOneImportadorIndiceDePrecosFinanceiro()
        {
            InitializeComponent();

            _logger = LogManager.GetLogger(typeof(ContractOneImportadorIndiceDePrecosFinanceiro));

            // Sets the root level for the whole default log4net repository, so every logger in the
            // process is affected.
            ActiveLogDebug();

            _webServiceIndiceFinanceiros = new FinancialIndexWebService();

            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Fires only after DoWork returns, which means after ExecutarInfinitamente has given
        /// control back.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                
                _logger.Info($"Serviço de Importação de Indice de Preços Financeiro [Completed]");

            }
            catch (Exception ex)
            {
                _logger.Fatal("Erro ao finalizar", ex);
            }
        }

        /// <summary>
        /// Runs the loop directly on the worker's thread-pool thread, with no dedicated STA thread.
        /// </summary>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // 1440 × 60 = 86,400 seconds, and × 1000 = 86,400,000 milliseconds. This stays
                // well below int's maximum of 2,147,483,647.
                int tempoIntervalo = MinutosDiario * 60 * 1000;

                EventLog.WriteEntry($"Iniciando");
                _logger.Debug($"Iniciando serviço.");

                ProcessoDoServico.ExecutarInfinitamente(_backgroundWorker, DefinicaoDeServico.NomeDoServico, ExecutarImportacaoDeIndiceDePrecos, tempoIntervalo);
            }
            catch (Exception ex)
            {

                // Exceptions that escape ExecutarInfinitamente end up here, after which DoWork
                // returns and RunWorkerCompleted fires.
                _logger.Fatal("Erro ao executar os processos", ex);
            }
        }

        /// <summary>
        /// The connection argument is not read, because the imports only use the shared web
        /// service.
        /// </summary>
        private void ExecutarImportacaoDeIndiceDePrecos(ConnectionParameter obj)
        {
            // Each call below catches its own exception, so all six imports are attempted in this
            // order even when earlier ones fail.
            ExecuteIPCAIndexImport();
            ExecuteIGPMIndexImport();
            ExecuteINPCIndexImport();
            ExecuteIGPDIIndexImport();
            ExecuteINCCIndexImport();
            ExecuteINCCMIndexImport();
        }

        private void ExecuteINCCMIndexImport()
        {
            try
            {
                _logger.Info($"Importando Indice de Preços [INCC-M]...");

                _webServiceIndiceFinanceiros.ImportINCCMPriceIndex();

                _logger.Info($"Indice de Preços [INCC-M] Importado com sucesso!");

            }
            catch (Exception ex)
            {
                // Logs the failure and returns normally, so ExecutarImportacaoDeIndiceDePrecos
                // moves on to the next index.
                _logger.Error(ex.Message, ex);
            }
        }

        private void ExecuteINCCIndexImport()
        {
            try
            {
                _logger.Info($"Importando Indice de Preços [INCC]...");

                _webServiceIndiceFinanceiros.ImportINCCPriceIndex();

                _logger.Info($"Indice de Preços [INCC] Importado com sucesso!");

            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message, ex);
            }
        }

        private void ExecuteIGPMIndexImport()
        {
            try
            {
                _logger.Info($"Importando Indice de Preços [IGP-M]...");

                _webServiceIndiceFinanceiros.ImportIGPMPriceIndex();

                _logger.Info($"Indice de Preços [IGP-M] Importado com sucesso!");

            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message, ex);
            }
        }

        private void ExecuteIPCAIndexImport()
        {
            try
            {
                _logger.Info($"Importando Indice de Preços [IPCA]...");

                _webServiceIndiceFinanceiros.ImportIPCAPriceIndex();

                _logger.Info($"Indice de Preços [IPCA] Importado com sucesso!");

            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message, ex);
            }
        }

        private void ExecuteINPCIndexImport()
        {
            try
            {
                _logger.Info($"Importando Indice de Preços [INPC]...");

                _webServiceIndiceFinanceiros.ImportINPCPriceIndex();

                _logger.Info($"Indice de Preços [INPC] Importado com sucesso!");

            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message, ex);
            }
        }

        private void ExecuteIGPDIIndexImport()
        {
            try
            {
                _logger.Info($"Importando Indice de Preços [IGPDI]...");

                _webServiceIndiceFinanceiros.ImportIGPDIPriceIndex();

                _logger.Info($"Indice de Preços [IGPDI] Importado com sucesso!");

            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message, ex);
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
                _logger.Info($"Serviço de Importação de Indice de Preços Financeiro [INICIANDO]");

                //iniciando serviço
                _backgroundWorker.RunWorkerAsync();

                // RunWorkerAsync returns as soon as DoWork is queued. A start failure is logged
                // and base.OnStart still runs, so the service still reports started.
                _logger.Info($"Serviço de Importação de Indice de Preços Financeiro [INICIADO]");
            }
            catch (Exception ex)
            {
                _logger.Fatal("Erro ao iniciar serviço", ex);
            }

            base.OnStart(args);
        }

        /// <summary>
        /// Evento de finalização do serviço
        /// </summary>
        protected override void OnStop()
        {
            // base.OnStop is not called.
            EventLog.WriteEntry("Parando");
            // Only sets CancellationPending and does not wait for the loop or a running import to
            // finish.
            _backgroundWorker.CancelAsync();
        }

        /// <summary>
        /// Public on neither class, but it does the same process-wide change as
        /// ImporterService.ActiveLogDebug: the root level is set to Debug and the hierarchy's
        /// listeners are notified.
        /// </summary>
        private void ActiveLogDebug()
        {
            ((log4net.Repository.Hierarchy.Hierarchy)LogManager.GetRepository()).Root.Level = log4net.Core.Level.Debug;
            ((log4net.Repository.Hierarchy.Hierarchy)LogManager.GetRepository()).RaiseConfigurationChanged(EventArgs.Empty);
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
            ServiceName = "ContractOneImportadorDeIndicesPrecosIPCA";
        }

        #endregion
    }
}
