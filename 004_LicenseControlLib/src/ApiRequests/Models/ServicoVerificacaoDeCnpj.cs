/*
 * Keeps a cache of CNPJ verification results stored as one encrypted string. The string is read
 * into a list with ObterListaParaString, queried with CNPJValidoLocalmente and updated in place
 * with AtualizarListaComCNPJ. ObterStringParaLista then turns the list back into the encrypted
 * string. The list arguments must not be null, because the LINQ calls throw on null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LicenseControlLib.ApiRequests.Models
{
    public static class ServicoVerificacaoDeCnpj
    {
        /// <summary>
        /// The same key is used in Encrypt and Decrypt, so a string saved under one key can be read
        /// only with that key.
        /// </summary>
        private const string KeyHash = "YOUR_ENCRYPTION_KEY";

        public static string ObterStringParaLista(List<CNPJVerificado> lista)
        {
            // Each item is written with its ToString and the items are joined with '|', so a round
            // trip depends on the CNPJVerificado string constructor reading that output back.
            var valores = lista.Select(x => x.ToString());
            var valoresConcatenado = string.Join("|", valores);
            var valoresCriptografados = LicenseServiceEncryptAndDecrypt.Encrypt(valoresConcatenado, KeyHash);
            return valoresCriptografados;
        }

        public static List<CNPJVerificado> ObterListaParaString(string valores)
        {
            if (valores == null)
                return new List<CNPJVerificado>();
            var valoresDecriptografados = LicenseServiceEncryptAndDecrypt.Decrypt(valores, KeyHash);
            // Every '|'-separated piece becomes one CNPJVerificado, so a value containing '|'
            // would split into extra items.
            var valoresConvertidos = valoresDecriptografados.Split('|').Select(x => new CNPJVerificado(x)).ToList();
            return valoresConvertidos;
        }

        public static void AtualizarListaComCNPJ(List<CNPJVerificado> lista, string cnpj, bool valido)
        {
            // Formatting is removed so that formatted and plain input match the same entry, e.g.
            // "11.222.333/0001-44" becomes "11222333000144"; null becomes an empty string. Only
            // the first matching entry is updated, and an unmatched CNPJ is appended.
            var cnpjSemFormatacao = (cnpj ?? string.Empty).Replace(".", string.Empty).Replace("/", string.Empty).Replace("-", string.Empty);
            var cnpjEncontrado = lista.FirstOrDefault(x => x.CNPJ == cnpjSemFormatacao);
            if (cnpjEncontrado != null)
            {
                cnpjEncontrado.Valido = valido;
                cnpjEncontrado.UltimaVerificacao = DateTime.Now;
                return;
            }
            lista.Add(new CNPJVerificado
            {
                CNPJ = cnpjSemFormatacao,
                UltimaVerificacao = DateTime.Now,
                Valido = valido
            });
        }

        public static bool? CNPJValidoLocalmente(List<CNPJVerificado> lista, string cnpj)
        {
            // Uses the same normalization as AtualizarListaComCNPJ, so lookups match the stored
            // keys.
            var cnpjSemFormatacao = (cnpj ?? string.Empty).Replace(".", string.Empty).Replace("/", string.Empty).Replace("-", string.Empty);
            var cnpjEncontrado = lista.FirstOrDefault(x => x.CNPJ == cnpjSemFormatacao);
            // A null result means there is no usable cached answer: either the CNPJ is absent or
            // its entry fails the EhMesmoDia check.
            if (cnpjEncontrado == null || !cnpjEncontrado.EhMesmoDia())
                return null;

            return cnpjEncontrado.Valido;
        }
    }
}
