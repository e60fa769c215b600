namespace ContractOne.Domain.Security.Exeptions
{
    /// <summary>
    /// Raised by CryptoHelper.DecryptString when the stored password is not an encrypted Base64 text.
    /// </summary>
    public class PasswordIsNotBase64Exception : Exception
    {
        private static readonly string DefaultMessage = "A senha não esta criptografada";

        public PasswordIsNotBase64Exception() : base(DefaultMessage) {}
    }
}
