/*
 * Imports installments from a DataTable for one contract line and splits the outcome into imported
 * and not-imported lists. It also offers a flag for the not-imported list and the expected column
 * names. Three events report the start, progress and end of processing, and three Set methods take
 * the matching description, percent, and nothing.
 */
namespace ContractOne.DI.Contracts.Billings.Interfaces {
    using ContractOne.DI.Contracts.Billings.Domain;
    using ContractOne.DI.Helpers.Events;
    using System.Collections.Generic;
    using System.Data;

    public interface IInstallmentImportationService {

        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;

        List<Installment> InstallmentsImported { get; set; }

        List<InstallmentNotImported> InstallmentsNotImported { get; set; }

        bool HasInstallmentsNotImported { get; }

        List<string> InstallmentColumns { get; }

        void ImportInstallments(DataTable dataTable, int contractId, int contractLineId);

        void SaveSheetInDirectory(string targetPath);

        void SetOnStartProcessDoc(string description);
        void SetOnProcessDoc(int percent);
        void SetOnEndProcessDoc();
    }
}
