/*
 * Collects shared helpers for order provisioning: dates, comments, quantities and descriptions. It
 * also covers branch validation, invoice lookup and company access.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Settings;
using Obberel.DI.B1.Documents;
using SAPbobsCOM;
using SapHanaServiceLayerClient.Domain.B1;
using System;

namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers
{
    public interface IProvisionHelper
    {
        #region METHODS
        /// <summary>
        /// serverDate is passed in, so the date is computed against a caller-supplied clock.
        /// </summary>
        DateTime GetDocDate(Setting setting, Billing billing, DateTime serverDate);
        DateTime GetDateBilling(int installmentId);
        /// <summary>
        /// billingId defaults to 0; the default is fixed into each call site at compile time, so
        /// changing it needs callers rebuilt.
        /// </summary>
        string GetComments(eDocumentObjectType objectType, int contractId, int billingId = 0);
        void ValidBplIfIsMultiBranch(CompanySource companySrc);
        /// <summary>
        /// The parameter name p is used as it stands.
        /// </summary>
        int GetDocEntryInvoice(int p, string companyDb);
        ServiceLayerPathEntitiesEnum GetPathEntite(Sbo.ServiceLayer.EntitiesSbo.Documents.DocumentMark document);
        Company GetSboCompany();
        double GetQuantity(double quantity);
        string GetItemDescription(string itemName);
        string GetBusinessPartnerShipToDef(string cardCode, string companyDb);
        string GetShipFromBusinessPartner(Contract contract, string cardCodeToDocument, string companyDb);
        #endregion
    }
}
