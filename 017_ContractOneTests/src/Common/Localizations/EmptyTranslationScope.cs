/*
 * Temporarily swaps LanguageService's private static instanceMessages field, by reflection, for a
 * ResourceManager that returns empty strings, and puts the saved value back on Dispose, so it
 * wraps a test in a using block.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using ContractOne.Common.Localizations;

namespace ContractOne.Tests.Common.Localizations;

internal sealed class EmptyTranslationScope : IDisposable
{
    private readonly object previous;
    /// <summary>
    /// If the field is not found, this is null and the constructor throws NullReferenceException.
    /// </summary>
    private readonly FieldInfo field = typeof(LanguageService).GetField("instanceMessages", BindingFlags.Static | BindingFlags.NonPublic)!;

    internal EmptyTranslationScope()
    {
        previous = field.GetValue(null);
        field.SetValue(null, new EmptyResourceManager());
    }

    public void Dispose() => field.SetValue(null, previous);

    private sealed class EmptyResourceManager : ResourceManager
    {
        public override string GetString(string name, CultureInfo culture) => string.Empty;
    }
}
