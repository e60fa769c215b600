/*
 * Declares the service that turns imported placas XML data into measurements and measurement
 * import records. By signature, CreateMsrImportXmlViewModels takes a placas document and returns a
 * list of view models. CreateMeasurementsBy takes that list together with the MeasurementImport,
 * and AddMeasurementImport stores an import with the Archive that CreateArchive builds from it.
 * Validation members report problems through a StringBuilder or by returning a bool. Three
 * OnProcessDocumentsHandle events let callers follow a processing run.
 */
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using ContractOne.DI.Contracts.Measurements.ViewModels.MeasurementImports;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Measurements;
using System.Text;

namespace ContractOne.DI.Contracts.Measurements.Services
{
    public interface IMeasurementImportService
    {
        /// <summary>
        /// All three events share the OnProcessDocumentsHandle delegate type, so one handler method
        /// can be attached to the start, the progress and the end event.
        /// </summary>
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;

        bool ExistMeasurementImportWithFileName(string fileName);
        List<MeasurementImportViewModel> GetMeasurementImportViewModels(DateTime startDate, DateTime endDate, MeasurementImportStatusEnum status);
        List<MeasurementImportLineHist> GetMeasurementImportLineHistByMsrImportLineId(int msrImportLineId);
        List<MeasurementImportXmlViewModel> CreateMsrImportXmlViewModels(string companyDb, placas msrImportXml, string itemCodeDefault);
        MeasurementImportXmlViewModel CreateMsrImportXmlViewModel(string companyDb, placasLoja line, string itemCodeDefault);
        /// <summary>
        /// The contract line view model is nullable, so this error path also serves lines whose
        /// contract line could not be resolved. The StringBuilder carries the error text.
        /// </summary>
        MeasurementImportXmlViewModel CreateMsrImportXmlViewModelWithError(placasLoja line, MsrImportContractViewModel contractVm, MsrImportContractLineViewModel? contractLineVm, StringBuilder sb);
        MeasurementImportXmlViewModel CreateMeasurementImportXmlViewModel(MeasurementImportLine msrImportLine);
        void UpdateMeasurementImportLine(MeasurementImportViewModel msrImportVm, string userName);
        /// <summary>
        /// This method and AddMeasurementAndMsrImportLine take the same two types in opposite
        /// parameter order, so check which one a call site binds to before editing either.
        /// </summary>
        void AddMeasurementAndUpdateMsrImportLine(MeasurementImportLine msrImportLine, Measurement measurement);
        /// <summary>
        /// This overload takes the whole list of view models. The next overload takes a single view
        /// model plus the server date that date calculations use.
        /// </summary>
        void CreateMeasurementsBy(MeasurementImport msrImport, List<MeasurementImportXmlViewModel> viewModels);
        void CreateMeasurementsBy(MeasurementImport msrImport, MeasurementImportXmlViewModel vm, DateTime serverDate);
        void AddMeasurementAndMsrImportLine(Measurement measurement, MeasurementImportLine msrImportLine);
        void AddMeasurementImport(MeasurementImport msrImport, Archive archive);
        Archive CreateArchive(MeasurementImport msrImport);
        MeasurementImportLine CreateMeasurementImportLine(MeasurementImportXmlViewModel vm, int msrImportId);
        Measurement CreateMeasurement(MeasurementImportXmlViewModel vm, DateTime serverDate);
        /// <summary>
        /// The result comes back through the out parameter dueDate rather than a return value. It
        /// is derived from the server date and a base due date.
        /// </summary>
        void GetDueDate(DateTime serverDate, DateTime dueDateBase, out DateTime dueDate);
        Measurement CreateMeasurementAndFillHeader(Contract contract, DateTime dueDate, string comments);
        MeasurementLine CreateMeasurementLineAndFill(decimal measurementValue, Contract contract, ContractLine contractLine);
        MeasurementImportLineHist CreateMeasurementImportLineHist(string errorMsg);
        void SaveXmlInDirectory(string targetPath);
        /// <summary>
        /// Returns a bool and also receives a StringBuilder. The CNPJ is passed separately from the
        /// view model it is checked against.
        /// </summary>
        bool IsValidContractVm(MsrImportContractViewModel contractVm, string cnpj, StringBuilder sb);
        /// <summary>
        /// The import line parameter is annotated nullable, so callers may pass null here.
        /// </summary>
        void ValidMsrImportLineBeforeUpdate(MeasurementImportLine? msrImportLine);
        /// <summary>
        /// Like IsValidContractVm, this returns a bool and takes a StringBuilder. It also needs the
        /// contract id and the default item code used to find the line.
        /// </summary>
        bool IsValidContractLineVm(MsrImportContractLineViewModel lineVm, int contractId, string cnpj, string itemCodeDefault, StringBuilder sb);
        void ValidContractAndLines(Contract contract, ContractLine? contractLine, MeasurementImportXmlViewModel vm);
    }
}
