/*
 * Fills text templates with field values. Placeholders are names in curly braces. Each one whose
 * name is a dictionary key is replaced by the value, formatted with the pt-BR culture. Dates
 * become dd/MM/yyyy and double or decimal values become currency with two decimals. Anything else
 * goes through ToString, and null becomes an empty string.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using ContractOne.Domain.Extensions;

namespace ContractOne.Business.Templates
{
    public class AllTemplateDeString
    {
        public string GetTemplateOfString(Dictionary<string, object> fields, string template)
        {
            // The lazy pattern stops at the first closing brace and also spans newlines, so both
            // {Name} and a placeholder broken over lines match. Placeholders whose names are not
            // keys stay in the text unchanged.
            Regex regexTemplate = new("{(.|\n)+?}");
            foreach (var key in regexTemplate.Matches(template))
            {
                string valueKey = key.ToString().Replace("}", string.Empty).Replace("{", string.Empty);
                if (fields.ContainsKey(valueKey))
                {
                    string value = fields[valueKey] is DateTime ? fields[valueKey] != null ? Convert.ToDateTime(fields[valueKey]).ToString("dd/MM/yyyy", new CultureInfo("pt-BR")) : "" :
                        (fields[valueKey] is double || fields[valueKey] is decimal) ? fields[valueKey] == null ? "" : fields[valueKey].To<double>().ToString("C2", CultureInfo.CreateSpecificCulture("pt-BR")) :
                        fields[valueKey] != null ? fields[valueKey].ToString() : "";

                    // String.Replace swaps every occurrence at once, so a placeholder used twice
                    // is filled on its first match.
                    template = template.Replace(key.ToString(), value);
                }
            }

            return template;
        }

        public List<string> GetTemplateOfFieldsCampos(Dictionary<string, object> fields)
        {
            List<string> ListFields = new List<string>();

            foreach (KeyValuePair<string, object> key in fields)
            {
                string value = key.Value is DateTime ? key.Value != null ? Convert.ToDateTime(key.Value).ToString("dd/MM/yyyy", new CultureInfo("pt-BR")) : "" :
                    (key.Value is double || key.Value is decimal) ? key.Value == null ? "" : key.Value.To<double>().ToString("C2", CultureInfo.CreateSpecificCulture("pt-BR")) :
                    key.Value != null ? key.Value.ToString() : "";

                // Each entry becomes a line such as {Total}: [R$ 10,00], showing the placeholder
                // and its formatted value.
                ListFields.Add($"{"{"}{key.Key}{"}"}: [{value}]");
            }

            return ListFields;
        }
    }
}
