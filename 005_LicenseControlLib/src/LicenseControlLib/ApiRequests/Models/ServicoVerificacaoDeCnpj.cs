/*
 * Caches CNPJ check results as a list of CNPJVerificado entries. The list is stored as one
 * encrypted string and restored from it. AtualizarListaComCNPJ records a check result, and
 * CNPJValidoLocalmente reads it back only while the entry's EhMesmoDia returns true. Both methods
 * strip dots, slashes and hyphens before comparing, so "11.222.333/0001-44" and "11222333000144"
 * match the same entry.
 */
using LicenseControl.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LicenseControlLib.ApiRequests.Models
{
    public static class ServicoVerificacaoDeCnpj
    {
        private const string KeyHash = "<encryption-key>";

        public static string ObterStringParaLista(List<CNPJVerificado> lista)
        {
            var string1 = lista.Select(x => x.ToString());
            // The '|' separator must stay the same as the Split in ObterListaParaString, or the
            // round trip breaks.
            string toCrypt = String.Join("|", string1);
            return LicenseServiceEncryptAndDecrypt.Encrypt(toCrypt, KeyHash);
        }

        public static List<CNPJVerificado> ObterListaParaString(string valores)
        {
            // A null input yields an empty list, so callers can start a fresh cache.
            if (valores == null)
            {
                return new List<CNPJVerificado>();
            }

            valores = LicenseServiceEncryptAndDecrypt.Decrypt(valores, KeyHash);
            return valores.Split('|').Select(x => new CNPJVerificado(x)).ToList();
        }

        public static void AtualizarListaComCNPJ(List<CNPJVerificado> lista, string cnpj, bool valido)
        {
            // A null CNPJ becomes an empty string, so no exception is thrown and the empty key is
            // stored like any other.
            cnpj = (cnpj ?? string.Empty);
            var cnpjSemFormatacao = cnpj.Replace(".", string.Empty).Replace("/", string.Empty).Replace("-", string.Empty);

            // Matching is an exact comparison of the normalized strings. An existing entry is
            // updated in place and its timestamp refreshed, so the list holds one entry per CNPJ.
            var cnpjVerificado = lista.FirstOrDefault(x => x.CNPJ == cnpjSemFormatacao);
            if (cnpjVerificado != null)
            {
                cnpjVerificado.Valido = valido;
                cnpjVerificado.UltimaVerificacao = DateTime.Now;
                return;
            }
            else
            {
                lista.Add(new CNPJVerificado()
                {
                    CNPJ = cnpjSemFormatacao,
                    UltimaVerificacao = DateTime.Now,
                    Valido = valido
                });
            }
        }

        public static bool? CNPJValidoLocalmente(List<CNPJVerificado> lista, string cnpj)
        {
            cnpj = (cnpj ?? string.Empty);
            var cnpjSemFormatacao = cnpj.Replace(".", string.Empty).Replace("/", string.Empty).Replace("-", string.Empty);
            var cnpjVerificado = lista.FirstOrDefault(x => x.CNPJ == cnpjSemFormatacao);
            if (cnpjVerificado != null && cnpjVerificado.EhMesmoDia())
            {
                return cnpjVerificado.Valido;
            }

            // Null means there is no usable cached answer: either no entry exists or its
            // EhMesmoDia check fails. This is different from false, which means the CNPJ was
            // recorded as invalid.
            return null;
        }
    }
}
