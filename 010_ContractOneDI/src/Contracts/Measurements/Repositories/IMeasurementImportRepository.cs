/*
 * Declares data access for measurement imports. It resolves contract and contract line view models
 * from a company database, a CNPJ and a default item code. It lists imports in a date range with a
 * given status, reads import lines and their history, and adds or updates stored records.
 */
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using ContractOne.DI.Contracts.Measurements.ViewModels.MeasurementImports;
using ContractOne.DI.Measurements;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.Repositories;

public interface IMeasurementImportRepository
{
    bool ExistMeasurementImportWithFileName(string fileName);
    /// <summary>
    /// When the caller omits the contract type, it defaults to ContractTypeEnum.None. The
    /// ByRepresentative variant below has the same parameters and default.
    /// </summary>
    MsrImportContractViewModel GetContractViewModel(string companyDb, string cnpj, ContractTypeEnum contractType = ContractTypeEnum.None);
    MsrImportContractViewModel GetContractViewModelByRepresentative(string companyDb, string cnpj, ContractTypeEnum contractType = ContractTypeEnum.None);
    MsrImportContractLineViewModel GetContractLineViewModel(int contractId, string itemCodeDefault);
    List<MeasurementImportViewModel> GetMeasurementImportViewModels(DateTime startDate, DateTime endDate, MeasurementImportStatusEnum status);
    List<MeasurementImportLineHist> GetMsrImportLineHistByMsrImportLineId(int msrImportLineId);
    MeasurementImportLine GetMeasurementImportLine(int msrImportLineId);

    /// <summary>
    /// Add and Update are generic and constrained to TableAdapter subtypes, so one method pair
    /// covers every adapter type a caller passes.
    /// </summary>
    void Add<T>(T adapter) where T : TableAdapter;
    void Update<T>(T adapter) where T : TableAdapter;
}
