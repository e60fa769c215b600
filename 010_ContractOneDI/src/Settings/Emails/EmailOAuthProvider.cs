namespace ContractOne.DI.Settings.Emails
{
    /// <summary>
    /// OAuth provider for mail; None is meant to go with SMTP login.
    /// </summary>
    public enum EmailOAuthProvider
    {
        None = 0,
        Google = 1,
        Microsoft = 2
    }
}
