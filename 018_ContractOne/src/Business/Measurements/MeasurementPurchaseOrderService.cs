/*
 * Builds SAP Business One purchase order documents from a measurement and its contract.
 * CreatePurchaseOrder opens a transaction, asks the SBO repository for an empty purchase order
 * bound to the injected company, and copies the measurement's partner, dates, currency and
 * optional terms onto its header. SetTaxLinePurchaseOrder fills the withholding tax rows of one
 * document line from a measurement line's taxes.
 */
using System;
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Administrations;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Company;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Services.Sbo;

namespace ContractOne.Business.Measurements
{
    public class MeasurementPurchaseOrderService : IMeasurementPurchaseOrderService
    {
        private readonly IAdministrationRepository _administrationRepository;
        private readonly ISboRepository _sboRepository;
        private readonly IAttachmentSboService _attachmentSboService;
        private readonly ICompanySourceRepository _companySourceRepository;
        private readonly IConnectionControl _connectionControl;
        private readonly SboCompany _sboCompany;
        
        public MeasurementPurchaseOrderService(IAdministrationRepository administrationRepository,
                                               ISboRepository sboRepository,
                                               IAttachmentSboService attachmentSboService,
                                               ICompanySourceRepository companySourceRepository,
                                               IConnectionControl connectionControl,
                                               SboCompany sboCompany)
        {
            _administrationRepository = administrationRepository;
            _sboRepository = sboRepository;
            _attachmentSboService = attachmentSboService;
            _companySourceRepository = companySourceRepository;
            _connectionControl = connectionControl;
            _sboCompany = sboCompany;
        }
        
        /// <summary>
        /// The measurement argument has a null default but its fields are read directly, so callers
        /// must pass one; contract must also be non-null because its project, payment method and
        /// participation flag are read.
        /// </summary>
        public SAPbobsCOM.Documents CreatePurchaseOrder(Contract contract, SAPbobsCOM.Documents docSbo = null, Measurement _measurement = null)
        {
             // The transaction is completed only after every header field is set; if any step
             // throws, the scope is disposed without Complete.
             using (var tran = _connectionControl.StartTrans())
             {
                 var cn = _connectionControl.DataConnection();
                 _companySourceRepository.GetByKey(_measurement.CompanyId);
                 var docPurchaseOrder = _sboRepository.CreateDocument(SAPbobsCOM.BoObjectTypes.oPurchaseOrders,_sboCompany);
                 docPurchaseOrder.CardCode = _measurement.CardCode;
                 docPurchaseOrder.CardName = _measurement.CardName;
                 // Tax date and document date both take the one server date read from the data
                 // connection, so they always match.
                 docPurchaseOrder.TaxDate  = docPurchaseOrder.DocDate = cn.GetServerDate();
                 docPurchaseOrder.DocDueDate = _measurement.DueDate;
                 docPurchaseOrder.DocType = SAPbobsCOM.BoDocumentTypes.dDocument_Items;
                 docPurchaseOrder.DocCurrency = _measurement.Currency;

                 // A zero discount leaves the document's own default; a discount of 5 on a
                 // contract not counted for participation sets DiscountPercent to 5.0.
                 if (_measurement.DiscPrcnt != 0 && !contract.IsAccountsForParticipation())
                     docPurchaseOrder.DiscountPercent = _measurement.DiscPrcnt.To<double>();
                 
                 if(!string.IsNullOrEmpty(contract.ProjectId))
                     docPurchaseOrder.Project = contract.ProjectId;

                 // GroupNum is nullable, so both null and zero leave the SAP payment terms
                 // untouched.
                 if (_measurement.GroupNum != null && _measurement.GroupNum != 0)
                     docPurchaseOrder.PaymentGroupCode = _measurement.GroupNum;
                
                 if(!string.IsNullOrEmpty(contract.PaymentMethod))
                        docPurchaseOrder.PaymentMethod = contract.PaymentMethod;
                
                 // The configured document object is returned; this method itself never calls Add
                 // on it.
                 tran.Complete();
                 return docPurchaseOrder;
             }
        }
        
        void CreateLines(SAPbobsCOM.Documents pDoc, CompanySource pCompany, Contract contract)
        {
        }
        
        /// <summary>
        /// The first tax fills the line's existing withholding row and marks the line WT-liable;
        /// each later tax first calls Add to open a new row, so three taxes mean two Add calls and
        /// three filled rows. With no taxes nothing is set.
        /// </summary>
        void SetTaxLinePurchaseOrder(SAPbobsCOM.Document_Lines pDocLine, MeasurementLine line)
         {
                 bool first = true;
                 foreach (var tax in line.Taxes)
                 {
                     if (first)
                     {
                         first = false;
                         pDocLine.WTLiable = SAPbobsCOM.BoYesNoEnum.tYES;
                     }
                     else
                     {
                         pDocLine.WithholdingTaxLines.Add();
                     }
                    
                     pDocLine.WithholdingTaxLines.WTCode = tax.WtCode;
                     // Base and sum are rounded to two decimals, so a tax sum of 10.456 is sent as
                     // 10.46.
                     pDocLine.WithholdingTaxLines.TaxableAmount = Math.Round(tax.TaxBase.To<double>(), 2);
                     pDocLine.WithholdingTaxLines.WTAmount = Math.Round(tax.TaxSum.To<double>(), 2);
                 }
         }
         
        void SetTaxInfoPurchaseOrder(CompanySource pCompany, SAPbobsCOM.Documents pDoc, SAPbobsCOM.Document_Lines pDocLine, MeasurementLine line)
        {
        }
    }
}
