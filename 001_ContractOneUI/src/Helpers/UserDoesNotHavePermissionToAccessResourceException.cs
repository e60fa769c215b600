using System;

namespace ContractOne.UI.Helpers
{
    /// <summary>Thrown when a screen opens for a user who may see none of its parts.</summary>
    public class UserDoesNotHavePermissionToAccessResourceException : UnauthorizedAccessException
    {
        public UserDoesNotHavePermissionToAccessResourceException()
            : base("Usuário sem permissão para acessar este recurso.")
        {
        }
    }
}
