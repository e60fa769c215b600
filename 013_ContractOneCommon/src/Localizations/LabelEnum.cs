using Obberel.UI.Localization;

namespace ContractOne.Common.Localizations
{
    /// <summary>
    /// Reference of all label in UI.
    /// </summary>
    public enum LabelEnum
    {
        /// <summary>
        /// The ok
        /// </summary>
        OK,
        /// <summary>
        /// The cancel
        /// </summary>
        Cancel,
        /// <summary>
        /// The description
        /// </summary>
        Description,
        /// <summary>
        /// The holidays
        /// </summary>
        Holidays,
        /// <summary>
        /// The year
        /// </summary>
        Year,
        /// <summary>
        /// The country
        /// </summary>
        Country,
        /// <summary>
        /// The state
        /// </summary>
        State,
        /// <summary>
        /// The county
        /// </summary>
        County,
        /// <summary>
        /// The holiday dates
        /// </summary>
        HolidayDates,
        /// <summary>
        /// The new
        /// </summary>
        New,
        /// <summary>
        /// The edit
        /// </summary>
        Edit,
        /// <summary>
        /// The remove
        /// </summary>
        Remove,
        /// <summary>
        /// The document numbering
        /// </summary>
        DocumentNumbering,
        /// <summary>
        /// The document numbering cadastre
        /// </summary>
        DocumentNumberingCadastre,
        /// <summary>
        /// The prefix
        /// </summary>
        Prefix,
        /// <summary>
        /// The initial number
        /// </summary>
        InitialNumber,
        /// <summary>
        /// The next number
        /// </summary>
        NextNumber,
        /// <summary>
        /// The quantity of digits
        /// </summary>
        QuantityOfDigits,
        /// <summary>
        /// The document type
        /// </summary>
        DocumentType,
        /// <summary>
        /// The add
        /// </summary>
        Add,
        /// <summary>
        /// The alternative number configuration
        /// </summary>
        AlternativeNumberConfiguration,
        /// <summary>
        /// The parameters
        /// </summary>
        Parameters,
        /// <summary>
        /// The contract type
        /// </summary>
        ContractType,
        /// <summary>
        /// The alternative numbers
        /// </summary>
        AlternativeNumbers,
        /// <summary>
        /// The project
        /// </summary>
        Project,
        /// <summary>
        /// The projects cadastre
        /// </summary>
        ProjectsCadastre,
        /// <summary>
        /// The project code
        /// </summary>
        ProjectCode,
        /// <summary>
        /// The project name
        /// </summary>
        ProjectName,
        /// <summary>
        /// The active
        /// </summary>
        Active,
        /// <summary>
        /// The valid since
        /// </summary>
        ValidSince,
        /// <summary>
        /// The valid until
        /// </summary>
        ValidUntil,
        /// <summary>
        /// The projects
        /// </summary>
        Projects,
        /// <summary>
        /// The list
        /// </summary>
        List,
        /// <summary>
        /// The user validations
        /// </summary>
        UserValidations,
        /// <summary>
        /// The validation administration
        /// </summary>
        ValidationAdministration,
        /// <summary>
        /// The name
        /// </summary>
        Name,
        /// <summary>
        /// The validate query
        /// </summary>
        ValidateQuery,
        /// <summary>
        /// The approval sequence
        /// </summary>
        ApprovalSequence,
        /// <summary>
        /// The approval place
        /// </summary>
        ApprovalPlace,
        /// <summary>
        /// The up
        /// </summary>
        Up,
        /// <summary>
        /// The down
        /// </summary>
        Down,
        /// <summary>
        /// The classification by user
        /// </summary>
        ClassificationByUser,
        /// <summary>
        /// The conf colors
        /// </summary>
        ConfColors,
        /// <summary>
        /// The companies
        /// </summary>
        Companies,
        /// <summary>
        /// The company registration
        /// </summary>
        CompanyRegistration,
        /// <summary>
        /// The code
        /// </summary>
        Code,
        /// <summary>
        /// The server type
        /// </summary>
        ServerType,
        /// <summary>
        /// The database
        /// </summary>
        Database,
        /// <summary>
        /// The company name
        /// </summary>
        CompanyName,
        /// <summary>
        /// The business place code
        /// </summary>
        BusinessPlaceCode,
        /// <summary>
        /// The sap user
        /// </summary>
        SapUser,
        /// <summary>
        /// The sap password
        /// </summary>
        SapPassword,
        /// <summary>
        /// The connection test
        /// </summary>
        ConnectionTest,
        /// <summary>
        /// The discount groups configurations
        /// </summary>
        DiscountGroupsConfigurations,
        /// <summary>
        /// The guarantee tax
        /// </summary>
        GuaranteeTax,
        /// <summary>
        /// The invoice model list
        /// </summary>
        InvoiceModelList,
        /// <summary>
        /// The company
        /// </summary>
        Company,
        /// <summary>
        /// The tax and partner parameters
        /// </summary>
        TaxAndPartnerParameters,
        /// <summary>
        /// The user
        /// </summary>
        User,
        /// <summary>
        /// The password
        /// </summary>
        Password,
        /// <summary>
        /// The supplier by item group
        /// </summary>
        SupplierByItemGroup,
        /// <summary>
        /// The users by project undertaking
        /// </summary>
        UsersByProjectUndertaking,
        /// <summary>
        /// The warehouse by project undertaking
        /// </summary>
        WarehouseByProjectUndertaking,
        /// <summary>
        /// The pattern
        /// </summary>
        Pattern,
        /// <summary>
        /// The units of measure
        /// </summary>
        UnitsOfMeasure,
        /// <summary>
        /// The approval model
        /// </summary>
        ApprovalModel,
        /// <summary>
        /// The effective date
        /// </summary>
        EffectiveDate,
        /// <summary>
        /// The eddit approval model
        /// </summary>
        EdditApprovalModel,
        /// <summary>
        /// The automatic
        /// </summary>
        Automatic,
        /// <summary>
        /// The value ranges
        /// </summary>
        ValueRanges,
        /// <summary>
        /// The query
        /// </summary>
        Query,
        /// <summary>
        /// The approval levels
        /// </summary>
        ApprovalLevels,
        /// <summary>
        /// The approvers
        /// </summary>
        Approvers,
        /// <summary>
        /// The approval query adm
        /// </summary>
        ApprovalQueryAdm,
        /// <summary>
        /// The execute
        /// </summary>
        Execute,
        /// <summary>
        /// The confirmation and message
        /// </summary>
        ConfirmationAndMessage,
        /// <summary>
        /// The yes
        /// </summary>
        Yes,
        /// <summary>
        /// The No
        /// </summary>
        No,
        /// <summary>
        /// The selection quotation
        /// </summary>
        SelectQuotation,
        /// <summary>
        /// The quotation number
        /// </summary>
        QuotationNumber,
        /// <summary>
        /// The date
        /// </summary>
        Date,
        /// <summary>
        /// The inform the new date
        /// </summary>
        InformTheNewDate,
        /// <summary>
        /// The inform the quantity
        /// </summary>
        InformTheQuantity,
        /// <summary>
        /// The quantity
        /// </summary>
        Quantity,

        /// <summary>
        /// The wait
        /// </summary>
        Wait,
        /// <summary>
        /// The contract one
        /// </summary>
        ContractOne,
        /// <summary>
        /// The select
        /// </summary>
        Select,
        /// <summary>
        /// The select all
        /// </summary>
        SelectAll,
        /// <summary>
        /// The initial date
        /// </summary>
        InitialDate,
        /// <summary>
        /// The final date
        /// </summary>
        FinalDate,
        /// <summary>
        /// The delete
        /// </summary>
        Delete,
        /// <summary>
        /// The delete all
        /// </summary>
        DeleteAll,
        /// <summary>
        /// The delete listed
        /// </summary>
        DeleteListed,
        /// <summary>
        /// The importation log
        /// </summary>
        ImportationLog,
        /// <summary>
        /// The Client
        /// </summary>
        Client,
        /// <summary>
        /// The status
        /// </summary>
        Status,
        /// <summary>
        /// The Total
        /// </summary>
        Total,
        /// <summary>
        /// The Comments
        /// </summary>
        Comments,
        /// <summary>
        /// The import content
        /// </summary>
        Content,
        /// <summary>
        /// The Document Information
        /// </summary>
        DocumentInformations,
        /// <summary>
        /// The ImportManager
        /// </summary>
        ImportManager,
        /// <summary>
        /// The Options of operations
        /// </summary>
        OptionsOperations,
        /// <summary>
        /// The Source
        /// </summary>
        Source,
        /// <summary>
        /// The Filter
        /// </summary>
        Filter,
        /// <summary>
        /// The import for contract
        /// </summary>
        ImportForContract,
        /// <summary>
        /// The reasons
        /// </summary>
        Reasons,
        /// <summary>
        /// The Items
        /// </summary>
        Items,
        /// <summary>
        /// The Import from
        /// </summary>
        ImportFrom,
        /// <summary>
        /// The additional information 
        /// </summary>
        AdditionalInformation,
        /// <summary>
        /// The change log
        /// </summary>
        ChangeLog,
        /// <summary>
        /// The display differences
        /// </summary>
        DisplayDifferences,
        /// <summary>
        /// The differences
        /// </summary>
        Differences

    }
}
