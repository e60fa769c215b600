/*
 * Extends RetornoDaLicenca with a unit name and a quantity; the quantity is stored as text and
 * converted on each property access.
 */
using System;

namespace LicenseControlLib.ApiRequests.Models
{
    public class RetornoDoControleDadosDaUnidade : RetornoDaLicenca
    {
        public string unidade;
        public string Unidade { get => unidade; set => unidade = value; }
        public string quantidade_da_unidade { get; set; }
        public int QuantidadeDaUnidade
        {
            // Convert.ToInt32 gives 0 for null and throws FormatException for non-numeric text,
            // e.g. "12" gives 12.
            get => Convert.ToInt32(quantidade_da_unidade);
            set => quantidade_da_unidade = Convert.ToString(value);
        }
    }
}
