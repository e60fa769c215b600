/*
 * Status reply whose dias_para_expirar stays null when the JSON has no value for that key.
 */
namespace LicenseControlLib.ApiRequests.Models
{
    public class RetornoDaLicencaOk : RetornoDaLicenca
    {
        public int? dias_para_expirar;

        #region Propriedades para facilitar C#
        public int? DiasParaExpirar { get { return this.dias_para_expirar; } set { this.dias_para_expirar = value; } }
        #endregion
    }
}
