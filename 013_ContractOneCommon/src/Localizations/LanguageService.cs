/*
 * Looks up message strings by key in the message resources embedded in this assembly, through one
 * shared ResourceManager that is created on first use under a lock. Lookups ignore key case and
 * use the culture passed in. A missing key, or any failure during the lookup, is rethrown as a
 * plain Exception. Its text is Portuguese when the current thread culture is pt-BR and English
 * otherwise.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;

// The tests read and swap the message resources (GenerateAssemblyInfo is off, so the project's InternalsVisibleTo item makes no attribute).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ContractOne.Tests")]

namespace ContractOne.Common.Localizations
{
    internal class LanguageService
    {
        private static readonly object syncRootMessages = new object();
        private static ResourceManager instanceMessages;

        private static Assembly _assembly { get; set; }

        public static Assembly AssemblyMessage
        {
            get
            {
                // Defaults to the assembly that holds this class when nothing has been set.
                if (_assembly == null)
                    _assembly = typeof(LanguageService).Assembly;

                return _assembly;
            }
            private set => _assembly = value;
        }

        private static ResourceManager Message
        {
            get
            {
                // Checked again inside the lock so that two threads racing here build only one
                // ResourceManager.
                if (instanceMessages == null)
                {
                    lock (syncRootMessages)
                    {
                        if (instanceMessages == null)
                        {
                            instanceMessages = new ResourceManager("ContractOne.Common.Localizations.message", AssemblyMessage);
                        }
                    }
                }

                return instanceMessages;
            }
        }

        public static string i18n(string text, CultureInfo culture)
        {
            if (string.IsNullOrWhiteSpace(text)) return string.Empty;

            try
            {
                // Set on the shared instance on every call, before the lookup.
                Message.IgnoreCase = true;
                // ResourceManager falls back to parent and neutral cultures, and a null culture
                // means the current UI culture.
                var result = Message.GetString(text, culture);

                // Thrown inside the try, so the catch below wraps it: the final message repeats
                // the path text, once in its prefix and once after Erro/Error, and keeps this
                // exception as InnerException.
                if (result == null)
                {
                    string mes = Thread.CurrentThread.CurrentCulture.Name;
                    string errorMessage = mes.Equals("pt-BR", StringComparison.OrdinalIgnoreCase) ? @"Não foi definida mensagem no arquivo de recurso para o caminho [" + text + @"]" :
                                                                               @"Message text is not set for resource file language for path [" + text + @"]";
                    throw new Exception(errorMessage);
                }

                return result;
            }
            catch (Exception ex)
            {
                string mes = Thread.CurrentThread.CurrentCulture.Name;
                if (mes.Equals("pt-BR", StringComparison.OrdinalIgnoreCase))
                    throw new Exception(@"Não foi definida mensagem no arquivo de recurso para o caminho [" + text + @"] " +
                               "\nErro: " + ex.Message, ex);
                throw new Exception(@"Message text is not set for resource file language for path [" + text + @"] " +
                               "\nError: " + ex.Message, ex);
            }
        }
    }

}
