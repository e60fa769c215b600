using System;

namespace ContractOne.UI.Settings.Emails {
    /// <summary>
    /// What a consent sign-in gives back: the refresh token, the account signed in and when.
    /// </summary>
    public class OAuthConsentResult {
        public string RefreshToken { get; set; }
        public string Account { get; set; }
        public DateTime AuthorizedAt { get; set; }
    }
}
