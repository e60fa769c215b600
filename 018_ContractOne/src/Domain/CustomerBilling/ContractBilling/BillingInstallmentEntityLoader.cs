/*
 * Caches lookups used while billing installments, so that repeated classifications, tax models,
 * items, companies and currencies each hit their service once. Every getter searches its own list
 * first; on a miss it calls the matching service and appends the result. The five lists grow for
 * the loader's lifetime until CleanLists empties them. Ship-to resolution is separate: it returns
 * the contract's ShipToCode when the document's card code equals the contract's CardCode, and
 * otherwise the partner's ShipToDef.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.TaxModelUsers;

namespace ContractOne.Domain.CustomerBilling.ContractBilling;

public class BillingInstallmentEntityLoader : IBillingInstallmentEntityLoader
{
    private readonly ITaxModelUserService _taxModelUserService;
    private readonly IClassificationService _classificationService;
    private readonly ICompanySourceService _companySourceService;
    private readonly IItemService _itemService;
    private readonly ICurrencyRateService _currencyRateService;
    private readonly IBusinessPartnerService _businessPartnerService;
    
    private List<ClassificationAllowFutureDeliveyInvoiceDTO> _classificationAllowFutureDeliveyInvoiceDTOs { get; set; }
    private List<TaxModelUser> _taxModelUsers { get; set; }
    private List<ItemToBillDTO> _itemToBillDTOs  { get; set; }
    private List<CompanySourceCredentialDto> _companySourceCredentialDtos  { get; set; }
    public List<CurrencyRate> _currencyRates  { get; set; }

    public BillingInstallmentEntityLoader(
        ITaxModelUserService taxModelUserService,
        IClassificationService classificationService,
        ICompanySourceService companySourceService,
        IItemService itemService,
        ICurrencyRateService currencyRateService,
        IBusinessPartnerService businessPartnerService)
    {
        _taxModelUserService = taxModelUserService;
        _classificationService = classificationService;
        _companySourceService = companySourceService;
        _itemService = itemService;
        _currencyRateService = currencyRateService;
        _businessPartnerService = businessPartnerService;
        
        _classificationAllowFutureDeliveyInvoiceDTOs = new List<ClassificationAllowFutureDeliveyInvoiceDTO>();
        _taxModelUsers = new List<TaxModelUser>();
        _itemToBillDTOs = new List<ItemToBillDTO>();
        _companySourceCredentialDtos = new List<CompanySourceCredentialDto>();
        _currencyRates = new List<CurrencyRate>();
    }
    
    /// <summary>
    /// Empties every cache so later calls fetch fresh data; without it, values loaded earlier, such
    /// as a currency rate, keep being served.
    /// </summary>
    public void CleanLists()
    {
        _classificationAllowFutureDeliveyInvoiceDTOs.Clear();
        _taxModelUsers.Clear();
        _itemToBillDTOs.Clear();
        _companySourceCredentialDtos.Clear();
        _currencyRates.Clear();
    }

    public ClassificationAllowFutureDeliveyInvoiceDTO GetClassificationAllowFutureDeliveyInvoiceDTO(Contract contract)
    {
        // The cache is keyed by the contract's ClassificationId but filled by contract.Id, so
        // later contracts with the same classification reuse the first contract's DTO.
        // ClassificationService throws rather than return null, so no null entry is added.
        var classificationAllowFutureDeliveyInvoiceDTO = _classificationAllowFutureDeliveyInvoiceDTOs.FirstOrDefault(c => c.ClassificationId == contract.ClassificationId);
        if (classificationAllowFutureDeliveyInvoiceDTO == null)
            _classificationAllowFutureDeliveyInvoiceDTOs.Add(classificationAllowFutureDeliveyInvoiceDTO = _classificationService.GetClassificationFutureDeliveyInvoiceDTO(contract.Id));

        return classificationAllowFutureDeliveyInvoiceDTO;
    }
    
    public short GetSeqCodeToBill(MeasurementApportionment measurementApportionment)
    {
        // When Lines has entries, only the first line's UsageId counts; an empty list falls back
        // to the apportionment's own UsageId.
        int usageId = measurementApportionment.Lines.FirstOrDefault()?.UsageId ?? measurementApportionment.UsageId;
        
        // AsQueryable lets the in-memory list reuse the TaxModelUserFilter expression, keyed on
        // company id and usage id.
        var taxModelUser = _taxModelUsers.AsQueryable().FirstOrDefault(TaxModelUserFilter.GetByCompanySourceIdAndUsageId(measurementApportionment.CompanyId, usageId));
        if (taxModelUser == null)
            _taxModelUsers.Add(taxModelUser = _taxModelUserService.GetByCompanySourceIdAndUsageId(measurementApportionment.CompanyId, usageId));
        
        return taxModelUser.SeqCode;
    }

    public ItemToBillDTO GetItemToBillDTO(string itemCode)
    {
        var itemToBillDTO = _itemToBillDTOs.AsQueryable().FirstOrDefault(ItemFilter.GetItemToBillDTOByItemCode(itemCode));
        if(itemToBillDTO == null) _itemToBillDTOs.Add( itemToBillDTO = _itemService.GetItemToBillDTO(itemCode));
        return itemToBillDTO;
    }
    
    public CompanySourceCredentialDto GetCompanySourceCredentialDto(int companySourceId)
    {
        var companySourceCredentialDto = _companySourceCredentialDtos
            .AsQueryable()
            .FirstOrDefault(c => c.Id == companySourceId);
        
        if (companySourceCredentialDto == null)
        {
            // ValidBplIfIsMultiBranch runs only on a fresh load, before caching. A credential that
            // fails it throws and is not cached, and cached entries are not checked again.
            companySourceCredentialDto = _companySourceService.GetCompanySourceCredentialDto(companySourceId);
            companySourceCredentialDto.ValidBplIfIsMultiBranch();
            _companySourceCredentialDtos.Add(companySourceCredentialDto);
        }

        return companySourceCredentialDto;
    }
    
    public CurrencyRate GetCurrencyRate(string currency)
    {
        // The cache is keyed by the currency string with case-sensitive comparison, so codes that
        // differ only in case are fetched and cached separately.
        var currencyRate = _currencyRates.AsQueryable().FirstOrDefault(c => c.Currency == currency);
        if (currencyRate == null) _currencyRates.Add(currencyRate = _currencyRateService.GetCurrencyRate(currency));
        return currencyRate;
    }

    /// <summary>
    /// Example: for a contract with CardCode A and ShipToCode S, document card code A returns S
    /// without a service call, while B fetches partner B and returns its ShipToDef.
    /// </summary>
    public string GetShipFromBusinessPartner(Contract contract, string cardCodeToDocument)
    {
        if (IsTheSameBusinessPartner(contract, cardCodeToDocument))
            return ResolveFromContract(contract);

        BusinessPartnerDto businessPartnerDto = _businessPartnerService.GetBusinessPartnerDto(cardCodeToDocument);
        
        return ResolveFromDto(contract, businessPartnerDto);
    }

    /// <summary>
    /// Overload for callers that already hold the partner DTO; it skips the service call and
    /// applies the same card code comparison.
    /// </summary>
    public string GetShipFromBusinessPartner(Contract contract, BusinessPartnerDto businessPartnerDto)
    {
        return ResolveFromDto(contract, businessPartnerDto);
    }

    private string ResolveFromContract(Contract contract) => contract.ShipToCode;
    
    private string ResolveFromDto(Contract contract, BusinessPartnerDto dto)
    {
        if (IsTheSameBusinessPartner(contract, dto.CardCode))
            return ResolveFromContract(contract);

        return dto.ShipToDef;
    }

    private bool IsTheSameBusinessPartner(Contract contract, string cardCode) => contract.CardCode == cardCode;
}
