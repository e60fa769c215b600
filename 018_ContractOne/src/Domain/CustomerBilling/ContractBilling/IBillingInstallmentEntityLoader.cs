/*
 * Lookups used while billing installments: the classification DTO of a contract, a sequence code
 * for an apportionment, an item, company source credentials, a currency rate and the ship-from
 * partner. CleanLists takes no arguments and returns nothing, so it can act only on the loader's
 * own state.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Billings.MeasurementApportionments;

namespace ContractOne.Domain.CustomerBilling.ContractBilling;

public interface IBillingInstallmentEntityLoader
{
    void CleanLists();
    ClassificationAllowFutureDeliveyInvoiceDTO GetClassificationAllowFutureDeliveyInvoiceDTO(Contract contract);
    short GetSeqCodeToBill(MeasurementApportionment measurementApportionment);
    ItemToBillDTO GetItemToBillDTO(string itemCode);
    CompanySourceCredentialDto GetCompanySourceCredentialDto(int companySourceId);
    CurrencyRate GetCurrencyRate(string currency);
    string GetShipFromBusinessPartner(Contract contract, BusinessPartnerDto businessPartnerDto);
    /// <summary>
    /// This overload takes the card code as a string instead of a BusinessPartnerDto.
    /// </summary>
    string GetShipFromBusinessPartner(Contract contract, string cardCodeToDocument);
}
