/*
 * Builds and saves condominium measurement orders by one of two paths. CreateDocument yields a
 * SAPbobsCOM Documents object for one SaveMeasurementOrder overload. CreateDocumentXmlFile yields
 * a string for the other overload. Both creators take the same three inputs as both save
 * overloads, and both save overloads return an int.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements
{
    public interface ICondominiumMeasurementOrderService
    {
        #region METHODS
        /// <summary>
        /// Takes an already built SAPbobsCOM Documents, normally the one CreateDocument returned
        /// for the same three arguments.
        /// </summary>
        int SaveMeasurementOrder(CondominiumDistributionDocSbo docSbo, CondominiumDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams, SAPbobsCOM.Documents document);
        /// <summary>
        /// Same as above but takes the string CreateDocumentXmlFile produced instead of a Documents
        /// object.
        /// </summary>
        int SaveMeasurementOrder(CondominiumDistributionDocSbo docSbo, CondominiumDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams, string documentXmlFile);
        SAPbobsCOM.Documents CreateDocument(CondominiumDistributionDocSbo docSbo, CondominiumDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams);
        string CreateDocumentXmlFile(CondominiumDistributionDocSbo docSbo, CondominiumDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams);
        void CancelMeasurementOrder(CondominiumMeasurementOrder msrOrder);
        #endregion
    }
}
