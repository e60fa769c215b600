using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using System.Data;

namespace ContractOne.DI.Undertakings.Services
{
    /// <summary>
    /// Declares the spreadsheet import of undertakings. It implements IProcess and raises start,
    /// per-document and end events. Save takes five DataTables: undertakings, business places,
    /// products, owners and beneficiaries. CreateUndertakingsImport receives the undertaking sheet
    /// as a DataTable and the other four as EnumerableRowCollection&lt;DataRow&gt;, and
    /// SaveUndertakings takes the resulting UndertakingImport list. Each row builder takes one
    /// DataRow and a company database name, while the ValidFields checks take only the row.
    /// </summary>
    public interface IUndertakingImportationService : IProcess
    {
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;
        /// <summary>
        /// Undertakings and UndertakingsNotImporteds are settable, while HasUndertakingNotImported
        /// is read-only.
        /// </summary>
        List<Undertaking> Undertakings { get; set; }
        List<UndertakingNotImported> UndertakingsNotImporteds { get; set; }
        bool HasUndertakingNotImported { get; }
        /// <summary>
        /// There is one column-name list for each of the five sheets passed to Save.
        /// </summary>
        List<string> UndertakingColumns { get; }
        List<string> ProductColumns { get; }
        List<string> BusinesPlacesColumns { get; }
        List<string> OwnerColumns { get; }
        List<string> BeneficiaryColumns { get; }
        void SaveSheetInDirectory(string targetPath);
        void Save(DataTable sheetUndertakings, DataTable sheetBusinessPlace, DataTable sheetProduct, DataTable sheetOwner, DataTable sheetBeneficiary);
        void SaveUndertakings(List<UndertakingImport> undertakingImports);
        /// <summary>
        /// SetParentCode takes the undertaking together with its products as a sequence.
        /// </summary>
        void SetParentCode(Undertaking undertaking, IEnumerable<UndertakingProduct> products);        
        List<UndertakingImport> CreateUndertakingsImport(DataTable sheetUndertaking, EnumerableRowCollection<DataRow> sheetBusinessPlaces, EnumerableRowCollection<DataRow> sheetProducts, EnumerableRowCollection<DataRow> sheetOwners, EnumerableRowCollection<DataRow> sheetBeneficiaries);
        Undertaking CreateUndertaking(DataRow row, string companyDb);
        List<UndertakingBusinessPlace> CreateBusinessPlaces(EnumerableRowCollection<DataRow> sheetBusinessPlaces, string companyDb);
        UndertakingBusinessPlace CreateBusinesPlace(DataRow row, string companyDb);
        UndertakingProduct CreateUndertakingProduct(DataRow row, string companyDb);
        UndertakingProductOwner CreateUndertakingProductOwner(DataRow row, string companyDb);
        UndertakingProductBeneficiary CreateUndertakingProductBeneficiary(DataRow row, string companyDb);
        /// <summary>
        /// SetCntctPrsn and SetBank are void and take the beneficiary as a parameter.
        /// GetContactPerson and GetBankAccount return the same types as the repository lookups,
        /// written with full namespaces.
        /// </summary>
        void SetCntctPrsn(string companyDb, int contactPrsnCode, UndertakingProductBeneficiary beneficiary);
        void SetBank(string companyDb, int bankAbsEntry, UndertakingProductBeneficiary beneficiary);
        Obberel.DI.B1.BusinessPartners.BusinessPartnerContact GetContactPerson(string companyDb, int contactPrsnCode);
        ContractOne.DI.Sbo.BusinessPartnerBankAccounts.BusinessPartnerBankAccount GetBankAccount(string companyDb, int bankAbsEntry);

        /// <summary>
        /// The row checks are void and take no company database, unlike the row builders above.
        /// </summary>
        void ValidFieldsUndertaking(DataRow row);
        void ValidFieldsBusinesPlace(DataRow row);
        void ValidFieldsUndertakingProduct(DataRow row);
        void ValidFieldsUndertakingProductOwner(DataRow row);
        void ValidFieldsUndertakingProductBeneficiary(DataRow row);
        /// <summary>
        /// These reference checks match the repository's existence tests, and those that need a
        /// company database take it first.
        /// </summary>
        void ValidCountry(string companyDb, string code);
        void ValidState(string companyDb, string code, string countryCode);
        void ValidCounty(string companyDb, int absId);
        void ValidAreaType(int areaTypeId);
        void ValidProductType(int productTypeId);
        void ValidActivityGroupId(int activityGroupId);
        void ValidBusinessPartner(string companyDb, string cardCode);
        void ValidBusinesPlace(string companyDb, int bplId);
        void ValidProject(string companyDb, string code);
        /// <summary>
        /// ValidDimensons checks a whole UndertakingProduct rather than a single code.
        /// </summary>
        void ValidDimensons(string companyDb, UndertakingProduct product);
        void ValidCenterCost(string companyDb, string code);
    }
}
