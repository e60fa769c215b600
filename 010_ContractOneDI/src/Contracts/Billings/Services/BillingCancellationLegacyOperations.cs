using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.Domain.Billings.BillingCancellations;
using SAPbobsCOM;

namespace ContractOne.DI.Contracts.Billings.Services
{
    public class BillingCancellationLegacyOperations : IBillingCancellationLegacyOperations
    {
        public ILegacyTransaction BeginTransaction()
        {
            // Each call opens a new pair of transactions, and the caller owns disposing it.
            return new LegacyTransaction();
        }

        public void CancelMeasurement(int measurementId)
        {
            var MeasurementLegacyService = DBContractOne.GetByKey<Measurement>(measurementId);
            MeasurementLegacyService.CancelMeasurementAndDocsLinkeds(); 
        }

        /// <summary>
        /// Wraps a Obberel.DI transaction and an SBO connection transaction so the caller handles
        /// them as one.
        /// </summary>
        private sealed class LegacyTransaction : ILegacyTransaction
        {
            private readonly Obberel.DI.TransManager _transManager;
            private readonly ConnTrans _sboTransaction;

            public LegacyTransaction()
            {
                _transManager = Obberel.DI.TransManager.GetTrans("default", true);
                _sboTransaction = new ConnTrans();
            }

            public SAPbobsCOM.ICompany SapCompany => SboCompany.SboCompanyFromUi;

            /// <summary>
            /// Commits the SBO transaction before completing the Obberel transaction. If the commit
            /// throws, Complete is never reached.
            /// </summary>
            public void Complete()
            {
                _sboTransaction.Commit();
                _transManager.Complete();
            }

            /// <summary>
            /// Disposes both transactions in the same order they are completed.
            /// </summary>
            public void Dispose()
            {
                _sboTransaction.Dispose();
                _transManager.Dispose();
            }
        }
    }
}
