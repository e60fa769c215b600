/*
 * Declares how a Contract is filled from an imported document. Header and lines have sale and
 * purchase variants, and representatives have their own method. Apportionments and sale reports
 * are filled per line, from the ContractLine, its DocumentImportLine and the parent Contract. A
 * spreadsheet variant fills the contract from a DocumentSheet and returns it, then fills lines
 * from DataRow rows. LineWithError is read-write state on the service instance, so its value
 * outlives a single call.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Helpers;
using ContractOne.DI.Importations;
using ContractOne.DI.Importations.ImportatinSheet;
using ContractOne.DI.Reports;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using System;
using System.Data;

namespace ContractOne.DI.Contracts.Services
{
    public interface IContractDocumentImportService
    {
        int LineWithError { get; set; }
        void FillContractByDocImportOfSale(Contract contract, DocumentImport documentImport);

        void FillContractLineByDocImportOfSale(Contract contract, DocumentImport documentImport);

        void FillContractByDocImportOfPurchase(Contract contract, DocumentImport documentImport);
        
        void FillContractRepresentative(Contract contract, DocumentImport documentImport);
        
        void FillApportionments(ContractLine contractLine, DocumentImportLine documentImportLine, Contract contract);

        void FillSaleReports(ContractLine contractLine, DocumentImportLine documentImportLine, Contract contract);

        void FillContractLineByDocImportOfPurchase(Contract contract, DocumentImport documentImport);

        /// <summary>
        /// Both flags default to false when a caller omits them.
        /// </summary>
        ContractAdditive CreateAdditiveFromDocImport(DocumentImport documentImport, int contractId, Boolean isCreatingAdditives = false, Boolean isFromSpreadsheet = false);

        Contract FillContractByDocImportSheet(Contract contract, DocumentSheet documentImport);

        /// <summary>
        /// sheetLines has the type that LINQ to DataSet yields from AsEnumerable and Where on a
        /// DataTable.
        /// </summary>
        void FillContractLineByDocImportSheet(Contract contract, DocumentSheet documentImport, EnumerableRowCollection<DataRow> sheetLines);

        void ValidContractLine(string companyDb, ContractLine contractLine);
    }
}
