/*
 * Holds the result of one CNPJ check and converts it to and from a semicolon-separated text:
 * validity flag, check date, then the CNPJ with its mask removed.
 */
using System;
using System.Linq;

namespace LicenseControlLib.ApiRequests.Models
{
    public class CNPJVerificado
    {
        public CNPJVerificado() { }
        /// <summary>
        /// Reads the text written by ToString, with fields in the order flag, date, CNPJ. A flag or
        /// date that fails to parse becomes false or DateTime.MinValue. A value with fewer than
        /// three fields throws IndexOutOfRangeException.
        /// </summary>
        public CNPJVerificado(string valor)
        {
            var campos = valor.Split(';');
            Boolean.TryParse(campos[0], out var valido);
            this.Valido = valido;
            DateTime.TryParse(campos[1], out var ultimaVerificacao);
            this.UltimaVerificacao = ultimaVerificacao;
            this.CNPJ = campos[2];
        }

        /// <summary>
        /// True when UltimaVerificacao falls within today's calendar day on the local clock,
        /// between 00:00:00.000 and 23:59:59.999.
        /// </summary>
        public bool EhMesmoDia()
        {
            var temp = DateTime.Now;
            var hoje0 = new DateTime(temp.Year, temp.Month, temp.Day, 0, 0, 0, 0);
            var hoje9 = new DateTime(temp.Year, temp.Month, temp.Day, 23, 59, 59, 999);
            return hoje0 <= this.UltimaVerificacao && hoje9 >= this.UltimaVerificacao;
        }

        public bool Valido { get; set; }
        public DateTime UltimaVerificacao { get; set; }

        public string CNPJ { get; set; }

        public override string ToString()
        {
            // Remove mask from CNPJ
            var cnpjFormatado = this.CNPJ = (this.CNPJ ?? String.Empty).Replace(".", String.Empty).Replace("/", String.Empty).Replace("-", String.Empty);

            // Only the date part is written, so a value read back by the constructor comes back at
            // midnight. Midnight still counts as the same day in EhMesmoDia.
            return $"{this.Valido};{this.UltimaVerificacao:yyyy-MM-dd};{cnpjFormatado}";
        }
    }
}
