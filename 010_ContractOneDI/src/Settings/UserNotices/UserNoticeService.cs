/*
 * Decides for the logged-in company user whether a keyed notice should appear, and records that it
 * appeared. Callers check ShouldShow first and call MarkAsShown after displaying; both methods log
 * and swallow errors, so a database failure hides the notice instead of interrupting the screen.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Settings.UserNotices
{
    /// <summary>
    /// Controle de exibição de avisos por usuário.
    /// </summary>
    public class UserNoticeService : IUserNoticeService
    {
        private readonly log4net.ILog Logger = log4net.LogManager.GetLogger(typeof(UserNoticeService).Name);

        public bool ShouldShow(string noticeKey)
        {
            try
            {
                // The cutoff is SmtpDeprecationNotice.DisplayUntil for every key; on that day
                // Today equals it and the notice can still show, from the next day it cannot.
                if (SmtpDeprecationNotice.DisplayUntil < DateTime.Today) return false;
                return !WasShown(noticeKey);
            }
            catch (Exception ex)
            {
                Logger.Error($"Falha ao verificar o aviso [{noticeKey}].", ex);
                return false;
            }
        }

        public void MarkAsShown(string noticeKey)
        {
            try
            {
                var notice = DBContractOne.CreateObject<UserNotice>();
                notice.UserCode = GetUserCode();
                notice.NoticeKey = noticeKey;
                notice.ShownAt = DateTime.Now;
                notice.Add();
            }
            catch (Exception ex)
            {
                Logger.Error($"Falha ao registrar o aviso [{noticeKey}].", ex);
            }
        }

        private static bool WasShown(string noticeKey)
        {
            var userCode = GetUserCode();
            // An empty user name counts as already shown, so the notice is suppressed when no user
            // can be identified.
            if (string.IsNullOrEmpty(userCode)) return true;

            return DBContractOne.GetAll<UserNotice>(
                    new KeyValuePair<string, object>(UserNotice.FieldsName.UserCode, userCode))
                .Any(p => noticeKey.Equals(p.NoticeKey, StringComparison.OrdinalIgnoreCase));
        }

        private static string GetUserCode()
        {
            return ContractSboService.GetSboCompany().UserName;
        }
    }
}
