/*
 * Holds two static, writable strings; TokenHelper reads TokenSecret as the key for signing tokens.
 */
namespace ContractOne.Domain.Security
{
    public class SecuritySettings
    {
        public SecuritySettings()
        {
        }


        public static string TokenSecret = "<TOKEN_SECRET>";
        public static string ConfigurationSecret = "<CONFIGURATION_SECRET>";
    }
}
