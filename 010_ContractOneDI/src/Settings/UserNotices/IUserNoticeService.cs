/*
 * Tells whether a keyed notice should be shown, and marks it as shown.
 */
namespace ContractOne.DI.Settings.UserNotices
{
    public interface IUserNoticeService
    {
        bool ShouldShow(string noticeKey);
        void MarkAsShown(string noticeKey);
    }
}
