/*
 * Creates SAP Business One return documents for a list of billings. Each billing's invoice is
 * loaded by DocEntry and copied into a return whose lines reference the invoice lines. After the
 * return is added, a ReturnBilling record is stored and the billing is cancelled. Progress goes to
 * an optional callback through two counters that CreateReturnBilling resets on every call, so
 * calls sharing one instance must not run at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.BillingSboServices;
using ContractOne.DI.Sbo.Interfaces;
using SAPbobsCOM;
using ReturnBilling = ContractOne.DI.Contracts.Billings.Domain.ReturnBilling;

namespace ContractOne.DI.Contracts.Billings.Services
{
    public class ReturnBillingService : IReturnBillingService
    {
        private readonly ISboDiService _sboDiService;

        private readonly IReturnBillingRepository _returnBillingRepository;

        private readonly IMarketingDocumentService _marketingDocumentService;

        private readonly IPercentageCalculator _percentageCalculator;

        private readonly IBillingSboService _billingSboService;

        /// <summary>
        /// Total and running count used only to compute the progress percentage.
        /// </summary>
        private int QtdOfDocumentsToBill { get; set; }

        private int CurrentIndexToBill { get; set; }

        private void RestartCurrentIndexToBill()
        {
            CurrentIndexToBill = 0;
        }

        public ReturnBillingService(
            ISboDiService   sboDiService, 
            IReturnBillingRepository returnBillingRepository, 
            IMarketingDocumentService marketingDocumentService,
            IPercentageCalculator percentageCalculator,
            IBillingSboService billingSboService)
        {
            _sboDiService = sboDiService;
            _returnBillingRepository = returnBillingRepository;
            _marketingDocumentService = marketingDocumentService;
            _percentageCalculator = percentageCalculator;
            _billingSboService = billingSboService;
        }

        public void CreateReturnBilling(List<Billing> billingList, Action<int> progressBarArgs)
        {
            var docEntryList = billingList.Select(x => x.DocEntry).ToList();
            var documents = GetDocuments(docEntryList);

            RestartCurrentIndexToBill();
            // With 4 billings, the callback receives the percentage for 1 of 4, then 2 of 4, up to
            // 4 of 4.
            QtdOfDocumentsToBill = billingList.Count;

            foreach (var document in documents)
            {
                var ficAddSBO = _sboDiService.CreateDocument(BoObjectTypes.oReturns);

                ficAddSBO = FillDocumentReturnSBO(ficAddSBO, document);
                // The record and the cancellation below run only after Add returns for this return
                // document.
                _sboDiService.Add(ficAddSBO, "Erro ao criar pedido no SAP.".i18n());
                // Looks up the billing by the invoice's DocEntry. If the list holds a DocEntry
                // twice, two returns are created and both are recorded against the first matching
                // billing.
                FillDocumentReturn(ficAddSBO, billingList.Where(x => x.DocEntry == document.DocEntry).First());

                // With no callback, the index is not advanced either.
                if (progressBarArgs == null) continue;
                progressBarArgs.Invoke(_percentageCalculator.CalcPercentageProcess(++CurrentIndexToBill, QtdOfDocumentsToBill));
            }
        }

        private Documents FillDocumentReturnSBO(Documents documentReturn, Documents document)
        {
            var first = true;
            documentReturn.CardCode = document.CardCode;
            documentReturn.CardName = document.CardName;
            // Document and tax dates are set to now, while the due date is copied from the
            // invoice.
            documentReturn.DocDate = DateTime.Now;
            documentReturn.DocDueDate = document.DocDueDate;
            documentReturn.TaxDate = DateTime.Now;
            documentReturn.Reference1 = document.Reference1;
            documentReturn.Reference2 = document.Reference2;
            documentReturn.SalesPersonCode = document.SalesPersonCode;
            documentReturn.DiscountPercent = document.DiscountPercent;
            documentReturn.DocCurrency = document.DocCurrency;
            documentReturn.Project = document.Project;
            documentReturn.PaymentGroupCode = document.PaymentGroupCode;
            documentReturn.Comments = document.Comments;
            documentReturn.Confirmed = document.Confirmed;

            for (int i = 0; i < document.Lines.Count; i++)
            {
                // The return's Lines already hold one editable line, so the first source line
                // fills it in place. Add is called only from the second line on.
                if(!first)
                    documentReturn.Lines.Add();
                first = false;

                // Moves the source cursor so document.Lines reads invoice line i.
                document.Lines.SetCurrentLine(i);


                // BaseType, BaseEntry and BaseLine together link this return line to its invoice
                // line.
                documentReturn.Lines.BaseType = (int)BoObjectTypes.oInvoices;
                documentReturn.Lines.BaseEntry = document.Lines.DocEntry;

                documentReturn.Lines.ItemCode = document.Lines.ItemCode;
                documentReturn.Lines.ItemDescription = document.Lines.ItemDescription;
                documentReturn.Lines.Quantity = document.Lines.Quantity;
                documentReturn.Lines.Price = document.Lines.Price;
                documentReturn.Lines.UnitPrice = document.Lines.UnitPrice;
                documentReturn.Lines.BaseLine = document.Lines.LineNum;
                documentReturn.Lines.AccountCode = document.Lines.AccountCode;
                documentReturn.Lines.Usage = document.Lines.Usage;
                documentReturn.Lines.SalesPersonCode = document.Lines.SalesPersonCode;

                // Runs while the return's current line is the one just filled, so the numbers
                // attach to the matching line.
                _billingSboService.AssignSerialNumbers(documentReturn, document.Lines);
                _billingSboService.AssignBatchNumbers(documentReturn, document.Lines);
            }

            return documentReturn;
        }

        /// <summary>
        /// Saves the ContractOne record of the return first, then cancels the billing.
        /// </summary>
        private void FillDocumentReturn(Documents documentReturnSbo, Billing billings)
        {
            var returnBilling = DBContractOne.CreateObject<ReturnBilling>();

            returnBilling.ContractId = billings.ContractId;
            returnBilling.BillingId = billings.Id;
            returnBilling.UserName = billings.UserName;
            returnBilling.DocEntry = billings.DocEntry;
            returnBilling.DocTotal = billings.DocTotal;
            returnBilling.DateAdd = DateTime.Now;

            _returnBillingRepository.Add(returnBilling);
            billings.CancelBilling(false, true);
        }

        /// <summary>
        /// Loads each invoice in the order of the DocEntry list, so the results follow the order of
        /// the billing list.
        /// </summary>
        private List<Documents> GetDocuments(List<int> docEntryList)
        {
            List<Documents> documents = new List<Documents>();

            foreach (var item in docEntryList)
            {
                var documento = _sboDiService.CreateDocument(BoObjectTypes.oInvoices);

                documents.Add(_sboDiService.GetByKey(BoObjectTypes.oInvoices, item));
            }

            return documents;
        }

        /// <summary>
        /// Returns every stored return record from the repository.
        /// </summary>
        public List<ReturnBilling> GetAll()
        {
            return _returnBillingRepository.GetAll();
        }
    }
}
