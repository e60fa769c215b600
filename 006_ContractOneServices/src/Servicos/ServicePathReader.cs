using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using log4net;


namespace ContractOne.Services.Servicos
{
    /// <summary>
    /// Responsável exclusivamente por ler o caminho do binário do serviço.
    /// </summary>
    internal static class ServicePathReader
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ServicePathReader));

        public static string GetCurrentServiceBinaryPath(string serviceName)
        {
            // 1) Tenta no Registry (mais rápido e confiável para CurrentControlSet)
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName))
                {
                    if (key != null)
                    {
                        var raw = key.GetValue("ImagePath") as string;
                        if (raw != null && !string.IsNullOrWhiteSpace(raw))
                        {
                            var normalized = NormalizeBinaryPath(raw);
                            if (!string.IsNullOrEmpty(normalized)) return normalized;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log.IsWarnEnabled) Log.Warn("Erro ao ler ImagePath no Registry para o serviço " + serviceName, ex);
            }

            // 2) Fallback: executa 'sc qc' para obter BINARY_PATH_NAME
            if (serviceName != null && serviceName.IndexOf('"') >= 0) return null;

            try
            {
                var psi = new ProcessStartInfo
                {
                    FileName = "sc.exe",
                    Arguments = "qc \"" + serviceName + "\"",
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };

                using (var proc = new Process { StartInfo = psi })
                {
                    if (!proc.Start()) return null;

                    // Output is read while waiting, so a full pipe buffer does not block the child.
                    var outputTask = proc.StandardOutput.ReadToEndAsync();

                    // aguarda com timeout para não travar indefinidamente
                    var finished = proc.WaitForExit(5000);

                    if (!finished)
                    {
                        // tenta matar processo que travou
                        try { proc.Kill(); } catch { }
                        if (Log.IsWarnEnabled) Log.Warn("Tempo limite ao executar 'sc qc' para o serviço " + serviceName);
                        return null;
                    }

                    // A nonzero exit code, such as an unknown service, returns null without
                    // logging.
                    var output = outputTask.Result;
                    if (proc.ExitCode != 0) return null;

                    // Multiline mode lets "^" and "$" match the BINARY_PATH_NAME line anywhere in
                    // sc's output.
                    var m = Regex.Match(output, @"^\s*BINARY_PATH_NAME\s*:?\s*(.+)$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                    if (m.Success)
                    {
                        var rawPath = m.Groups[1].Value.Trim();
                        var normalized = NormalizeBinaryPath(rawPath);
                        if (!string.IsNullOrEmpty(normalized)) return normalized;
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log.IsWarnEnabled) Log.Warn("Erro ao consultar via SC command para serviço " + serviceName, ex);
            }

            return null;
        }

        // Extrai o caminho do executável (remove argumentos e aspas)
        private static string NormalizeBinaryPath(string raw)
        {
            if (string.IsNullOrWhiteSpace(raw)) return null;

            raw = raw.Trim();

            // Se começa com aspas, pegar tudo até a próxima aspas
            if (raw.StartsWith("\"") && raw.IndexOf('"', 1) > 1)
            {
                var endQuote = raw.IndexOf('"', 1);
                var quotedPath = raw.Substring(1, endQuote - 1);
                return ExpandAndClean(quotedPath);
            }

            // caso contrário, até o primeiro espaço (pode ser argumento)
            var spaceIndex = raw.IndexOf(' ');
            // An unquoted path is cut at the first space. For example, C:\Program Files\x.exe
            // becomes C:\Program, so quoted paths are the ones that come through whole.
            var candidate = spaceIndex > 0 ? raw.Substring(0, spaceIndex) : raw;
            return ExpandAndClean(candidate);
        }

        private static string ExpandAndClean(string path)
        {
            var expanded = Environment.ExpandEnvironmentVariables(path.Trim().Trim('"'));
            // Retorna o caminho completo sem remover arquivos/pastas
            return string.IsNullOrWhiteSpace(expanded) ? path : expanded;
        }
    }
}
