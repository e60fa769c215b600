/*
 * Builds a TableSnap data source for contract drafting. A DraftContract is filled from a Contract
 * and from business-partner lookups, wrapped in a TableSnap labelled "Contrato", and given lists
 * of field-name and description pairs at two line levels. Both CreateTableSnap overloads build and
 * register the same six field lists in the same order; only the overload that takes a document
 * fills the DraftContract. FillDraftContract copies the contract's own fields first, then runs the
 * repository lookups, each keyed by the copied CardCode, and gathers installments last from the
 * copied Lines. Every Get* method returns a new list on each call, so a caller can change one
 * result without touching another.
 */
using ContractOne.DI.Contracts.Drafts.Interfaces;
using DraftDocuments.Documents;

namespace ContractOne.DI.Contracts.Drafts.Services;

/// <summary>
/// Reaches the data it needs only through the injected repository, and keeps no other state between
/// calls.
/// </summary>
public class DraftContractService(IDraftContractRepository draftDocumentRepository) : IDraftContractService
{
    /// <summary>
    /// Stores the primary-constructor parameter in a readonly field, so every Fill* method uses the
    /// same repository and it cannot be replaced after construction.
    /// </summary>
    private readonly IDraftContractRepository _draftDocumentRepository = draftDocumentRepository;

    /// <summary>
    /// Wraps a new DraftContract that is never filled from a contract or the repository. The snap
    /// therefore has the same field registrations as the document overload but holds default
    /// values.
    /// </summary>
    public TableSnap CreateTableSnap()
    {
        var draftContract = new DraftContract();

        // The display name is the fixed label "Contrato", the same one the document overload sets.
        var tableSnap = new TableSnap(draftContract)
        {
            DataSourceDisplayName = "Contrato",
        };
        
        // Each list pairs a field name (Key) with its description (Value). All six are built
        // before any registration, in the same sequence as the document overload.
        var draftContractDesFields = GetFieldsDraftContract();
        var linesDesFields = GetFieldsLines();
        var installmentDesFields = GetFieldsInstallment();
        var addressFields = GetFieldsAddress();
        var signersFields = GetFieldsSigners();
        var contactPerson = GetFieldsContactPerson();
        
        // Only the draft's own fields are registered at Header level. The other five lists all go
        // to LineLevelOne.
        tableSnap.SetDescriptionFields(draftContractDesFields, DraftDocuments.Documents.Enums.LineLevelType.Header);

        // Installments are registered at the Child level, as in the overload that takes a
        // document, since they are read from the contract's InstallmentList.
        tableSnap.SetDescriptionFields(linesDesFields, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);
        tableSnap.SetDescriptionFields(installmentDesFields, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);
        
        // Address, signer and contact fields are registered after lines and installments, in the
        // same order as in the document overload.
        tableSnap.SetDescriptionFields(addressFields, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);
        tableSnap.SetDescriptionFields(signersFields, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);
        tableSnap.SetDescriptionFields(contactPerson, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);

        return tableSnap;
    }

    /// <summary>
    /// The document must be a Contract. For any other type, or for null, the `as` cast yields null
    /// and FillDraftContract throws on its first read of contract.Id. The fill runs before the
    /// TableSnap is created, so the snap wraps a draft that is already populated.
    /// </summary>
    public TableSnap CreateTableSnap(object document)
    {
        var draftContract = new DraftContract();
        
        var contract = document as Contract;
        FillDraftContract(draftContract, contract);

        // Same construction as the empty overload; only the draft passed in differs.
        var tableSnap = new TableSnap(draftContract)
        {
            DataSourceDisplayName = "Contrato",
        };
        
        var draftContractDesFields = GetFieldsDraftContract();
        var linesDesFields = GetFieldsLines();
        var installmentDesFields = GetFieldsInstallment();
        var addressFields = GetFieldsAddress();
        var signersFields = GetFieldsSigners();
        var contactPerson = GetFieldsContactPerson();
        
        // Registration matches the empty overload step for step, so both snaps expose the same
        // field layout at each level.
        tableSnap.SetDescriptionFields(draftContractDesFields, DraftDocuments.Documents.Enums.LineLevelType.Header);

        tableSnap.SetDescriptionFields(linesDesFields, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);
        // Installments are registered at the lines' level, since FillInstallment gathers them
        // from each line into the contract's InstallmentList.
        tableSnap.SetDescriptionFields(installmentDesFields, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);
        
        tableSnap.SetDescriptionFields(addressFields, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);
        tableSnap.SetDescriptionFields(signersFields, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);
        tableSnap.SetDescriptionFields(contactPerson, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);

        return tableSnap;
    }

    /// <summary>
    /// CardCode must be copied before the Fill* calls below, because every repository lookup is
    /// keyed by draftContract.CardCode. Lines must be copied before FillInstallment, which reads
    /// draftContract.Lines.
    /// </summary>
    public void FillDraftContract(DraftContract draftContract, Contract contract)
    {
        draftContract.Id = contract.Id;
        draftContract.AlternateNumber = contract.AlternateNumber;
        draftContract.CardCode = contract.CardCode;
        draftContract.CardName = contract.CardName;
        draftContract.CardFName = contract.CardFName;
        draftContract.DateStart = contract.DateStart;
        draftContract.DateEnd = contract.DateEnd;
        draftContract.DateConclusion = contract.DateConclusion;
        draftContract.Comments = contract.Comments;
        draftContract.Header = contract.Header;
        draftContract.Footer = contract.Footer;
        draftContract.Currency = contract.Currency;
        draftContract.Lines = contract.Lines;
        
        // Each lookup writes its own set of draft properties, so their order among themselves does
        // not matter. Only their position after the copies above does.
        FillTaxInformation(draftContract);
        FillDefaultProviderAddress(draftContract);
        FillDefaultCustomerAddress(draftContract);
        FillAdresses(draftContract);
        // contract.ContactCodes decides which of the partner's signers stay on the draft. A null
        // list throws inside FillSigners once any signer is tested.
        FillSigners(draftContract, contract.ContactCodes);
        FillContactsPerson(draftContract);

        // Runs last and appends to InstallmentList. Filling the same draft twice therefore lists
        // each installment twice.
        FillInstallment(draftContract);
    }

    /// <summary>
    /// Looks up tax data for the partner's CardCode and maps TaxId0 to CNPJ and TaxId4 to CPF. When
    /// the lookup returns null, both fields keep their prior values.
    /// </summary>
    public void FillTaxInformation(DraftContract draftContract)
    {
        var taxInformation = _draftDocumentRepository.GetTaxInformation(draftContract.CardCode);
        if (taxInformation == null)
            return;
        
        draftContract.CNPJ = taxInformation?.TaxId0;
        draftContract.CPF = taxInformation?.TaxId4;
    }
    
    /// <summary>
    /// Copies the eleven address properties of the partner's default provider address into the
    /// ProviderAdr* fields. When no address is found, those fields keep their prior values.
    /// </summary>
    public void FillDefaultProviderAddress(DraftContract draftContract)
    {
        var address = _draftDocumentRepository.GetDefaultProviderAddress(draftContract.CardCode);
        if (address == null)
            return;
                            
        draftContract.ProviderAdrAddress = address.Address;
        draftContract.ProviderAdrStreet = address.Street;
        draftContract.ProviderAdrBlock = address.Block;
        draftContract.ProviderAdrCity = address.City;
        draftContract.ProviderAdrCounty = address.County;
        draftContract.ProviderAdrState = address.State;
        draftContract.ProviderAdrCountry = address.Country;
        draftContract.ProviderAdrAddrType = address.AddrType;
        draftContract.ProviderAdrStreetNo = address.StreetNo;
        draftContract.ProviderAdrBuilding = address.Building;
        draftContract.ProviderAdrZipCode = address.ZipCode;
    }

    /// <summary>
    /// Same mapping as FillDefaultProviderAddress, but from the default customer address into the
    /// CustomerAdr* fields. Both methods query with the same CardCode.
    /// </summary>
    public void FillDefaultCustomerAddress(DraftContract draftContract)
    {
        var address = _draftDocumentRepository.GetDefaultCustomerAddress(draftContract.CardCode);
        if (address == null)
            return;
                            
        draftContract.CustomerAdrAddress = address.Address;
        draftContract.CustomerAdrStreet = address.Street;
        draftContract.CustomerAdrBlock = address.Block;
        draftContract.CustomerAdrCity = address.City;
        draftContract.CustomerAdrCounty = address.County;
        draftContract.CustomerAdrState = address.State;
        draftContract.CustomerAdrCountry = address.Country;
        draftContract.CustomerAdrAddrType = address.AddrType;
        draftContract.CustomerAdrStreetNo = address.StreetNo;
        draftContract.CustomerAdrBuilding = address.Building;
        draftContract.CustomerAdrZipCode = address.ZipCode;
    }

    /// <summary>
    /// Replaces Adresses with whatever the repository returns, null included. The default-address
    /// methods, by contrast, return early on null.
    /// </summary>
    public void FillAdresses(DraftContract draftContract)
    {
        draftContract.Adresses = _draftDocumentRepository.GetAdresses(draftContract.CardCode);
    }
    
    /// <summary>
    /// Keeps only the partner's signers whose CntctCode appears in contactCodes. Example: the
    /// repository returns signers with codes 1, 2 and 3, and contactCodes is [3, 1, 1]; the draft
    /// then gets signers 1 and 3, in repository order, each once.
    /// </summary>
    public void FillSigners(DraftContract draftContract, List<int> contactCodes)
    {
        var signers = _draftDocumentRepository.GetSigners(draftContract.CardCode);
        // Filtering runs over the signers, so duplicate codes never duplicate a signer. A code
        // with no matching signer adds nothing. ToList evaluates the query right away, and a null
        // signers result throws ArgumentNullException from Where.
        draftContract.Signers = signers.Where(c => contactCodes.Any(code => c.CntctCode.Equals(code))).ToList();
    }

    /// <summary>
    /// Sets ContactPerson only when the repository returns a value. On null, any ContactPerson
    /// already on the draft is kept.
    /// </summary>
    public void FillContactsPerson(DraftContract draftContract)
    {
        var address = _draftDocumentRepository.GetContactsPerson(draftContract.CardCode);
        if (address != null)
            draftContract.ContactPerson = address;
    }
    
    /// <summary>
    /// Flattens the installments of every line into the contract-level InstallmentList, in line
    /// order and then per-line order. Example: lines holding 3 and 2 installments add 5 entries,
    /// the first line's three first.
    /// </summary>
    public void FillInstallment(DraftContract draftContract)
    {
        foreach (var line in draftContract.Lines)
        {
            // Both draftContract.Lines and each line's InstallmentList must be non-null here.
            // AddRange appends to the existing list and does not replace it.
            draftContract.InstallmentList.AddRange(line.InstallmentList);
        }
    }

    /// <summary>
    /// Builds the Header-level pairs in four groups: the fields copied from Contract, the CPF and
    /// CNPJ tax ids, the provider and customer address fields, and one entry each for the
    /// collection properties. The collections' own fields are registered separately at
    /// LineLevelOne.
    /// </summary>
    public List<KeyValuePair<string, string>> GetFieldsDraftContract()
    {
        var descriptionFields = new List<KeyValuePair<string, string>>
        {
            new(Contract.FieldsName.Id, Contract.FieldsDescription.Id),
            new(Contract.FieldsName.AlternateNumber, Contract.FieldsDescription.AlternateNumber),
            new(Contract.FieldsName.CardCode, Contract.FieldsDescription.CardCode),
            new(Contract.FieldsName.CardName, Contract.FieldsDescription.CardName),
            new(Contract.FieldsName.CardFName, Contract.FieldsDescription.CardFName),
            new(Contract.FieldsName.DateStart, Contract.FieldsDescription.DateStart),
            new(Contract.FieldsName.DateEnd, Contract.FieldsDescription.DateEnd),
            new(Contract.FieldsName.DateConclusion, Contract.FieldsDescription.DateConclusion),
            new(Contract.FieldsName.Comments, Contract.FieldsDescription.Comments),
            new(Contract.FieldsName.Header, Contract.FieldsDescription.Header),
            new(Contract.FieldsName.Footer, Contract.FieldsDescription.Footer),
            new(Contract.FieldsName.Currency, Contract.FieldsDescription.Currency),
            
            new(DraftContract.FieldsNameDraft.CPF, DraftContract.FieldsDescriptionDraft.CPF),
            new(DraftContract.FieldsNameDraft.CNPJ, DraftContract.FieldsDescriptionDraft.CNPJ),
            
            new(DraftContract.FieldsNameDraft.ProviderAdrAddress, DraftContract.FieldsDescriptionDraft.ProviderAdrAddress),
            new(DraftContract.FieldsNameDraft.ProviderAdrStreet, DraftContract.FieldsDescriptionDraft.ProviderAdrStreet),
            new(DraftContract.FieldsNameDraft.ProviderAdrBlock, DraftContract.FieldsDescriptionDraft.ProviderAdrBlock),
            new(DraftContract.FieldsNameDraft.ProviderAdrCity, DraftContract.FieldsDescriptionDraft.ProviderAdrCity),
            new(DraftContract.FieldsNameDraft.ProviderAdrCounty, DraftContract.FieldsDescriptionDraft.ProviderAdrCounty),
            new(DraftContract.FieldsNameDraft.ProviderAdrState, DraftContract.FieldsDescriptionDraft.ProviderAdrState),
            new(DraftContract.FieldsNameDraft.ProviderAdrCountry, DraftContract.FieldsDescriptionDraft.ProviderAdrCountry),
            new(DraftContract.FieldsNameDraft.ProviderAdrAddrType, DraftContract.FieldsDescriptionDraft.ProviderAdrAddrType),
            new(DraftContract.FieldsNameDraft.ProviderAdrStreetNo, DraftContract.FieldsDescriptionDraft.ProviderAdrStreetNo),
            new(DraftContract.FieldsNameDraft.ProviderAdrBuilding, DraftContract.FieldsDescriptionDraft.ProviderAdrBuilding),
            new(DraftContract.FieldsNameDraft.ProviderAdrZipCode, DraftContract.FieldsDescriptionDraft.ProviderAdrZipCode),
            
            new(DraftContract.FieldsNameDraft.CustomerAdrAddress, DraftContract.FieldsDescriptionDraft.CustomerAdrAddress),
            new(DraftContract.FieldsNameDraft.CustomerAdrStreet, DraftContract.FieldsDescriptionDraft.CustomerAdrStreet),
            new(DraftContract.FieldsNameDraft.CustomerAdrBlock, DraftContract.FieldsDescriptionDraft.CustomerAdrBlock),
            new(DraftContract.FieldsNameDraft.CustomerAdrCity, DraftContract.FieldsDescriptionDraft.CustomerAdrCity),
            new(DraftContract.FieldsNameDraft.CustomerAdrCounty, DraftContract.FieldsDescriptionDraft.CustomerAdrCounty),
            new(DraftContract.FieldsNameDraft.CustomerAdrState, DraftContract.FieldsDescriptionDraft.CustomerAdrState),
            new(DraftContract.FieldsNameDraft.CustomerAdrCountry, DraftContract.FieldsDescriptionDraft.CustomerAdrCountry),
            new(DraftContract.FieldsNameDraft.CustomerAdrAddrType, DraftContract.FieldsDescriptionDraft.CustomerAdrAddrType),
            new(DraftContract.FieldsNameDraft.CustomerAdrStreetNo, DraftContract.FieldsDescriptionDraft.CustomerAdrStreetNo),
            new(DraftContract.FieldsNameDraft.CustomerAdrBuilding, DraftContract.FieldsDescriptionDraft.CustomerAdrBuilding),
            new(DraftContract.FieldsNameDraft.CustomerAdrZipCode, DraftContract.FieldsDescriptionDraft.CustomerAdrZipCode),
            
            new(DraftContract.FieldsNameDraft.Lines, DraftContract.FieldsDescriptionDraft.Lines),
            new(DraftContract.FieldsNameDraft.InstallmentList, DraftContract.FieldsDescriptionDraft.InstallmentList),
            new(DraftContract.FieldsNameDraft.Adresses, DraftContract.FieldsDescriptionDraft.Adresses),
            new(DraftContract.FieldsNameDraft.Signers, DraftContract.FieldsDescriptionDraft.Signers),
            new(DraftContract.FieldsNameDraft.ContactPerson, DraftContract.FieldsDescriptionDraft.ContactPerson)
        };

        return descriptionFields;
    }
    
    /// <summary>
    /// Builds pairs for contract-line fields from ContractLineAbstract's FieldsName and
    /// FieldsDescription. Covers identity, item, quantity and value totals with their balances,
    /// dates, installment count and the liberated flag.
    /// </summary>
    public List<KeyValuePair<string, string>> GetFieldsLines()
    {
        var descriptionFields = new List<KeyValuePair<string, string>>
        {
            new(ContractLineAbstract.FieldsName.Id, ContractLineAbstract.FieldsDescription.Id),
            new(ContractLineAbstract.FieldsName.LineNum, ContractLineAbstract.FieldsDescription.LineNum),
            new(ContractLineAbstract.FieldsName.ItemCode, ContractLineAbstract.FieldsDescription.ItemCode),
            new(ContractLineAbstract.FieldsName.ItemName, ContractLineAbstract.FieldsDescription.ItemName),
            new(ContractLineAbstract.FieldsName.Quantity, ContractLineAbstract.FieldsDescription.Quantity),
            new(ContractLineAbstract.FieldsName.PriceUnit, ContractLineAbstract.FieldsDescription.PriceUnit),
            new(ContractLineAbstract.FieldsName.LineTotal, ContractLineAbstract.FieldsDescription.LineTotal),
            new(ContractLineAbstract.FieldsName.QuantityBalance, ContractLineAbstract.FieldsDescription.QuantityBalance),
            new(ContractLineAbstract.FieldsName.LineTotalBalance, ContractLineAbstract.FieldsDescription.LineTotalBalance),
            new(ContractLineAbstract.FieldsName.DueDateBase, ContractLineAbstract.FieldsDescription.DueDateBase),
            new(ContractLineAbstract.FieldsName.BirthdayDate, ContractLineAbstract.FieldsDescription.BirthdayDate),
            new(ContractLineAbstract.FieldsName.InstallmentsTotal, ContractLineAbstract.FieldsDescription.InstallmentsTotal),
            new(ContractLineAbstract.FieldsName.Liberated, ContractLineAbstract.FieldsDescription.Liberated)
        };

        return descriptionFields;
    }
    
    /// <summary>
    /// Builds pairs for installment fields from Billings.Domain.Installment. Covers sequence, due
    /// and billing dates, totals, discounts, reference period and prorated days.
    /// </summary>
    public List<KeyValuePair<string, string>> GetFieldsInstallment()
    {
        var descriptionFields = new List<KeyValuePair<string, string>>
        {
            new(Billings.Domain.Installment.FieldsName.Sequence, Billings.Domain.Installment.FieldsDescription.Sequence),
            new(Billings.Domain.Installment.FieldsName.DueDate, Billings.Domain.Installment.FieldsDescription.DueDate),
            new(Billings.Domain.Installment.FieldsName.DateBilling, Billings.Domain.Installment.FieldsDescription.DateBilling),
            new(Billings.Domain.Installment.FieldsName.DocTotal, Billings.Domain.Installment.FieldsDescription.DocTotal),
            new(Billings.Domain.Installment.FieldsName.DocEntry, Billings.Domain.Installment.FieldsDescription.DocEntry),
            new(Billings.Domain.Installment.FieldsName.DiscPercent, Billings.Domain.Installment.FieldsDescription.DiscPercent),
            new(Billings.Domain.Installment.FieldsName.Discount, Billings.Domain.Installment.FieldsDescription.Discount),
            new(Billings.Domain.Installment.FieldsName.ReferenceDateInitial, Billings.Domain.Installment.FieldsDescription.ReferenceDateInitial),
            new(Billings.Domain.Installment.FieldsName.ReferenceDateFinal, Billings.Domain.Installment.FieldsDescription.ReferenceDateFinal),
            new(Billings.Domain.Installment.FieldsName.DaysForProrated, Billings.Domain.Installment.FieldsDescription.DaysForProrated)
        };

        return descriptionFields;
    }
    
    /// <summary>
    /// Returns eleven pairs built from BusinessPartnerAddress's FieldsName and Description. These
    /// are the same eleven properties the default-address methods copy.
    /// </summary>
    public List<KeyValuePair<string, string>> GetFieldsContactPerson()
    {
        var descriptionFields = new List<KeyValuePair<string, string>>
        {
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.FieldsName.Address, Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.Description.Address),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.FieldsName.Street, Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.Description.Street),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.FieldsName.Block, Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.Description.Block),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.FieldsName.City, Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.Description.City),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.FieldsName.County, Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.Description.County),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.FieldsName.State, Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.Description.State),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.FieldsName.Country, Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.Description.Country),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.FieldsName.AddrType, Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.Description.AddrType),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.FieldsName.StreetNo, Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.Description.StreetNo),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.FieldsName.Building, Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.Description.Building),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.FieldsName.ZipCode, Obberel.DI.B1.BusinessPartners.BusinessPartnerAddress.Description.ZipCode)
        };

        return descriptionFields;
    }

    /// <summary>
    /// Returns ten pairs built from BusinessPartnerContact's FieldsName and Description. Covers
    /// name parts, address, phones, e-mail, active flag and title.
    /// </summary>
    public List<KeyValuePair<string, string>> GetFieldsAddress()
    {
        var descriptionFields = new List<KeyValuePair<string, string>>
        {
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.FieldsName.Name, Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.Description.Name),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.FieldsName.FirstName, Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.Description.FirstName),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.FieldsName.LastName, Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.Description.LastName),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.FieldsName.Address, Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.Description.Address),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.FieldsName.Tel1, Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.Description.Tel1),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.FieldsName.Tel2, Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.Description.Tel2),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.FieldsName.Cellolar, Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.Description.Cellolar),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.FieldsName.E_MailL, Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.Description.E_MailL),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.FieldsName.Active, Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.Description.Active),
            new(Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.FieldsName.Title, Obberel.DI.B1.BusinessPartners.BusinessPartnerContact.Description.Title)
        };

        return descriptionFields;
    }

    /// <summary>
    /// Returns five pairs from SignProviderSigner, covering name parts, e-mail and digital
    /// signature tag. Unlike the business-partner lists, these take their descriptions from
    /// FieldsDescription rather than Description.
    /// </summary>
    public List<KeyValuePair<string, string>> GetFieldsSigners()
    {
        var descriptionFields = new List<KeyValuePair<string, string>>
        {
            new(Settings.SignProviders.SignProviderSigner.FieldsName.FirstName, Settings.SignProviders.SignProviderSigner.FieldsDescription.FirstName),
            new(Settings.SignProviders.SignProviderSigner.FieldsName.MiddleName, Settings.SignProviders.SignProviderSigner.FieldsDescription.MiddleName),
            new(Settings.SignProviders.SignProviderSigner.FieldsName.LastName, Settings.SignProviders.SignProviderSigner.FieldsDescription.LastName),
            new(Settings.SignProviders.SignProviderSigner.FieldsName.E_MailL, Settings.SignProviders.SignProviderSigner.FieldsDescription.E_MailL),
            new(Settings.SignProviders.SignProviderSigner.FieldsName.DigitalSignatureTag, Settings.SignProviders.SignProviderSigner.FieldsDescription.DigitalSignatureTag)
        };

        return descriptionFields;
    }
}
