/*
 * Error body read from failed replies and inherited by every reply type. Mensagem and Codigo are
 * aliases of the JSON-named message and error_code.
 */
namespace LicenseControlLib.ApiRequests.Models
{
    public class RetornoDeErroDoServidor
    {
        public string message { get; set; }
        public string Mensagem { get { return this.message;} set { this.message = value; } }

        public string error_code { get; set; }
        public string Codigo { get { return this.error_code; } set { this.error_code = value; } }
    }
}
