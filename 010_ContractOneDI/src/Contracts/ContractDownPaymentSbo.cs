/*
 * Creates the SAP Business One down-payment document for one ContractDownPayment and returns the
 * key of the new object. Add loads the contract and picks the company, then fills the header and
 * the single service line. It then applies dimensions and, when tax logon is off, the branch;
 * after that it attaches files and runs the approval check before adding the document.
 * PreInvoiceStatusId exposes the approval result once Add has run.
 */
using System;
using System.Collections.Generic;

using ContractOne.Common;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using Obberel.Framework;

using SAPbobsCOM;

namespace ContractOne.DI.Contracts
{
    public class ContractDownPaymentSbo
    {
        private readonly DimensionService _dimensionService;
        private readonly ContractDownPayment _contractDownPayment;
        private ISboRepository _sboRepository;
        private IAttachmentSboService _attachmentSboService;

        /// <summary>
        /// PreInvoiceStatusId stays 0 until Add records the approval service's status.
        /// </summary>
        public ContractDownPaymentSbo(Company sboCompany, ContractDownPayment contractDownPayment, DimensionService dimensionService)
        {
            _sboRepository = new SboRepository();
            _attachmentSboService = new AttachmentSboService(_sboRepository);
            _contractDownPayment = contractDownPayment;
            _dimensionService = dimensionService;
            PreInvoiceStatusId = 0;
        }

        public int PreInvoiceStatusId { get; private set; }

        internal int Add()
        {
            var contractQuery = new ContractQuery();

            Contract contract = contractQuery.GetContractById(_contractDownPayment.ContractId);

            // The contract's company is used when 0m.Equals reports the down payment's CompanyId
            // as zero; otherwise the down payment's own company is used. That company's
            // CompanySource supplies the branch checked below.
            int companyId = 0m.Equals(_contractDownPayment.CompanyId)
                ? contract.CompanyId
                : _contractDownPayment.CompanyId;
            CompanySource companySource = DBContractOne.GetByKey<CompanySource>(companyId);

            // A consumer contract produces a sales down payment; any other contract produces a
            // purchase down payment.
            BoObjectTypes objType = contract.IsConstumerContract()
                ? BoObjectTypes.oDownPayments
                : BoObjectTypes.oPurchaseDownPayments;

            Documents sboDocument = _sboRepository.CreateDocument(objType);
            sboDocument.DocDueDate = _contractDownPayment.DueDate;
            sboDocument.CardCode = _contractDownPayment.CardCode;
            sboDocument.CardName = _contractDownPayment.CardName;
            sboDocument.DocDate = sboDocument.TaxDate = _contractDownPayment.ReleaseDate;

            if (!string.IsNullOrEmpty(contract.ProjectId))
            {
                sboDocument.Project = contract.ProjectId;
                sboDocument.Lines.ProjectCode = contract.ProjectId;
            }

            // A contract currency of "##" leaves DocCurrency unset; any other value is copied to
            // the document.
            if (!"##".Equals(contract.Currency))
                sboDocument.DocCurrency = contract.Currency;

            sboDocument.DocType = BoDocumentTypes.dDocument_Service;
            // These user fields record the contract and down-payment ids on the document, and
            // CreatedBy is set to 1.
            sboDocument.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.ContractId).Value =
                _contractDownPayment.ContractId;
            sboDocument.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.CntDownPaymentId).Value =
                _contractDownPayment.Id;
            sboDocument.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.CreatedBy)).Value =
                1;
            sboDocument.PaymentGroupCode = _contractDownPayment.GroupCode;
            sboDocument.PaymentMethod = _contractDownPayment.PayMethCod;
            sboDocument.Comments = _contractDownPayment.GetComments();
            sboDocument.DownPaymentType = DownPaymentTypeEnum.dptInvoice;

            // The single service line carries the whole DocTotal. Its description embeds both ids;
            // for example, down payment 12 of contract 7 reads "Adiantamento [12] do Contrato
            // [7]".
            sboDocument.Lines.ItemDescription = string.Format("Adiantamento [{0}] do Contrato [{1}]", _contractDownPayment.Id, _contractDownPayment.ContractId);

            sboDocument.Lines.LineTotal = _contractDownPayment.DocTotal.To<double>();

            // FillDocuments must run before Documents is read, because the attachments added later
            // come from this list.
            _contractDownPayment.FillDocuments();
            var contractDownPaymentDocumentList = _contractDownPayment.Documents;

            _dimensionService.FillDimensionLineByContract(sboDocument, contract);

            var setting = Setting.GetSetting();
            // The branch is assigned only when tax logon is off. In that case a multi-branch
            // company whose BusinessPlaceId is 0 throws here, before any approval or Add call.
            if (!setting.UseTaxLogon)
            {
                if (Verify.IsMultiBranch() && companySource.BusinessPlaceId == 0)
                {
                    var message = string.Format("Não definida filial para empresa: [{0}] - [{1}], para resolver esse problema acesse:\n[C1 - Adm de Contratos/Configuração/Parâmetros Gerais/Empresas] e defina a filial.",
                        companySource.Id, companySource.CompanyName);
                    throw new Exception(message);
                }

                sboDocument.BPL_IDAssignedToInvoice = companySource.BusinessPlaceId;
            }

            var approvationSboService = new ApprovationSboService();

            var approvationSboParams = new ApprovationSboParams
            {
                ContractId = _contractDownPayment.ContractId,
                DownpaymentId = _contractDownPayment.Id
            };

            AddAttachmentInInvoice(sboDocument, contractDownPaymentDocumentList);

            approvationSboService.ActiveAndCheckApproval(sboDocument, approvationSboParams);
            // The status is read right after the approval check, so it is set even if the Add
            // below throws.
            PreInvoiceStatusId = (int)approvationSboService.PreInvoiceStatus;

            // Approval templates are turned off after Add, even if it throws.
            try
            {
                _sboRepository.Add(sboDocument, "Erro ao gerar adiantamento no SAP.");
            }
            finally
            {
                approvationSboService.DisableApprovalTemplates();
            }

            // The key is read after a successful Add; if Add throws, the exception propagates and
            // no key is read.
            return _sboRepository.GetNewObjectKey();
        }

        /// <summary>
        /// Collects the archives of every attachment on every down-payment document and passes them
        /// to the attachment service in one call. An empty document list returns without calling
        /// the service, and documents with no attachments are skipped.
        /// </summary>
        private void AddAttachmentInInvoice(Documents document, List<ContractDownPaymentDocument> contractDownPaymentDocumentList)
        {
            if (contractDownPaymentDocumentList.IsEmpty()) return;

            var archiveList = new List<Archives.Archive>();
            foreach (var contractDownPaymentDocument in contractDownPaymentDocumentList)
            {
                contractDownPaymentDocument.FillAttachments();
                if (contractDownPaymentDocument.Attachments.IsEmpty())
                {
                    continue;
                }

                contractDownPaymentDocument.Attachments.ForEach(c =>
                {
                    archiveList.Add(DBContractOne.GetByKey<Archives.Archive>(c.ArchiveId));
                });
            }

            _attachmentSboService.AddAttachmentInDocSbo(document, archiveList);
        }
    }
}
