/*
 * Controls and monitors the Windows services. It reads a service's process id through
 * `QueryServiceStatusEx`, kills that process, and starts, stops and restarts services with
 * one-minute waits. It also reports status names and samples the private memory of services whose
 * names start with "ContractOne" into the shared `ConsumoDeMemoria` map, which the text helpers
 * read. Through WMI it changes the logon account of every listed service. It drives a worker loop
 * that runs a delegate for each configured database and writes a restart file when that delegate
 * throws. It also sums and deletes log files.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using ContractOne.Services.Configuration;
using ContractOne.Services.Log;
using Obberel.DI;

namespace ContractOne.Services.Servicos
{
    public static class ProcessoDoServico
    {
        private static readonly ILog Log = LogFactory.GetLog("ProcessoDoServico");

        /// <summary>
        /// Written by `AtualizarMoemoria` and read by `ObterConsumoDoServico`. Values are megabytes
        /// keyed by service name; a service never sampled is simply absent.
        /// </summary>
        public static ConcurrentDictionary<string, long> ConsumoDeMemoria { get; set; } =
            new ConcurrentDictionary<string, long>();

        internal const int ERROR_INSUFFICIENT_BUFFER = 122;
        internal const int SC_STATUS_PROCESS_INFO = 0;

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool QueryServiceStatusEx(SafeHandle hService,
            int infoLevel,
            IntPtr lpBuffer,
            uint cbBufSize,
            out uint pcbBytesNeeded);

        [StructLayout(LayoutKind.Sequential)]
        internal sealed class SERVICE_STATUS_PROCESS
        {
            [MarshalAs(UnmanagedType.U4)] public uint dwServiceType;

            [MarshalAs(UnmanagedType.U4)] public uint dwCurrentState;

            [MarshalAs(UnmanagedType.U4)] public uint dwControlsAccepted;

            [MarshalAs(UnmanagedType.U4)] public uint dwWin32ExitCode;

            [MarshalAs(UnmanagedType.U4)] public uint dwServiceSpecificExitCode;

            [MarshalAs(UnmanagedType.U4)] public uint dwCheckPoint;

            [MarshalAs(UnmanagedType.U4)] public uint dwWaitHint;

            [MarshalAs(UnmanagedType.U4)] public uint dwProcessId;

            [MarshalAs(UnmanagedType.U4)] public uint dwServiceFlags;
        }


        /// <summary>
        /// The first call passes a zero-size buffer only to learn the needed size. Only when the
        /// error is `ERROR_INSUFFICIENT_BUFFER` is a buffer allocated and the query repeated. Any
        /// other outcome falls through to -1, and the `finally` block frees the unmanaged buffer on
        /// every path.
        /// </summary>
        public static int GetServiceProcessId(this ServiceController sc)
        {
            if (sc == null) throw new ArgumentNullException("sc");

            IntPtr buffer = IntPtr.Zero;
            try
            {
                // Estimate the required buffer size.
                uint bytesNeeded;
                QueryServiceStatusEx(sc.ServiceHandle, SC_STATUS_PROCESS_INFO, buffer, 0, out bytesNeeded);
                if (Marshal.GetLastWin32Error() == ERROR_INSUFFICIENT_BUFFER)
                {
                    // Allocate the buffer and get the process info.
                    buffer = Marshal.AllocHGlobal((int)bytesNeeded);
                    if (QueryServiceStatusEx(
                        sc.ServiceHandle,
                        SC_STATUS_PROCESS_INFO,
                        buffer,
                        bytesNeeded,
                        out bytesNeeded))
                    {
                        var ssp = new SERVICE_STATUS_PROCESS();
                        Marshal.PtrToStructure(buffer, ssp);
                        // The struct's field order matches the native `SERVICE_STATUS_PROCESS`
                        // layout, so `dwProcessId` is read from the eighth 32-bit slot.
                        return (int)ssp.dwProcessId;
                    }
                }
            }
            finally
            {
                if (buffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }

            return -1;
        }

        public static bool KillProcesssById(this ServiceController sc, bool waitForExit = false)
        {
            return KillProcessById(GetServiceProcessId(sc), waitForExit);
        }

        public static bool KillProcessById(int id, bool waitForExit = false)
        {
            // A non-positive id returns false. This covers the -1 that `GetServiceProcessId`
            // returns when it cannot get a process id.
            if (id <= 0) return false;

            try
            {
                // `GetProcessById` throws for a process that no longer exists. That case ends in
                // the catch block, which logs a warning and returns false.
                using (var killPid = System.Diagnostics.Process.GetProcessById(id))
                {
                    if (killPid == null || killPid.HasExited) return false;
                    killPid.Kill();
                    if (waitForExit)
                    {
                        killPid.WaitForExit();
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                Log.Warn("Não foi possível matar o serviço", e);
                return false;
            }
        }

        public static void AtualizarMoemoria()
        {
            // Every installed service is fetched, but only those starting with "ContractOne" are
            // sampled. The `finally` block disposes the whole unfiltered array, not just the
            // matches.
            var todosOsServicos = ServiceController.GetServices();
            var serviceControllers = todosOsServicos
                .Where(d => d.ServiceName.StartsWith("ContractOne"));

            try
            {
                // An exception for one service ends the loop and propagates after disposal, so
                // later services keep their previous values in the map.
                foreach (var service in serviceControllers)
                {
                    using (var searcher =
                        new ManagementObject("Win32_Service.Name='" + service.ServiceName + "'"))
                    {
                        searcher.Get();
                        var queryObj = Convert.ToInt32(searcher["ProcessId"]);
                        using (var proc = System.Diagnostics.Process.GetProcessById(queryObj))
                        {
                            // Private memory is converted to whole megabytes by integer division;
                            // for example, 157,286,400 bytes gives 150.
                            var memorySize = proc.PrivateMemorySize64 / 1024 / 1024;

                            ConsumoDeMemoria.AddOrUpdate(service.ServiceName, memorySize, (key, valye) => memorySize);
                        }
                    }
                }
            }
            finally
            {
                foreach (var controller in todosOsServicos)
                {
                    controller.Dispose();
                }
            }
        }

        public static string ObterTextoCompletoDoServico(DefinicaoDeServico servico)
        {
            // This produces text such as "Name (Em Execução) [150 MB] ", including the trailing
            // space. The MB figure is whatever `AtualizarMoemoria` last stored, not a fresh
            // reading.
            var servicosTexto = $"{servico.NomeDeExibicao} " +
                                $"({ObterNomeDoStatusDoServico(servico.NomeDoServico)}) " +
                                $"[{ObterConsumoDoServico(servico.NomeDoServico)} MB] ";

            return servicosTexto;
        }

        internal static long ObterConsumoDoServico(string servicoNomeDoServico)
        {
            if (ConsumoDeMemoria.TryGetValue(servicoNomeDoServico, out var consumo))
            {
                return consumo;
            }

            // This returns 0 when the service has never been sampled.
            return 0;
        }

        public static string ObterNomeDoStatusDoServico(string nomeDoServico)
        {
            try
            {
                using (var sc = new ServiceController(nomeDoServico))
                {
                    return ObterNome(sc.Status);
                }
            }
            catch (Exception e)
            {
                Log.Error("Error ao obter status do serviço", e);
                // Any failure, such as an unknown service name, becomes the literal "ERROR"
                // instead of a status name.
                return "ERROR";
            }
        }

        public static ServiceControllerStatus ObterStatusDoServico(string nomeDoServico)
        {
            try
            {
                using var sc = new ServiceController(nomeDoServico);
                return sc.Status;
            }
            catch (Exception e)
            {
                Log.Error("Error ao obter status do serviço", e);
                // On failure this returns `StopPending`, so callers cannot tell an error apart
                // from a service that is really stopping.
                return ServiceControllerStatus.StopPending;
            }
        }

        public static string ObterNome(ServiceControllerStatus controleStatus)
        {
            switch (controleStatus)
            {
                case ServiceControllerStatus.ContinuePending: return "Continuando...";
                case ServiceControllerStatus.Paused: return "Pausado";
                case ServiceControllerStatus.PausePending: return "Pausando...";
                case ServiceControllerStatus.Running: return "Em Execução";
                case ServiceControllerStatus.StartPending: return "Iniciando...";
                case ServiceControllerStatus.Stopped: return "Parado";
                case ServiceControllerStatus.StopPending: return "Parando...";
            }

            // Only the seven named states have text; any other value throws.
            throw new ArgumentOutOfRangeException("controleStatus", controleStatus, null);
        }


        public static void Iniciar(string nomeDoServico, bool aguardarIniciar = false)
        {
            try
            {
                using var sc = new ServiceController(nomeDoServico);
                // `Start` is skipped when the service is already running or starting, so calling
                // this twice does not fail on the second call.
                var statusPermitidoParaIniciar = sc.Status == ServiceControllerStatus.Running ||
                                                 sc.Status == ServiceControllerStatus.StartPending;
                if (!statusPermitidoParaIniciar)
                {
                    sc.Start();
                }

                if (aguardarIniciar)
                {
                    // If the service is not running within a minute, `WaitForStatus` throws. The
                    // catch block logs and rethrows that exception.
                    sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));
                }
            }
            catch (Exception e)
            {
                Log.Error("Error ao iniciar o serviço", e);
                throw;
            }
        }


        public static void Parar(string nomeDoServico, bool aguardarParar = false)
        {
            // The controller is created outside the try block so that the catch block can still
            // use it to kill the process.
            using var sc = new ServiceController(nomeDoServico);
            try
            {
                var statusPermitidoParaParar = sc.Status == ServiceControllerStatus.Stopped ||
                                               sc.Status == ServiceControllerStatus.StopPending;
                if (!statusPermitidoParaParar)
                {
                    sc.Stop();
                }

                if (aguardarParar)
                {
                    try
                    {
                        // A timeout here does not propagate. The service's process is killed and
                        // waited on, then a warning is logged.
                        sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(1));
                    }
                    catch (Exception e)
                    {
                        KillProcesssById(sc, true);
                        Log.Warn("Houve erro ao tentar parar o serviço.", e);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Error ao parar o serviço", e);
                // For any other failure, the process is killed before the exception is rethrown.
                KillProcesssById(sc, true);
                throw;
            }
        }

        public static void Reiniciar(string nomeDoServico, bool aguardar = false)
        {
            try
            {
                Parar(nomeDoServico, true);
                // The stop is always awaited so Start never runs while the stop is still pending.
                // Start is not awaited.
                Iniciar(nomeDoServico, false);
            }
            catch (Exception e)
            {
                Log.Error("Error ao iniciar o serviço", e);
                throw;
            }
        }


        public static void AlterarUsuarioDosServicos(string usuario, string senha)
        {
            foreach (var servico in Program.ListaDeServicos)
            {
                var objPath = string.Format("Win32_Service.Name='{0}'", servico.NomeDoServico);

                using (ManagementObject serv = new ManagementObject(new ManagementPath(objPath)))
                {
                    // An account without "\" or "@" is prefixed with the machine name; for
                    // example, "svc" on host APP01 becomes "APP01\svc".
                    var updateWindowsUser =
                        usuario.Contains("\\") || usuario.Contains("@") ? usuario : Environment.MachineName + "\\" + usuario;

                    // These are the eleven parameters of the WMI `Win32_Service.Change` method.
                    // Only the seventh (start name) and eighth (start password) are set; the null
                    // entries leave the other properties unchanged.
                    object[] args = { null, null, null, null, null, null, updateWindowsUser, senha, null, null, null };
                    var result = (uint)serv.InvokeMethod("Change", args);

                    // A return of 22 raises the invalid-user exception, and any other nonzero
                    // value raises the generic one. A throw midway leaves earlier services already
                    // changed and the configuration unsaved.
                    if (result == 22u) throw new Exception("Usuário inválido");
                    if (result != 0u) throw new Exception("Erro ao atualizar usuário");
                }
            }

            // The configuration keeps the user as typed, not the machine-qualified form passed to
            // WMI.
            ServiceConfig.WindowsUser = usuario;
            ServiceConfig.WindowsPassword = senha;
            ServiceConfig.Save();
        }

        public static void ExecutarInfinitamente(
            this BackgroundWorker backgroundWorker,
            string nomeDoServico,
            Action<ConnectionParameter> executar,
            int intervaloEmMilisegundos = 0)
        {
            // The body always runs at least once. Cancellation is checked only after the sleep, so
            // a stop request can wait a full interval.
            do
            {
                ExecutarInfitamenteParaCadaEmpresa(nomeDoServico, executar);
                // An interval of zero or less falls back to
                // `ContractOneServiceMonitor.TempoDeEsperaEmMilisegundos`.
                var tempoDeEspera = intervaloEmMilisegundos > 0
                    ? intervaloEmMilisegundos
                    : ContractOneServiceMonitor.TempoDeEsperaEmMilisegundos;
                Thread.Sleep(tempoDeEspera);
            } while (!backgroundWorker.CancellationPending);
        }

        private static void ExecutarInfitamenteParaCadaEmpresa(string nomeDoServico,
            Action<ConnectionParameter> executar)
        {
            foreach (var bancoDeDado in ServiceConfig.ObterListaDeBancosDeDadosConfigurados())
            {
                // Each database has its own try block, so one failing database does not stop the
                // others in the same pass.
                try
                {
                    Log.Info("[CCC] Conectando no banco de dados [" + bancoDeDado.BancoDeDados + "]");
                    Program.SetSetupConnectionAndConncted(nomeDoServico, true, bancoDeDado.BancoDeDados);
                    var connectionParameter = new ConnectionParameter()
                    {
                        Server = ServiceConfig.DBServerName,
                        DBUser = ServiceConfig.DBUser,
                        DBPassword = ServiceConfig.Decrypt(ServiceConfig.DBPassword),
                        Database = bancoDeDado.BancoDeDados,
                        CompanyDb = bancoDeDado.BancoDeDados,
                        UserName = bancoDeDado.Usuario,
                        Password = bancoDeDado.Senha,
                        DbServerType = ServiceConfig.ServerType
                    };

                    executar.Invoke(connectionParameter);
                }
                catch (Exception e)
                {
                    Log.Error(
                        "Houve um erro não protegido ao executar o procedimento." +
                        "Devido ao erro iremos parar 3x mais para analisar se não se trata somente de uma limpeza de memória ou reinicio",
                        e);
                    // After a failure the loop waits three times the standard interval before
                    // writing the restart file and moving on.
                    Thread.Sleep(ContractOneServiceMonitor.TempoDeEsperaEmMilisegundos * 3);
                    CriarArquivoDeReinicio(nomeDoServico, e);
                }
            }
        }

        private static void CriarArquivoDeReinicio(string nomeDoServico, Exception exception)
        {
            var reinicioArquivo = Program.ObterNomeDoArquivoDeReinicio(nomeDoServico);
            Log.Debug($"Criando o arquivo de Reinicio do Serviço em [{reinicioArquivo}]");
            // Any existing restart file is removed, then replaced with the full text of the latest
            // exception.
            if (File.Exists(reinicioArquivo)) File.Delete(reinicioArquivo);
            File.WriteAllText(reinicioArquivo, exception.ToString());
        }

        /// <summary>
        /// Este método busca o arquivo de log em todos os diretórios de log do sistema.
        /// Para depois identificar o tamanho do arquivo e somar em MB para podermos
        /// idenditificar qual o consumo foi realizado neste diretório.
        /// </summary>
        /// <returns></returns>
        public static long ObterConsumoInMegaBiteDoDiretorioDeLog()
        {
            var files = GetAllLogs();

            long tamanho = 0;
            foreach (var file in files)
            {
                // Each file is converted to megabytes before it is added, so files under 1 MB add
                // nothing; for example, a 1,500,000-byte file adds 1.
                tamanho = tamanho + new FileInfo(file).Length / 1048576;
            }

            return tamanho;
        }

        public static float ObterConsumoInMegaBiteDoDiretorioDeLog(string displayFileName)
        {
            var files = GetAllLogs().Where(fileName => fileName.Contains(displayFileName));
            long tamanho = 0;
            foreach (var file in files)
            {
                tamanho = tamanho + new FileInfo(file).Length;
            }

            // Here the bytes are summed first and divided once by integer division; for example,
            // two 600,000-byte files give 1. The float result is always a whole number.
            var tamanhoMb = tamanho / 1048576;
            return tamanhoMb;
        }

        private static IEnumerable<string> GetAllLogs()
        {
            var dataDir = Program.ObterCaminhoDosLogs();
            // The search is recursive below the log root and lazy, so files appear only as the
            // caller enumerates them.
            var files = Directory.EnumerateFiles(dataDir, "*.log", SearchOption.AllDirectories);
            return files;
        }

        public static void RemoverLogs(string displayFileName)
        {
            // A file matches when its full path contains the given text, using an ordinal,
            // case-sensitive substring test.
            var files = GetAllLogs().Where(fileName => fileName.Contains(displayFileName));
            foreach (var file in files)
            {
                try
                {
                    // A file that cannot be deleted is logged and skipped, so the remaining
                    // matches are still attempted.
                    File.Delete(file);
                }
                catch (Exception e)
                {
                    Log.Error("Arquivo [" + file + "] não pode ser deletado e será ignorado. Ele está sendo usado pelo serviço", e);
                }
            }
        }
    }
}
