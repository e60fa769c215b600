/*
 * Runs two update passes against a company database, the notification update first and then the
 * notice update, each through a newly created ITransUpdate.
 */
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.TransactionNotice;
using ContractOne.DI.Sbo.TransactionNotification;

namespace ContractOne.DI.Sbo
{
    public class TransService:ITransService
    {
        /// <summary>
        /// Reassigned by each pass, so it holds only the most recent updater.
        /// </summary>
        private ITransUpdate _tranUpdate;
        public void CreateCallsInNotificationAndNotice(string companyDb)
        {
            UpdatePostNotification(companyDb);
            UpdatePostNotice(companyDb);
        }
        private void UpdatePostNotification(string companyDb)
        {
            _tranUpdate = new TransNotificationUpdate();
            _tranUpdate.Update(companyDb);
        }
        private void UpdatePostNotice(string company)
        {
            _tranUpdate = new TransNoticeUpdate();
            _tranUpdate.Update(company);
        }

    }
}
