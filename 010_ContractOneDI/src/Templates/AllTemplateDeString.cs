/*
 * Replaces brace placeholders in a template with dictionary values, and lists every dictionary
 * entry as a "{key}: [value]" string. Both methods format values the same way: DateTime as
 * dd/MM/yyyy in pt-BR, double or decimal as pt-BR currency with two decimals, anything else by
 * ToString, and null as an empty string.
 */
using Obberel.Framework;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ContractOne.DI.Templates;

public class AllTemplateDeString
{
    public string GetTemplateOfString(Dictionary<string,object> fields ,string template)
    {
        // The lazy match takes the shortest text between "{" and "}", newlines included, so "{A}
        // {B}" yields two matches rather than one.
        Regex rx = new Regex(@"{(.|\n)+?}");

        foreach (var field in rx.Matches(template))
        {
            var name = field.ToString().Replace("}", string.Empty).Replace("{", string.Empty);

            // Placeholders with no matching key are left in the text unchanged.
            if (!fields.ContainsKey(name)) continue;

            // A decimal 1234.5 is converted with To<double> and rendered as R$ 1.234,50.
            var conteudo = fields[name] is DateTime ? fields[name] != null ? Convert.ToDateTime(fields[name]).ToString("dd/MM/yyyy", new CultureInfo("pt-BR")) : "" :
                               fields[name] is double || fields[name] is decimal ? fields[name] == null ? "" : fields[name].To<double>().ToString("C2", CultureInfo.CreateSpecificCulture("pt-BR")) :
                               fields[name] != null ? fields[name]?.ToString() : "";
            // string.Replace fills every copy of the placeholder at once, so "{Nome} e {Nome}"
            // with Nome = "Ana" gives "Ana e Ana".
            template = template.Replace(field.ToString(), conteudo);
        }

        return template;
    }

    public List<string> GetTemplateOfFieldsCampos(Dictionary<string, object> fields)
    {
        List<string> assunto = new List<string>();

        foreach (var f in fields)
        {
            string conteudo = f.Value is DateTime ? f.Value != null ? Convert.ToDateTime(f.Value).ToString("dd/MM/yyyy", new CultureInfo("pt-BR")) : "" :
                               f.Value is double || f.Value is decimal ? f.Value == null ? "" : f.Value.To<double>().ToString("C2", CultureInfo.CreateSpecificCulture("pt-BR")) :
                               f.Value != null ? f.Value?.ToString() : "";
            assunto.Add($"{{{f.Key}}}: [{conteudo}]");
        }
        return assunto;
    }
}
