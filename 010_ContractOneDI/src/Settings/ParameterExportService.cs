/*
 * Turns the settings of selected tabs into a file. GetTabValues reads each in-scope field from the
 * Setting through a map of reflected properties. ExportSnapshot filters that result again by
 * ParameterTransferScope, picks JSON or XML from the extension and writes through a temporary
 * file. Serialize converts every value to a JSON value before either writer runs. ValidateExport
 * is separate from Export and is not called by the other methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Xml;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Settings;

namespace ContractOne.DI.Settings
{
    /// <summary>
    /// Writes the settings of the chosen tabs to a JSON or XML file, which ParameterImportService
    /// reads back in another company database.
    /// </summary>
    public static class ParameterExportService
    {
        /// <summary>
        /// Written as the header of both formats and compared exactly on import. Changing either
        /// value makes files written with the old value unreadable by ParameterImportService.Read.
        /// </summary>
        public const string FileType = "ContractPlus.ParametrosGerais";
        public const int FileVersion = 1;

        /// <summary>
        /// Checks run in order: a blank folder, then no tab, then a folder that does not exist.
        /// Each ends in an InvalidOperationException with a localized message.
        /// </summary>
        public static void ValidateExport(IEnumerable<string> tabs, string folderPath)
        {
            if (string.IsNullOrWhiteSpace(folderPath))
                throw new InvalidOperationException("Informe a pasta de destino para exportar os parâmetros.".i18n());

            if (tabs == null || !tabs.Any())
                throw new InvalidOperationException("Selecione ao menos uma aba para exportar.".i18n());

            if (!Directory.Exists(folderPath))
                throw new InvalidOperationException("A pasta de destino [{0}] não existe.".i18n(folderPath));
        }

        /// <summary>
        /// The values of the given fields, read from the setting through the field map, per tab; tabs
        /// and fields outside the transfer scope are left out before any property is read.
        /// </summary>
        public static Dictionary<string, Dictionary<string, object>> GetTabValues(Setting setting,
            IDictionary<string, string[]> fieldsByTab, Dictionary<string, PropertyInfo> properties)
        {
            var tabs = new Dictionary<string, Dictionary<string, object>>();

            foreach (var tab in fieldsByTab.Where(tab => ParameterTransferScope.SupportsTab(tab.Key)))
            {
                var values = new Dictionary<string, object>();
                // Distinct keeps a field listed twice from being read twice. Any in-scope field
                // missing from the property map stops the whole read, so Export writes no file at
                // all.
                foreach (var field in tab.Value.Where(ParameterTransferScope.SupportsField).Distinct())
                {
                    if (!properties.TryGetValue(field, out var property) || property == null)
                        throw new InvalidOperationException("Parâmetro [{0}] não encontrado nas configurações.".i18n(field));

                    values[field] = property.GetValue(setting);
                }

                // A tab in scope is added even when none of its fields remain, giving an empty tab
                // in the file.
                tabs[tab.Key] = values;
            }

            return tabs;
        }

        public static void Export(Setting setting, IDictionary<string, string[]> fieldsByTab, string filePath,
            Dictionary<string, PropertyInfo> properties)
        {
            ExportSnapshot(GetTabValues(setting, fieldsByTab, properties), filePath);
        }

        /// <summary>
        /// Writes the values of the transferable tabs and fields in the format of the file's
        /// extension. The file is written beside the destination first and then put in its place, so
        /// an existing file is only replaced by a complete one.
        /// </summary>
        public static void ExportSnapshot(Dictionary<string, Dictionary<string, object>> tabs, string filePath)
        {
            // The extension without its dot is parsed case-insensitively as a
            // ParameterExportFormat name; for example, "params.XML" gives Xml. A path without an
            // extension gives an empty name and is refused.
            if (!Enum.TryParse(Path.GetExtension(filePath).TrimStart('.'), true, out ParameterExportFormat format))
                throw new InvalidOperationException("Formato do arquivo de parâmetros não suportado.".i18n());

            // Filtering again here keeps out-of-scope tabs and fields out of the file even when
            // the caller built the dictionary without GetTabValues.
            var snapshot = tabs
                .Where(tab => ParameterTransferScope.SupportsTab(tab.Key))
                .ToDictionary(tab => tab.Key,
                    tab => tab.Value.Where(field => ParameterTransferScope.SupportsField(field.Key))
                        .ToDictionary(field => field.Key, field => field.Value));

            var fullPath = Path.GetFullPath(filePath);
            // The temporary file sits in the destination folder, named after the target plus a
            // 32-digit hex GUID and .tmp, such as "params.json.{guid}.tmp". This keeps the final
            // Replace or Move within one folder.
            var tempPath = Path.Combine(Path.GetDirectoryName(fullPath), $"{Path.GetFileName(fullPath)}.{Guid.NewGuid():N}.tmp");
            try
            {
                // UTF8Encoding(false) writes no byte order mark. File.Replace is given no backup
                // path, so the previous content is not kept.
                File.WriteAllText(tempPath, Serialize(snapshot, format), new UTF8Encoding(false));
                if (File.Exists(fullPath))
                    File.Replace(tempPath, fullPath, null);
                else
                    File.Move(tempPath, fullPath);
            }
            finally
            {
                // After a successful Replace or Move the temporary file is gone. It is still
                // present only when writing or moving failed, and is then removed.
                if (File.Exists(tempPath))
                    File.Delete(tempPath);
            }
        }

        /// <summary>
        /// The file's text: a header with the file type and version, then each tab's fields with
        /// their values (JSON values; in XML each value carries its JSON kind).
        /// </summary>
        public static string Serialize(Dictionary<string, Dictionary<string, object>> tabs, ParameterExportFormat format)
        {
            // Converting through JsonSerializer gives both formats the same values. By default a
            // DateTime becomes an ISO 8601 string, a bool True or False, and an enum a number,
            // which is what the import's conversion expects.
            var elements = tabs.ToDictionary(tab => tab.Key,
                tab => tab.Value.ToDictionary(field => field.Key, field => JsonSerializer.SerializeToElement(field.Value)));

            return format == ParameterExportFormat.Xml ? SerializeXml(elements) : SerializeJson(elements);
        }

        private static string SerializeJson(Dictionary<string, Dictionary<string, JsonElement>> tabs)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
                {
                    // The object written is {"tipo": FileType, "versaoArquivo": 1, "abas": {tab:
                    // {field: value}}}.
                    writer.WriteStartObject();
                    writer.WriteString("tipo", FileType);
                    writer.WriteNumber("versaoArquivo", FileVersion);
                    writer.WriteStartObject("abas");
                    foreach (var tab in tabs)
                    {
                        writer.WriteStartObject(tab.Key);
                        foreach (var field in tab.Value)
                        {
                            writer.WritePropertyName(field.Key);
                            field.Value.WriteTo(writer);
                        }
                        writer.WriteEndObject();
                    }
                    writer.WriteEndObject();
                    writer.WriteEndObject();
                }

                // Runs after the writer's using block has ended, so the writer has flushed
                // everything into the stream.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static string SerializeXml(Dictionary<string, Dictionary<string, JsonElement>> tabs)
        {
            var builder = new StringBuilder();
            using (var writer = XmlWriter.Create(builder, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("ParametrosGerais");
                writer.WriteAttributeString("tipo", FileType);
                writer.WriteAttributeString("versaoArquivo", FileVersion.ToString());
                writer.WriteStartElement("abas");
                foreach (var tab in tabs)
                {
                    writer.WriteStartElement("aba");
                    writer.WriteAttributeString("nome", tab.Key);
                    foreach (var field in tab.Value)
                    {
                        writer.WriteStartElement("parametro");
                        writer.WriteAttributeString("campo", field.Key);
                        // The kind name (String, Number, True, False or Null) goes into the tipo
                        // attribute. String text is written without JSON quotes, null leaves the
                        // element empty, and any other kind writes its raw JSON text, such as 12.5
                        // or true.
                        writer.WriteAttributeString("tipo", field.Value.ValueKind.ToString());
                        if (field.Value.ValueKind == JsonValueKind.String)
                            writer.WriteString(field.Value.GetString());
                        else if (field.Value.ValueKind != JsonValueKind.Null)
                            writer.WriteString(field.Value.GetRawText());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            // The XmlWriter's using block has ended, so its output is already flushed into the
            // builder.
            return builder.ToString();
        }
    }
}
