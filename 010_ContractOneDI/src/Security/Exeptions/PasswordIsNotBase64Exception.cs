/*
 * Thrown by CryptoHelper.DecryptString on any failure; its only constructor always sets the same
 * message.
 */
namespace ContractOne.DI.Security.Exeptions
{
    public class PasswordIsNotBase64Exception : Exception
    {
        private static readonly string DefaultMessage = "A senha não esta criptografada";

        public PasswordIsNotBase64Exception() : base(DefaultMessage) {}
    }
}
