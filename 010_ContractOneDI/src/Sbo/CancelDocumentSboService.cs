/*
 * Cancels SAP Business One documents through an ISboRepository. Orders are cancelled directly by
 * DocEntry. Invoices are loaded first and checked: one that is already cancelled, or returned and
 * closed, is left alone, and one with return lines that is still open raises an error. Otherwise a
 * cancellation document is added, with cancelOnDocDate passed through.
 */
using ContractOne.DI.Sbo.Interfaces;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Sbo
{
    public class CancelDocumentSboService : ICancelDocumentSboService
    {
        private ISboRepository _sboRepository;
        public CancelDocumentSboService()
        {
            // The repository is created here rather than injected.
            _sboRepository = new SboRepository();
        }

        public void CancelOrder(BoObjectTypes objType, eDocumentObjectType eDocObjType, int docEntry)
        {
            const string errorMessage = "Erro ao cancelar documento no SAP.";

            _sboRepository.Cancel(objType, docEntry, errorMessage);
        }

        public void CancelInvoice(BoObjectTypes objType, eDocumentObjectType eDocObjType, int docEntry, bool cancelOnDocDate)
        {
            var document = _sboRepository.GetByKey(objType, docEntry);

            // Already-cancelled and fully returned invoices are skipped, so a repeated call adds
            // no second cancellation.
            if (document.Cancelled == BoYesNoEnum.tYES || InvoiceWasReturned(document, eDocObjType))
                return;

            _sboRepository.AddCancellation(document, "Não foi possível criar documento de cancelamento.", cancelOnDocDate);
        }

        /// <summary>
        /// Outcomes: no return lines gives false, return lines on a closed document give true, and
        /// return lines on an open document throw.
        /// </summary>
        private bool InvoiceWasReturned(Documents document, eDocumentObjectType eDocObjType)
        {
            bool hasDevolution = GetDevolutionLines(document).Any();
            bool isClosed = document.DocumentStatus == BoStatus.bost_Close;

            if (hasDevolution && !isClosed)
                throw new Exception(
                    $"Existe devolução para o Documento "+
                    $"[{DocumentObjectType.GetName(eDocObjType)}] Nº [{document.DocEntry}], porém a mesma não está fechada.");

            return isClosed && hasDevolution;
        }

        private List<Line> GetDevolutionLines(Documents document)
        {
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            // Return lines are matched on BaseEntry and on the base document type.
            var line = new Line(companyDb, eDocumentObjectType.Returns);
            var table = new TableQuery(line, false);

            table.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.BaseEntry], document.DocEntry));
            // BaseType holds the source document's DocObjectCode as an int. This excludes returns
            // based on other document types that share the same DocEntry.
            table.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.BaseType], (int)document.DocObjectCode));

            return line.FillCollection<Line>(table);
        }
    }
}
