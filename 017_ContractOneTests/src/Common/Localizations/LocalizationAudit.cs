/*
 * Audits one directory of .resx translation files, one per culture in Cultures, with "neutro" read
 * from message.resx. Read loads a file from disk on every call, so each check sees the files as
 * they currently are. Find maps a rule name to a check for missing, empty, case-insensitively
 * duplicated or placeholder-mismatched entries. Placeholders are compared against pt-BR through
 * index signatures, and MergeMissing and FormatMissing combine and render missing-key pairs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ContractOne.Tests.Common.Localizations;

internal static class LocalizationAudit
{
    internal static readonly string[] Cultures = ["pt-BR", "en-US", "es-ES", "es-419", "fr-FR", "neutro"];
    /// <summary>
    /// Find also accepts "Ausentes", but it is not listed here.
    /// </summary>
    internal static readonly string[] Rules = ["Vazios", "Duplicados", "Placeholders"];

    /// <summary>
    /// Produces one line per key, grouping keys ignoring case under the first spelling seen; e.g.
    /// ("fr-FR","Chave") and ("en-US","CHAVE") give one line for Chave listing en-US, fr-FR.
    /// </summary>
    internal static string FormatMissing(IEnumerable<(string Culture, string Key)> missing) =>
        string.Join(Environment.NewLine,
            missing.GroupBy(item => item.Key, StringComparer.OrdinalIgnoreCase)
                .OrderBy(group => group.Key, StringComparer.Ordinal)
                .Select(group =>
                {
                    var key = group.Key.Replace("\r", "\\r", StringComparison.Ordinal)
                        .Replace("\n", "\\n", StringComparison.Ordinal)
                        .Replace("\"", "\\\"");
                    // Cultures are listed in Cultures order, and a name not found there gets index
                    // -1 and sorts first.
                    var cultures = group.Select(item => item.Culture).Distinct(StringComparer.OrdinalIgnoreCase)
                        .OrderBy(culture => Array.IndexOf(Cultures, culture))
                        .Select(culture => culture == "neutro" ? "recurso neutro (message.resx)" : culture);
                    return $"A string \"{key}\" não possui tradução em: {string.Join(", ", cultures)}.";
                }));

    /// <summary>
    /// Pairs equal ignoring case collapse to the first one seen, so resource entries win over code
    /// entries; the NUL separator keeps ("a","bc") apart from ("ab","c").
    /// </summary>
    internal static (string Culture, string Key)[] MergeMissing(
        IEnumerable<(string Culture, string Key)> resourceMissing,
        IEnumerable<(string Culture, string Key)> codeMissing) =>
        resourceMissing.Concat(codeMissing)
            .GroupBy(item => item.Culture + "\0" + item.Key, StringComparer.OrdinalIgnoreCase)
            .Select(group => group.First())
            .OrderBy(item => item.Culture, StringComparer.Ordinal)
            .ThenBy(item => item.Key, StringComparer.Ordinal)
            .ToArray();
    internal static XElement[] Read(string directory, string culture) =>
        XDocument.Load(Path.Combine(directory,
                culture == "neutro" ? "message.resx" : "message." + culture + ".resx")).Root!
            .Elements("data").ToArray();
    internal static string Key(XElement entry) => (string?)entry.Attribute("name")!;
    internal static string Value(XElement entry) => (string?)entry.Element("value") ?? string.Empty;

    /// <summary>
    /// Keys compare case-sensitively here, unlike the duplicate and merge checks, so "Chave" and
    /// "CHAVE" count as separate keys.
    /// </summary>
    internal static (string Culture, string Key)[] FindAllMissing(string directory)
    {
        var keysByCulture = Cultures.ToDictionary(culture => culture,
            culture => Read(directory, culture).Select(Key).ToHashSet(StringComparer.Ordinal));
        var allKeys = keysByCulture.Values.SelectMany(keys => keys).Distinct(StringComparer.Ordinal)
            .OrderBy(key => key, StringComparer.Ordinal).ToArray();
        return Cultures.SelectMany(culture => allKeys.Where(key => !keysByCulture[culture].Contains(key))
            .Select(key => (culture, key))).ToArray();
    }

    internal static string[] Find(string directory, string culture, string rule)
    {
        if (rule == "Ausentes") return FindAllMissing(directory).Where(item => item.Culture == culture)
            .Select(item => item.Key).ToArray();
        var entries = Read(directory, culture);
        IEnumerable<string> issues;
        switch (rule)
        {
            case "Vazios":
                issues = entries.Where(e => string.IsNullOrWhiteSpace(Value(e))).Select(Key);
                break;
            case "Duplicados":
                // Each case-insensitive group becomes one line of its spellings in ordinal order,
                // e.g. "CHAVE | Chave".
                issues = entries.GroupBy(Key, StringComparer.OrdinalIgnoreCase).Where(g => g.Count() > 1)
                    .Select(g => string.Join(" | ", g.Select(Key).OrderBy(k => k, StringComparer.Ordinal)));
                break;
            case "Placeholders":
                var reference = Read(directory, "pt-BR")
                    .GroupBy(Key, StringComparer.Ordinal)
                    .ToDictionary(g => g.Key, g => Value(g.First()), StringComparer.Ordinal);
                // A key absent from pt-BR is measured against its own value, so only malformed
                // text is reported for it. For example, pt-BR "Texto {0}" has signature "0", and
                // en-US "Texto {0} {1}" gives "Chave | pt-BR: 0 | en-US: 0,1".
                issues = entries.Where(e => !string.IsNullOrWhiteSpace(Value(e)))
                    .Select(e => new
                    {
                        Key = Key(e),
                        Actual = TranslationSignature(Value(e), reference.GetValueOrDefault(Key(e), Value(e)))
                    })
                    .Where(e => e.Actual.StartsWith("INVÁLIDO:", StringComparison.Ordinal)
                        || reference.TryGetValue(e.Key, out var text) && e.Actual != TranslationSignature(text, text))
                    .Select(e => $"{e.Key} | pt-BR: {(reference.TryGetValue(e.Key, out var text) ? TranslationSignature(text, text) : "ausente")} | {culture}: {e.Actual}");
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(rule));
        }
        return issues.Distinct(StringComparer.Ordinal).OrderBy(k => k, StringComparer.Ordinal).ToArray();
    }

    /// <summary>
    /// If the reference has no numeric item, named tokens are doubled into literal braces and carry
    /// no index, so "Use {Field Name}" gives "". Otherwise "Text {nome}" is left as it is and is
    /// reported invalid.
    /// </summary>
    internal static string TranslationSignature(string value, string reference)
    {
        if (!Regex.IsMatch(reference, @"\{[0-9]"))
        {
            value = Regex.Replace(value, @"(?<!\{)\{[\p{L}_][\p{L}\p{N}_ ]*\}(?!\})",
                match => "{" + match.Value + "}");
        }
        return Signature(value);
    }

    /// <summary>
    /// Gives the distinct indices in ascending order, e.g. "{1} {0} {1}" gives "0,1". When parsing
    /// fails, it gives INVÁLIDO: plus the text.
    /// </summary>
    internal static string Signature(string value)
    {
        try { _ = CompositeFormat.Parse(value); }
        catch (FormatException) { return "INVÁLIDO: " + value; }
        var indices = new SortedSet<int>();
        for (var index = 0; index < value.Length; index++)
        {
            if (value[index] != '{') continue;
            // Doubled braces are escaped literals, so "{{0}}" yields nothing while "{{{0}}}" still
            // yields 0.
            if (index + 1 < value.Length && value[index + 1] == '{') { index++; continue; }
            // Only the leading digits form the index; alignment and format parts such as ",10:N2"
            // are skipped up to the closing brace.
            var start = ++index;
            while (index < value.Length && char.IsAsciiDigit(value[index])) index++;
            indices.Add(int.Parse(value[start..index], CultureInfo.InvariantCulture));
            while (index < value.Length && value[index] != '}') index++;
        }
        return string.Join(",", indices);
    }
}
