namespace LicenseControlLib.Models
{
    /// <summary>
    /// One ERP user as read from OUSR; SuperUsuario holds the ERP's flag ("Y" for a superuser).
    /// </summary>
    public class UsuarioDoSap
    {
        public string CodigoDoUsuario { get; set; }
        public string NomeDoUsuario { get; set; }
        public string SuperUsuario { get; set; }
        public string Departamento { get; set; }

        public bool EhSuperUsuario() => "Y".Equals(SuperUsuario?.Trim(), System.StringComparison.OrdinalIgnoreCase);
    }
}
