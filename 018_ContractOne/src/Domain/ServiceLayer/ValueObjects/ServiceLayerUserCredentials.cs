/*
 * Holds a service layer user name and password. Validate checks the user name first, so when both
 * are missing only ServiceLayerUserNameNotProvidedException is thrown. A null, empty or
 * whitespace-only value counts as missing.
 */
using ContractOne.Domain.ServiceLayer.Exceptions;

namespace ContractOne.Domain.ServiceLayer.ValueObjects
{
    public sealed record ServiceLayerUserCredentials(string UserName, string Password)
    {
        public void Validate()
        {
            ValidateUserName(UserName);

            ValidatePassword(Password);
        }

        private static void ValidateUserName(string userName)
        {
            if (string.IsNullOrWhiteSpace(userName))
                throw new ServiceLayerUserNameNotProvidedException();
        }

        private static void ValidatePassword(string password)
        {
            if (string.IsNullOrWhiteSpace(password))
                throw new ServiceLayerPasswordNotProvidedException();
        }
    }
}
