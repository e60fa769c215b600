/*
 * Looks up localized message texts in the assembly's Message resources, keyed by the MessageSystem
 * enum member name, and optionally formats them with parameters. The ResourceManager and the
 * assembly are created on first use and cached in static fields. A failed lookup becomes an
 * exception whose text is in Portuguese under pt-BR and in English otherwise.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace ContractOne.Domain;

public class MessageService
{
    public static ResourceManager _resourceManager;
    private static Assembly _assembly;

    public static string Message(MessageSystem msg)
    {
        var culture = CultureInfo.CurrentCulture;
        return Message(msg, culture);
    }

    /// <summary>
    /// With parameters the text is a composite format: "Field {0} required" with "Name" gives
    /// "Field Name required".
    /// </summary>
    public static string Message(MessageSystem msg, params string[] parameters)
    {
        var culture = CultureInfo.CurrentCulture;
        var message = Message(msg, culture);
        // a caller that passes no parameters (Validation.AssertNotNull without any) gets the text as it is
        return parameters.Length == 0 ? message : string.Format(message, parameters);
    }
                

    /// <summary>
    /// GetString returns null for a key missing from an existing resource set, so only failures
    /// such as a missing resource file reach the catch.
    /// </summary>
    public static string Message(MessageSystem message, CultureInfo culture)
    {
        try
        {
            return ResourceMgr.GetString(message.ToString(), culture);
        }
        catch
        {
            if (Thread.CurrentThread.CurrentCulture.Name.Equals("pt-BR"))
                throw new Exception($"Não foi definida mensagem no arquivo de recurso para o enum [{ message }] ");
            throw new Exception($"Message text is not set for resource file language for enum [{ message }] ");
        }
    }

    /// <summary>
    /// Retorna o gerenciador de recursos das mensagens do assembly
    /// </summary>
    public static ResourceManager ResourceMgr
    {
        get
        {
            // The base name must match the embedded resource path, or lookups fail on first use.
            if (_resourceManager == null)
                _resourceManager = new ResourceManager(
                    "ContractOne.Domain.Languages.Message", AssemblyMessage);

            return _resourceManager;
        }
        private set => _resourceManager = value;
    }

    /// <summary>
    /// Assembly
    /// </summary>
    public static Assembly AssemblyMessage
    {
        get
        {
            if (_assembly == null)
                _assembly = typeof(MessageService).Assembly;

            return _assembly;
        }
        private set => _assembly = value;
    }
}
