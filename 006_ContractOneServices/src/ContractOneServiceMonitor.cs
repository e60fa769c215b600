/*
 * Runs as a Windows service that watches the other services listed in Program.ListaDeServicos.
 * OnStart starts a BackgroundWorker, and the worker makes a pass over the list every three
 * minutes. On each pass, every other running service is checked in turn: it is restarted when its
 * consumption exceeds 600, it is stopped so its logs can be removed when its log directory exceeds
 * 100, and it is restarted when a `.excep` marker file exists for it. For its own entry, the
 * monitor only logs a warning when its log directory exceeds 200. OnStop only requests
 * cancellation, and the worker checks for that request between services and after each sleep.
 */
using ContractOne.Services.Servicos;
using System.ComponentModel;
using System.ServiceProcess;

namespace ContractOne.Services
{
    using Log;
    using System;
    using System.IO;
    using System.Threading;

    internal class ContractOneServiceMonitor : ServiceBase
    {
        public const int TempoMinimoExecucaoServico = 60000;
        /// <summary>
        /// WorkerSupportsCancellation must be true, otherwise the CancelAsync call in OnStop throws
        /// InvalidOperationException.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorker = new() { WorkerSupportsCancellation = true };
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Program.ExecuteService picks this class when Commando appears in the process command
        /// line. NomeDoServico is also how the analysis loop recognises the monitor's own entry in
        /// Program.ListaDeServicos.
        /// </summary>
        public static readonly DefinicaoDeServico DefinicaoDeServico = new DefinicaoDeServico()
        {
            NomeDoServico = "ContractOneMonitorService",
            ClasseDoServico = typeof(ContractOneServiceMonitor),
            Commando = "--monitor_contractone",
            NomeDeExibicao = "ContractOne [Monitor de Serviço]",
            NaoPararParaBancoDeDados = true,
        };

        private static readonly ILog Log = LogFactory.GetLog("ContractOneServiceMonitor");
        public static int TempoDeEsperaEmMilisegundos = 10000;

        /// <summary>
        /// Inicio da classe
        /// </summary>
        public ContractOneServiceMonitor()
        {
            InitializeComponent();

            // This overrides the ServiceName set by InitializeComponent, so the name from the
            // definition is the one that takes effect.
            this.ServiceName = DefinicaoDeServico.NomeDoServico;
            // The handlers are attached here, before OnStart can call RunWorkerAsync.
            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                Log.Info("Serviço de Monitor [Completed]");
            }
            catch (Exception ex)
            {
                Log.Fatal("Erro ao finalizar", ex);
            }
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                Log.Info("Serviço de monitoramento [INICIANDO]");
                // RunWorkerAsync returns at once, so OnStart does not block the service control
                // manager. A second call while the worker is busy throws
                // InvalidOperationException, which the catch below logs.
                _backgroundWorker.RunWorkerAsync();
                Log.Info("Serviço de monitoramento [INICIADO]");
            }
            catch (Exception ex)
            {
                Log.Fatal("Erro ao iniciar serviço", ex);
            }

            base.OnStart(args);
        }

        protected override void OnStop()
        {
            try
            {
                Log.Info("Serviço de monitoramento [PARANDO]");
                // This only sets CancellationPending. The loop notices it after the current
                // service or after the current three-minute sleep, so OnStop returns before the
                // worker has actually finished.
                _backgroundWorker.CancelAsync();
                Log.Info("Serviço de monitoramento [PARADO]");
            }
            catch (Exception ex)
            {
                Log.Fatal("Erro ao parar serviço", ex);
            }

            base.OnStop();
        }


        /// <summary>
        /// If an exception escapes Executar, the loop ends and is logged as fatal. Monitoring then
        /// stays stopped until the service is restarted.
        /// </summary>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Executar();
            }
            catch (Exception ex)
            {
                Log.Fatal("Erro ao executar os processos", ex);
            }
        }

        private void Executar()
        {
            // Because this is a do-while, at least one full pass runs even if cancellation is
            // already pending.
            do
            {
                Log.Info("<<<< Avaliando Consumo de Memória >>>>>");
                ExecutarAnaliseDeConsumo();
                Log.Info("<<<< Serviços foram analisados, aguardando mais 3 minutos >>>>>");

                // The cancellation request is only checked after this sleep ends, so a stop can
                // take up to three minutes to be noticed here.
                Thread.Sleep(TimeSpan.FromMinutes(3));
            }
            while (_backgroundWorker.CancellationPending == false);
        }

        private void ExecutarAnaliseDeConsumo()
        {
            // This is called once per pass, before any service is examined.
            ProcessoDoServico.AtualizarMoemoria();

            foreach (var classeInformacao in Program.ListaDeServicos)
            {
                try
                {
                    // Evitando que o serviço de monitor reinicie a máquina
                    var ehOMesmoServico = classeInformacao.NomeDoServico == DefinicaoDeServico.NomeDoServico;
                    // The monitor's own entry only gets the log-size check. It never reaches the
                    // stop or restart calls below.
                    if (ehOMesmoServico)
                    {
                        RemoverDiretoriosDeLogsCasoNecessario(classeInformacao);
                        continue;
                    }


                    // Se o processo for cancelado, ele sai do loop
                    if (_backgroundWorker.CancellationPending)
                    {
                        Log.Debug("Parado monitoramento.");
                        break;
                    }

                    // The using declaration disposes the controller at the end of each iteration.
                    // If the service name is unknown, reading Status throws, and the catch logs
                    // the error before moving on.
                    using var sc = new System.ServiceProcess.ServiceController(classeInformacao.NomeDoServico);

                    // Se estiver tentando reiniciar aguarda 1 minuto
                    if (ServiceControllerStatus.StartPending == sc.Status)
                        sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));

                    // Se o processo não estiver sendo executado, passa para o próximo
                    if (ServiceControllerStatus.Running != sc.Status) continue;

                    // The memory check, log check and marker-file check run in that order. A
                    // single service can therefore be restarted or stopped more than once in the
                    // same pass.
                    ReniciarServicoCasoNecessario(classeInformacao);
                    RemoverDiretoriosDeLogsCasoNecessario(classeInformacao);

                    ReniciarServicoPorException(classeInformacao);
                }
                catch (Exception ex)
                {
                    // A failure here is logged and the loop continues with the next service.
                    Log.Error($"Houve um erro ao tentar analisar o consumo do serviço [{classeInformacao.NomeDeExibicao}]", ex);
                }
            }
        }

        /// <summary>
        /// Reinicia o serviço se o consumo for superior a [X] MB
        /// MB = 1024 * 1024
        /// GB = 1024 * 1024 * 1024
        /// </summary>
        /// <param name="source"></param>
        private static void ReniciarServicoCasoNecessario(DefinicaoDeServico source)
        {
            Log.Info(ProcessoDoServico.ObterTextoCompletoDoServico(source));

            // Obtendo o consumo atual do serviço
            var consumoEmMB = ProcessoDoServico.ObterConsumoDoServico(source.NomeDoServico);

            // The limit is strict. For example, a consumption of 601 triggers a restart, while 600
            // does not.
            if (consumoEmMB > 600L)
            {
                Log.Info($"Reiniciando o serviço [{source.NomeDeExibicao}] pois o consumo está superior a [600 MB]");

                ProcessoDoServico.Reiniciar(source.NomeDoServico, true);
            }
        }

        private static void RemoverDiretoriosDeLogsCasoNecessario(DefinicaoDeServico source)
        {
            var sizeInMb = ProcessoDoServico.ObterConsumoInMegaBiteDoDiretorioDeLog(source.NomeDeExibicao);
            // Two different limits apply. At 150, the monitor's own entry does nothing, while any
            // other service is stopped, has its logs removed and is started again. At 250, the
            // monitor's own entry only logs the warning below.
            if (sizeInMb > 200f && source.NomeDoServico == DefinicaoDeServico.NomeDoServico)
            {
                Log.Info($"Os arquivos de log [{DefinicaoDeServico.NomeDeExibicao}], no diretório de arquivos de log, ultrapassou o limite de [200 MB]. \r\n                        " +
                        "Por favor, exclua-os para liberar espaço e garantir o funcionamento adequado do sistema.");
            }
            else if (sizeInMb > 100f && source.NomeDoServico != DefinicaoDeServico.NomeDoServico)
            {
                Log.Info($"Removendo arquivo de log do serviço [{source.NomeDeExibicao}], pois o consumo está superior a [100 MB]");

                // Para o serviço
                ProcessoDoServico.Parar(source.NomeDoServico, true);

                // Deleta os logs
                ProcessoDoServico.RemoverLogs(source.NomeDeExibicao);

                // Inicia o serviço
                ProcessoDoServico.Iniciar(source.NomeDoServico, true);
            }
        }

        /// <summary>
        /// Reinicia o serviço caso tenha sido encontrado arquivo de exception
        /// </summary>
        /// <param name="source"></param>
        private static void ReniciarServicoPorException(DefinicaoDeServico source)
        {
            Log.Info(ProcessoDoServico.ObterTextoCompletoDoServico(source));

            // Procurando se um arquivo de reinicio foi criado
            var nomeDoArquivoDeReinicio = Program.ObterNomeDoArquivoDeReinicio(nomeDoServico: source.NomeDoServico);
            // The marker path is the executable's directory plus NomeDoServico plus `.excep`,
            // taken from Program.ObterNomeDoArquivoDeReinicio.
            if (File.Exists(nomeDoArquivoDeReinicio))
            {
                Log.Info("Reiniciando o serviço [" + source.NomeDeExibicao + "] pois foi encontrado arquivo com exceção.");
                // The marker is deleted before the restart so that the next pass does not restart
                // the service again for the same file.
                File.Delete(nomeDoArquivoDeReinicio);
                ProcessoDoServico.Reiniciar(source.NomeDoServico, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the `components` container is disposed here. The BackgroundWorker field is not
            // disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CanShutdown = true;
            this.ServiceName = "ContractOneServiceMonitor";
        }
    }
}
