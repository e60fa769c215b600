/*
 * Reads a parameter file back and lines it up against the current settings. Read picks the JSON or
 * XML reader by extension. Each reader checks the header and builds a tab-to-field map of
 * JsonElement values through AddTab and AddField. Compare turns that map, the current values, the
 * captions and the declared types into ParameterComparison rows, and GetChanges collects the
 * values to apply from those rows by field name. Every refusal surfaces as an InvalidDataException
 * with a localized message, including parse errors, which Read wraps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Xml;
using System.Xml.Linq;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.Domain.Settings;

namespace ContractOne.DI.Settings
{
    /// <summary>
    /// Reads a parameter file written by ParameterExportService, compares it with the current
    /// settings and gives the values to apply. Nothing is saved here: the settings screen applies the
    /// changes to its controls.
    /// </summary>
    public static class ParameterImportService
    {
        private static readonly string[] Extensions = { ".json", ".xml" };

        /// <summary>
        /// The one dropped file the import can read (an existing .json or .xml file); null otherwise.
        /// </summary>
        public static string GetDropFilePath(string[] files)
        {
            // Null, empty or several files give null; a directory fails File.Exists and also gives
            // null.
            if (files == null || files.Length != 1)
                return null;

            var file = files[0];
            return File.Exists(file) && Extensions.Contains(Path.GetExtension(file), StringComparer.OrdinalIgnoreCase) ? file : null;
        }

        /// <summary>
        /// The values of the file per tab. A file of another type or version, without tabs, with a
        /// tab or field twice or with a value that does not match its kind is refused.
        /// </summary>
        public static Dictionary<string, Dictionary<string, JsonElement>> Read(string filePath)
        {
            var extension = Path.GetExtension(filePath);
            if (!Extensions.Contains(extension, StringComparer.OrdinalIgnoreCase))
                throw new InvalidDataException("Formato do arquivo de parâmetros não suportado.".i18n());

            // The file is read only after the extension passes. I/O errors from ReadAllText occur
            // outside the try and are not wrapped.
            var content = File.ReadAllText(filePath);
            try
            {
                var tabs = string.Equals(extension, ".xml", StringComparison.OrdinalIgnoreCase) ? ReadXml(content) : ReadJson(content);
                if (tabs.Count == 0)
                    throw Invalid();
                return tabs;
            }
            catch (JsonException exception)
            {
                // Invalid() exceptions thrown by the readers are not JsonException or
                // XmlException, so they pass these handlers unchanged.
                throw new InvalidDataException("Arquivo de parâmetros inválido.".i18n(), exception);
            }
            catch (XmlException exception)
            {
                throw new InvalidDataException("Arquivo de parâmetros inválido.".i18n(), exception);
            }
        }

        private static InvalidDataException Invalid() => new InvalidDataException("Arquivo de parâmetros inválido.".i18n());

        private static Dictionary<string, Dictionary<string, JsonElement>> ReadJson(string content)
        {
            using (var document = JsonDocument.Parse(content))
            {
                var root = document.RootElement;
                // Header rules: tipo must be exactly FileType, and versaoArquivo must be a number
                // that fits an Int32 and equals FileVersion, so "1" written as a string is
                // refused. abas must be an object.
                if (root.ValueKind != JsonValueKind.Object
                    || !root.TryGetProperty("tipo", out var type) || type.ValueKind != JsonValueKind.String || type.GetString() != ParameterExportService.FileType
                    || !root.TryGetProperty("versaoArquivo", out var version) || version.ValueKind != JsonValueKind.Number
                    || !version.TryGetInt32(out var number) || number != ParameterExportService.FileVersion
                    || !root.TryGetProperty("abas", out var abas) || abas.ValueKind != JsonValueKind.Object)
                    throw Invalid();

                // Tab names are matched case-insensitively, while each tab's field dictionary uses
                // the default case-sensitive comparer.
                var tabs = new Dictionary<string, Dictionary<string, JsonElement>>(StringComparer.OrdinalIgnoreCase);
                // JsonDocument keeps repeated property names, so a tab or field written twice
                // reaches AddTab or AddField and is refused there.
                foreach (var tab in abas.EnumerateObject())
                {
                    if (tab.Value.ValueKind != JsonValueKind.Object)
                        throw Invalid();

                    var fields = AddTab(tabs, tab.Name);
                    // Clone detaches each value from the document, which is disposed when this
                    // method returns; without it the stored elements could not be read later.
                    foreach (var field in tab.Value.EnumerateObject())
                        AddField(fields, field.Name, field.Value.Clone());
                }

                return tabs;
            }
        }

        private static Dictionary<string, Dictionary<string, JsonElement>> ReadXml(string content)
        {
            // With DTDs prohibited and no resolver, a DOCTYPE fails with an XmlException, which
            // Read reports as an invalid file.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            XDocument document;
            // Whitespace is preserved so the text inside each parametro element is read exactly as
            // written.
            using (var reader = XmlReader.Create(new StringReader(content), settings))
                document = XDocument.Load(reader, LoadOptions.PreserveWhitespace);

            var root = document.Root;
            var abas = root?.Element("abas");
            // Attributes are compared as strings, so versaoArquivo="01" is refused even though it
            // names the same number.
            if (root == null || root.Name.LocalName != "ParametrosGerais" || abas == null
                || (string)root.Attribute("tipo") != ParameterExportService.FileType
                || (string)root.Attribute("versaoArquivo") != ParameterExportService.FileVersion.ToString())
                throw Invalid();

            var tabs = new Dictionary<string, Dictionary<string, JsonElement>>(StringComparer.OrdinalIgnoreCase);
            // Only aba children of abas and parametro children of each aba are read; other
            // elements are ignored. A missing nome attribute arrives as null and is refused by
            // AddTab.
            foreach (var tab in abas.Elements("aba"))
            {
                var fields = AddTab(tabs, (string)tab.Attribute("nome"));
                foreach (var parameter in tab.Elements("parametro"))
                {
                    var kind = (string)parameter.Attribute("tipo");
                    // The kind must match a JsonValueKind name exactly, case included: "Number" is
                    // accepted, "number" is not.
                    if (kind == null || !Enum.TryParse(kind, false, out JsonValueKind valueKind))
                        throw Invalid();

                    AddField(fields, (string)parameter.Attribute("campo"), ReadXmlValue(valueKind, parameter.Value));
                }
            }

            return tabs;
        }

        /// <summary>
        /// The value of a parametro element as the JSON value of its kind; the text has to be a value
        /// of that kind.
        /// </summary>
        private static JsonElement ReadXmlValue(JsonValueKind kind, string text)
        {
            // Each case accepts one shape of text: any text for String, only empty text for Null,
            // exactly "true" or "false" for the boolean kinds, and a JSON number for Number.
            // Object, Array and Undefined reach the default case and are refused.
            switch (kind)
            {
                case JsonValueKind.String:
                    return JsonSerializer.SerializeToElement(text);
                case JsonValueKind.Null when text.Length == 0:
                    return JsonSerializer.SerializeToElement<object>(null);
                case JsonValueKind.True when text == "true":
                case JsonValueKind.False when text == "false":
                // True, False and Number share this parse, and the parsed kind must equal the
                // declared one. So tipo="Number" with the text 5 in quotes fails, while text that
                // is not JSON at all raises a JsonException that Read wraps.
                case JsonValueKind.Number:
                    using (var document = JsonDocument.Parse(text))
                    {
                        if (document.RootElement.ValueKind != kind)
                            throw Invalid();
                        return document.RootElement.Clone();
                    }
                default:
                    throw Invalid();
            }
        }

        private static Dictionary<string, JsonElement> AddTab(Dictionary<string, Dictionary<string, JsonElement>> tabs, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw Invalid();

            // The name is normalized by GetTabKey before the duplicate check, so two names that
            // map to the same key count as the same tab.
            var key = ParameterTransferScope.GetTabKey(name);
            if (tabs.ContainsKey(key))
                throw Invalid();

            return tabs[key] = new Dictionary<string, JsonElement>();
        }

        private static void AddField(Dictionary<string, JsonElement> fields, string name, JsonElement value)
        {
            // A blank name, or one already present with the same case, makes the whole file
            // invalid.
            if (string.IsNullOrWhiteSpace(name) || fields.ContainsKey(name))
                throw Invalid();

            fields[name] = value;
        }

        /// <summary>
        /// One row per field of the file's transferable tabs, plus one per current field the file
        /// leaves out. A field the current settings do not have, a value that does not fit the
        /// field's declared type, or a field missing from the file gives a warning and no change;
        /// the current values are not touched.
        /// </summary>
        public static List<ParameterComparison> Compare(Dictionary<string, Dictionary<string, JsonElement>> imported,
            Dictionary<string, Dictionary<string, object>> current, IReadOnlyDictionary<string, string> descriptions,
            IReadOnlyDictionary<string, Type> types)
        {
            var comparisons = new List<ParameterComparison>();

            foreach (var tab in imported.Where(tab => ParameterTransferScope.SupportsTab(tab.Key)))
            {
                // currentFields stays null when the current settings have no such tab. Then every
                // field of that tab is reported as unknown and no missing rows are added.
                current.TryGetValue(tab.Key, out var currentFields);

                foreach (var field in tab.Value.Where(field => ParameterTransferScope.SupportsField(field.Key)))
                {
                    var comparison = NewComparison(tab.Key, field.Key, descriptions);
                    comparisons.Add(comparison);

                    if (currentFields == null || !currentFields.TryGetValue(field.Key, out var currentValue))
                    {
                        comparison.IncomingValue = GetText(field.Value);
                        comparison.HasWarning = true;
                        comparison.Status = "Parâmetro desconhecido".i18n();
                        continue;
                    }

                    comparison.CurrentValue = FormatValue(currentValue);

                    // Declared types are looked up by field name alone, not by tab. A field with
                    // no type or a null type is treated like a value that fails conversion.
                    if (!types.TryGetValue(field.Key, out var type) || type == null || !TryConvert(field.Value, type, out var value))
                    {
                        comparison.IncomingValue = GetText(field.Value);
                        comparison.HasWarning = true;
                        comparison.Status = "Valor incompatível".i18n();
                        continue;
                    }

                    comparison.IncomingValue = FormatValue(value);
                    comparison.ValueToApply = value;
                    comparison.IsDifferent = !AreEqual(currentValue, value);
                    comparison.Status = comparison.IsDifferent ? "Diferente".i18n() : "Igual".i18n();
                }

                if (currentFields == null)
                    continue;

                // The check uses the imported tab's case-sensitive field keys, so a current field
                // written with different case in the file is counted as missing here.
                foreach (var missing in currentFields.Where(field => ParameterTransferScope.SupportsField(field.Key) && !tab.Value.ContainsKey(field.Key)))
                {
                    var comparison = NewComparison(tab.Key, missing.Key, descriptions);
                    comparison.CurrentValue = FormatValue(missing.Value);
                    comparison.IncomingValue = string.Empty;
                    comparison.HasWarning = true;
                    comparison.Status = "Parâmetro ausente no arquivo".i18n();
                    comparisons.Add(comparison);
                }
            }

            return comparisons;
        }

        /// <summary>
        /// The values to apply, by field: the rows that differ and carry no warning.
        /// </summary>
        public static Dictionary<string, object> GetChanges(IEnumerable<ParameterComparison> comparisons)
        {
            var changes = new Dictionary<string, object>();
            // Keyed by field name only: if the same field can be applied in two tabs, the later
            // row's value overwrites the earlier one.
            foreach (var comparison in comparisons.Where(comparison => comparison.CanApply))
                changes[comparison.FieldName] = comparison.ValueToApply;
            return changes;
        }

        private static ParameterComparison NewComparison(string tab, string field, IReadOnlyDictionary<string, string> descriptions)
        {
            // The caption falls back to the field name when descriptions is null or holds no
            // non-empty text for it.
            return new ParameterComparison
            {
                Tab = tab,
                FieldName = field,
                Parameter = descriptions != null && descriptions.TryGetValue(field, out var description) && !string.IsNullOrEmpty(description)
                    ? description
                    : field,
                CurrentValue = string.Empty
            };
        }

        /// <summary>
        /// The incoming value as the declared type (a nullable type also takes null); false when the
        /// JSON value is of another kind or out of the type's range.
        /// </summary>
        private static bool TryConvert(JsonElement element, Type type, out object value)
        {
            value = null;
            var target = Nullable.GetUnderlyingType(type) ?? type;

            // Null fits a reference type or a Nullable<T>, never a plain value type. For int it
            // fails; for int? and string it succeeds with value null.
            if (element.ValueKind == JsonValueKind.Null)
                return !type.IsValueType || target != type;

            if (target == typeof(string))
            {
                value = element.ValueKind == JsonValueKind.String ? element.GetString() : null;
                return element.ValueKind == JsonValueKind.String;
            }

            if (target == typeof(bool))
            {
                // Only the True and False kinds convert, so a number such as 1 is not taken as
                // true.
                value = element.ValueKind == JsonValueKind.True;
                return element.ValueKind == JsonValueKind.True || element.ValueKind == JsonValueKind.False;
            }

            if (target == typeof(DateTime))
            {
                // TryGetDateTime accepts ISO 8601 text, the form the export produces for DateTime
                // values.
                if (element.ValueKind != JsonValueKind.String || !element.TryGetDateTime(out var date))
                    return false;
                value = date;
                return true;
            }

            // From here on only JSON numbers convert, so a number written as a string, such as
            // "5", fails for every numeric type and enum.
            if (element.ValueKind != JsonValueKind.Number)
                return false;

            if (target.IsEnum)
            {
                // Enums take any integral number that fits an Int64; 2.5 fails.
                if (!element.TryGetInt64(out var enumValue))
                    return false;
                value = Enum.ToObject(target, enumValue);
                return true;
            }

            // Each Try method refuses numbers that are out of range, or that have a fraction when
            // the type is an integer: 300 fails for Byte and 1.5 fails for Int32. Type codes not
            // listed, such as UInt32 or Char, always fail.
            switch (Type.GetTypeCode(target))
            {
                case TypeCode.Int16 when element.TryGetInt16(out var int16): value = int16; return true;
                case TypeCode.Int32 when element.TryGetInt32(out var int32): value = int32; return true;
                case TypeCode.Int64 when element.TryGetInt64(out var int64): value = int64; return true;
                case TypeCode.Byte when element.TryGetByte(out var byteValue): value = byteValue; return true;
                case TypeCode.Decimal when element.TryGetDecimal(out var decimalValue): value = decimalValue; return true;
                case TypeCode.Double when element.TryGetDouble(out var doubleValue): value = doubleValue; return true;
                case TypeCode.Single when element.TryGetSingle(out var singleValue): value = singleValue; return true;
                default: return false;
            }
        }

        private static bool AreEqual(object currentValue, object value)
        {
            // Both null counts as equal; exactly one null counts as different.
            if (currentValue == null || value == null)
                return currentValue == null && value == null;

            // When the types differ and the current value is convertible, it is converted to the
            // incoming type with the invariant culture. For example, a current Int64 5 against an
            // incoming Int32 5 compares equal. A conversion that throws, such as an overflow,
            // counts as different.
            if (currentValue.GetType() != value.GetType() && currentValue is IConvertible)
            {
                try
                {
                    currentValue = Convert.ChangeType(currentValue, value.GetType(), CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return Equals(currentValue, value);
        }

        /// <summary>
        /// A value as the screen shows it: yes/no for booleans, nothing for null.
        /// </summary>
        private static string FormatValue(object value)
        {
            switch (value)
            {
                case null:
                    return string.Empty;
                case bool flag:
                    return flag ? "Sim".i18n() : "Não".i18n();
                case IFormattable formattable:
                    // Numbers and dates use their default format with the culture from
                    // Verify.CultureInfo, or the current culture when that is null.
                    return formattable.ToString(null, Verify.CultureInfo ?? CultureInfo.CurrentCulture);
                default:
                    return value.ToString();
            }
        }

        /// <summary>
        /// The file's value as written, for a row whose value could not be taken.
        /// </summary>
        private static string GetText(JsonElement element)
        {
            // A number is shown as its raw JSON text, such as 1.5, not formatted by culture.
            // Booleans use the same yes/no text as FormatValue.
            switch (element.ValueKind)
            {
                case JsonValueKind.Null:
                    return string.Empty;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return FormatValue(element.GetBoolean());
                default:
                    return element.GetRawText();
            }
        }
    }
}
