/*
 * Defines the lookup table of line origins, keyed by ContractGuaranteePaymentLineOriginEnum. It
 * supplies three rows with their display texts when the base class raises its before-load event.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.Contracts
{
    public class ContractGuaranteePaymentLineOrigin : TableAdapterDomain<ContractGuaranteePaymentLineOriginEnum>
    {
        #region [Definitions]
        public struct Definition
        {
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("ContractGuaranteePaymentLineOrigin");
        }
        #endregion

        public ContractGuaranteePaymentLineOrigin()
            : base(Definition.TableName)
        {
            OnBeforeLoadValues += new TableAdapterEventHandler(ContractGuaranteePaymentLineOrigin_OnBeforeLoadValues);
        }

        /// <summary>
        /// Appends the three entries each time the event fires. Their IDs come straight from the
        /// enum, so they match the values that ContractGuaranteePaymentLine.OriginEnum stores.
        /// </summary>
        private void ContractGuaranteePaymentLineOrigin_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            InicialValues.Add(new ContractGuaranteePaymentLineOrigin() { ID = ContractGuaranteePaymentLineOriginEnum.None, Description = "Nenhum" });
            InicialValues.Add(new ContractGuaranteePaymentLineOrigin() { ID = ContractGuaranteePaymentLineOriginEnum.Measurement, Description = "Medição" });
            InicialValues.Add(new ContractGuaranteePaymentLineOrigin() { ID = ContractGuaranteePaymentLineOriginEnum.DocUnrelated, Description = "Doc. Desvinculado" });
        }

        /// <summary>
        /// this() registers the load handler before CopyBy copies the source's values.
        /// </summary>
        public ContractGuaranteePaymentLineOrigin(ContractGuaranteePaymentLineOrigin pContractGuaranteePaymentLineOrigin)
            : this()
        {
            CopyBy(pContractGuaranteePaymentLineOrigin);
        }
    }
}
