/*
 * Builds and posts an SAP Business One service-type purchase invoice for one contract guarantee
 * payment. The constructor loads the payment's lines, so they are ready before `Add` runs. `Add`
 * reads the contract and its company source and fills the document header, a single line and the
 * installments from the payment and the general settings. It then posts the document through the
 * repository and returns the new object key. Missing branch or tax settings raise exceptions
 * before anything is posted.
 */
using Obberel.DI;
using System;
using System.Linq;
using Obberel.Framework;
using SAPbobsCOM;
using ContractOne.DI.Settings;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Contracts
{
    public class ContractGuaranteePaymentSbo
    {
        private readonly ContractGuaranteePayment _contractGuaranteePayment;
        /// <summary>
        /// Created in the constructor and used by `Add` for both document creation and posting, so
        /// the key returned comes from this same repository instance.
        /// </summary>
        private Sbo.Interfaces.ISboRepository _sboRepository;

        public ContractGuaranteePaymentSbo(ContractGuaranteePayment pContractGuaranteePayment)
        {
            _sboRepository = new Sbo.SboRepository();
            _contractGuaranteePayment = pContractGuaranteePayment;

            // Populates `Lines` here so that `Add` can take the account of the first line; without
            // it the account would not be set.
            _contractGuaranteePayment.FillLines();
        }

        internal Int32 Add()
        {
            Contract contract = DBContractOne.GetByKey<Contract>(_contractGuaranteePayment.ContractId, "Contrato");
            CompanySource company = contract.GetCompanySource();
            var __oInvoice = _sboRepository.CreateDocument(BoObjectTypes.oPurchaseInvoices);
            Setting settings = Setting.GetSetting();

            if (!settings.UseTaxLogon)
            {
                // The branch is assigned only when tax logon is off; in multi-branch mode a
                // company source with branch 0 stops the invoice before any field is filled.
                if (Setting.IsMultiBranch() && company.BusinessPlaceId == 0)
                    throw new Exception("Não definida filial para entidade");

                __oInvoice.BPL_IDAssignedToInvoice = company.BusinessPlaceId;
            }

            __oInvoice.CardCode = contract.CardCode;
            __oInvoice.CardName = contract.CardName;
            __oInvoice.DocDate = __oInvoice.TaxDate = DataBaseAdapter.GetServerDate();

            if (!string.IsNullOrEmpty(contract.ProjectId))
                __oInvoice.Project = contract.ProjectId;

            __oInvoice.DocType = BoDocumentTypes.dDocument_Service;

            if (_contractGuaranteePayment.GroupCode != 0)
                __oInvoice.PaymentGroupCode = _contractGuaranteePayment.GroupCode;

            if (!string.IsNullOrEmpty(_contractGuaranteePayment.PayMethCod))
                __oInvoice.PaymentMethod = _contractGuaranteePayment.PayMethCod;

            __oInvoice.DocTotal = _contractGuaranteePayment.DocTotal.To<Double>();
            __oInvoice.DownPaymentType = DownPaymentTypeEnum.dptInvoice;
            __oInvoice.Lines.SetCurrentLine(0);
            __oInvoice.Lines.ItemDescription = string.Format("Caução [{0}] do Contrato [{1}]", _contractGuaranteePayment.Id, _contractGuaranteePayment.ContractId);

            if (!string.IsNullOrEmpty(contract.ProjectId))
                __oInvoice.Lines.ProjectCode = contract.ProjectId;

            __oInvoice.Lines.UnitPrice = _contractGuaranteePayment.DocTotal.To<Double>();
            __oInvoice.Lines.LineTotal = _contractGuaranteePayment.DocTotal.To<Double>();

            // Checked after the header is filled but before posting, so a missing default tax code
            // throws and no document reaches the repository.
            if (string.IsNullOrEmpty(settings.GuaranteeTaxDefault))
                throw new Exception("Imposto padrão para retenção não informado" + "\n" + "Informe em: Parâmetros Gerais => Fornecedor => Imposto padrão para retenção");

            __oInvoice.Lines.TaxCode = settings.GuaranteeTaxDefault;

            if (!string.IsNullOrEmpty(contract.ProjectId))
                __oInvoice.Project = contract.ProjectId;

            // The account comes from the first payment line only; with no lines the field is left
            // unset on the document.
            if (_contractGuaranteePayment.Lines.Count > 0)
                __oInvoice.Lines.AccountCode = _contractGuaranteePayment.Lines.FirstOrDefault().Account;

            __oInvoice.DocTotal = _contractGuaranteePayment.DocTotal.To<Double>();

            Boolean newLine = true;
            // The first installment writes into the row the document already has, and each later
            // one calls `Installments.Add` first; with three installments, `Add` runs twice and
            // three rows result.
            foreach (var installment in _contractGuaranteePayment.Installments)
            {
                if (newLine)
                    newLine = false;
                else
                    __oInvoice.Installments.Add();

                __oInvoice.Installments.DueDate = installment.DueDate;
                __oInvoice.Installments.Total = (double)installment.InsTotal;
            }

            _sboRepository.Add(__oInvoice, "Erro ao gerar pagamento do caução no SAP.");
            return _sboRepository.GetNewObjectKey();
        }
    }
}
