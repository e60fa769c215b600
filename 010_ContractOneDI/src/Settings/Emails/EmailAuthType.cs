namespace ContractOne.DI.Settings.Emails
{
    /// <summary>
    /// Picks between plain SMTP login and OAuth2 for sending mail.
    /// </summary>
    public enum EmailAuthType
    {
        Smtp = 0,
        OAuth2 = 1
    }
}
