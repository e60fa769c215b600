using System;

namespace ContractOne.Domain.Security.Exceptions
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
