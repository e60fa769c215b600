/*
 * Creates and cancels SAP Business One purchase invoices that provision the retained taxes of one
 * measurement, through an ISboRepository. Add and AddTaxProvision walk a list of MeasurementTax
 * rows and skip taxes whose SBO withholding-tax category is "P" or that appear in GuaranteeTax.
 * For the rest, GetInvoice builds a service invoice, which is then added, and its key is stored in
 * the tax's DocEntry. Cancel reverses the documents recorded in MeasurementTaxProvision, then
 * those held only on the measurement's taxes. Invoice creation and cancellation both depend on the
 * GenerateRetainedTaxProvision setting.
 */
using ContractOne.Common;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using Microsoft.Extensions.DependencyInjection;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.Helpers;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Document = Obberel.DI.B1.Documents.Document;

namespace ContractOne.DI.Measurements
{
    public class MeasurementTaxSbo
    {
        private readonly Measurement _measurement;
        private readonly Company _sboCompany;
        /// <summary>
        /// Partner settings are read once, when the instance is created; GetSettingTatTax then
        /// searches them in memory.
        /// </summary>
        private readonly List<SettingTaxPartner> _settingTaxPartners = DBContractOne.GetAll<SettingTaxPartner>();
        private string _prjCode = "";
        private ISboRepository _sboRepository;
        private readonly Document _document;
        
        /// <summary>
        /// document is optional. When it is null, invoices take the server date and no project;
        /// otherwise dates and project come from it.
        /// </summary>
        public MeasurementTaxSbo(Company sboCompany, Measurement pMeasurement, Document document = null)
        {
            _sboRepository = new SboRepository();
            _sboCompany = sboCompany;
            _measurement = pMeasurement;
            _document = document;

        }

        /// <summary>
        /// For each tax not excluded by HasNotCreateDocInSbo, creates the invoice only when
        /// GenerateRetainedTaxProvision is on, but calls SetModifyState either way. Excluded taxes
        /// are left unchanged. Unlike AddTaxProvision, this records no MeasurementTaxProvision row.
        /// </summary>
        internal void Add(CompanySource companySrc)
        {
            var contract = new ContractQuery().GetContractById(_measurement.ContractId);
            foreach (var tax in _measurement.Taxes)
            {
                if (HasNotCreateDocInSbo(_sboCompany, tax.WtCode))
                {
                    continue;
                }
                if (Setting.GetSetting().GenerateRetainedTaxProvision)
                {
                    tax.DocEntry = AddPurchaiseInvoiceForTax(contract, _sboCompany, tax, companySrc);
                }
                tax.SetModifyState();
            }
        }

        /// <summary>
        /// Returns before loading the contract when provisioning is off. For each eligible tax, the
        /// new invoice key is stored in tax.DocEntry before the MeasurementTaxProvision is filled
        /// from that tax and added.
        /// </summary>
        internal void AddTaxProvision(List<MeasurementTax> taxes, int contractId, CompanySource companySrc)
        {
            if (!Setting.GetSetting().GenerateRetainedTaxProvision)
                return;

            var contract = new ContractQuery().GetContractById(contractId);
            foreach (var tax in taxes)
            {
                if (HasNotCreateDocInSbo(_sboCompany, tax.WtCode))
                {
                    continue;
                }                
                tax.DocEntry = AddPurchaiseInvoiceForTax(contract, _sboCompany, tax, companySrc);
                var taxProvision = DBContractOne.CreateObject<MeasurementTaxProvision>();
                taxProvision.FillByMeaurementTax(tax);
                taxProvision.Add();
            }
        }

        private bool HasNotCreateDocInSbo(Company sboCompany, string wtCode)
        {
            // The single | evaluates both sides, so every call queries SBO and the GuaranteeTax
            // table even when the first test is already true.
            return IsCategoryIsPayment(wtCode, sboCompany) | IsPaymentGuarantee(wtCode);
        }

        /// <summary>
        /// Always asks SBO and ignores the Category stored on the MeasurementTax, unlike
        /// MeasurementTax.IsPaymentCategory.
        /// </summary>
        private bool IsCategoryIsPayment(string wtCode, Company sboCompany)
        {
            var wt = B1Helper.GetWitholdingTax(wtCode, sboCompany.CompanyDB);
            return wt.Category == "P";
        }

        private bool IsPaymentGuarantee(string wtCode)
        {
            return DBContractOne.GetAll<GuaranteeTax>(new KeyValuePair<string, object>(GuaranteeTax.FieldsName.WtCode, wtCode)).Any();
        }

        /// <summary>
        /// The key is read right after Add, so it refers to the invoice just added.
        /// </summary>
        private int AddPurchaiseInvoiceForTax(Contract pContract, Company pSboCompany, MeasurementTax pMeasurementTax, CompanySource companySrc)
        {
            var invoice = GetInvoice(pContract,pSboCompany, pMeasurementTax, companySrc);
            _sboRepository.Add(invoice, "Erro ao gerar Provisionamento de Imposto(NF de Entrada) no SAP.");
            return _sboRepository.GetNewObjectKey();
        }

        /// <summary>
        /// Builds a service-type purchase invoice and fills its current line. The partner comes
        /// from the SettingTaxPartner matching the tax's WtCode, the account from the SBO
        /// withholding-tax record, and the amount from TaxSum converted to double. Cost-center
        /// codes come from the contract only where they are not blank. The tax Id becomes
        /// SequenceSerial, and the measurement's DocEntry is written to U_Source_Id_NF as text.
        /// </summary>
        private Documents GetInvoice(Contract pContract,Company pSboCompany, MeasurementTax pMeasurementTax, CompanySource companySrc)
        {
            var settingTax = GetSettingTatTax(pMeasurementTax);
            var partner = B1Helper.GetBusinessPartner(settingTax.CardCode, pSboCompany.CompanyDB);
            var whTax = B1Helper.GetWitholdingTax(pMeasurementTax.WtCode, pSboCompany.CompanyDB);
            var invoice = _sboRepository.CreateDocument(BoObjectTypes.oPurchaseInvoices);

            System.Diagnostics.Debug.Assert(invoice != null, "A invoice é nula ao capturar o tipo do SAP");

            var setting = Setting.GetSetting();

            // The branch is assigned only when UseTaxLogon is off. In that case, a multi-branch
            // setup with BusinessPlaceId 0 throws before the invoice is returned.
            if (!setting.UseTaxLogon)
            {
                if (Setting.IsMultiBranch() && companySrc.BusinessPlaceId == 0)
                    throw new System.Exception("Não definida filial para entidade");

                invoice.BPL_IDAssignedToInvoice = companySrc.BusinessPlaceId;
            }

            invoice.CardCode = partner.CardCode;
            invoice.CardName = partner.CardName;
            if (_document == null) { 
                // The chained assignment gives DocDate and TaxDate the same server date.
                invoice.DocDate = invoice.TaxDate = Obberel.DI.DataBaseAdapter.GetServerDate(); 
            }else
            {
                invoice.DocDate = _document.DocDate;
                invoice.TaxDate = _document.TaxDate;
            }
            if (_document != null)
                invoice.Project = _document.Project;
            invoice.DocType = BoDocumentTypes.dDocument_Service;
            invoice.Comments = string.Format(
                                                "Baseado na Medição [{0}] do Contrato [{1}]",
                                                 _measurement.SequenceNumber,
                                                 _measurement.ContractId);

            invoice.PaymentGroupCode = partner.GroupNum;
            invoice.SequenceCode = -2;
            invoice.SequenceSerial = pMeasurementTax.Id;
            invoice.SequenceModel = settingTax.ModelId.ToString(CultureInfo.InvariantCulture);

            if (!string.IsNullOrWhiteSpace(partner.PymCode))
                invoice.PaymentMethod = partner.PymCode;

            invoice.Lines.ItemDescription = string.Format("{0}-{1}", pMeasurementTax.WtCode, pMeasurementTax.WtName);
            invoice.Lines.LineTotal = pMeasurementTax.TaxSum.To<double>();
            invoice.Lines.AccountCode = whTax.Account;
            invoice.Lines.CFOPCode = settingTax.CfopCode;
            invoice.Lines.TaxCode = settingTax.TaxCode;
            if (_document != null)
                invoice.Lines.ProjectCode = _document.Project;
            invoice.UserFields.Fields.Item("U_Source_Id_NF").Value = _measurement.DocEntry.ToString();
            if (!string.IsNullOrWhiteSpace(pContract.OcrCode))
                invoice.Lines.CostingCode = pContract.OcrCode;

            if (!string.IsNullOrWhiteSpace(pContract.OcrCode2))
                invoice.Lines.CostingCode2 = pContract.OcrCode2;

            if (!string.IsNullOrWhiteSpace(pContract.OcrCode3))
                invoice.Lines.CostingCode3 = pContract.OcrCode3;

            if (!string.IsNullOrWhiteSpace(pContract.OcrCode4))
                invoice.Lines.CostingCode4 = pContract.OcrCode4;

            if (!string.IsNullOrWhiteSpace(pContract.OcrCode5))
                invoice.Lines.CostingCode5 = pContract.OcrCode5;

            _sboRepository.SetType(invoice, DocumentSboTypeEnum.TaxProvision);

            return invoice;
        }

        /// <summary>
        /// Picks the first partner setting whose WtCode equals the tax's by exact, case-sensitive
        /// comparison. It throws when none matches, so every provisioned tax code needs a
        /// SettingTaxPartner entry.
        /// </summary>
        private SettingTaxPartner GetSettingTatTax(MeasurementTax pMeasurementTax)
        {
            var settingTax = _settingTaxPartners.FirstOrDefault(c => c.WtCode == pMeasurementTax.WtCode);
            if (settingTax == null)
                throw new Exception("Não encontrado configuração de parceiro para o imposto [{0}]".Fmt(pMeasurementTax.WtCode));

            return settingTax;
        }

        private Company GetSboCompany()
        {
            return SboCompany.SboCompanyFromUi;
        }

        /// <summary>
        /// Cancels the invoices recorded in MeasurementTaxProvision first, then those of
        /// measurement taxes whose DocEntry matches no provision, so no document is cancelled
        /// twice. Example: provisions with DocEntry 101 and 102, and taxes with 101, 103 and 0,
        /// send only 103 and 0 to the second pass, where 0 is skipped.
        /// </summary>
        internal void Cancel()
        {
            if (!Setting.GetSetting().GenerateRetainedTaxProvision)
                return;

            var taxes = GetTaxesProvision(_measurement.Id);
            CancelTaxFromProvision(taxes);

            CancelTaxFromMsrTax(_measurement.Taxes.Where(t => taxes.All(p => p.DocEntry != t.DocEntry)).ToList());
        }

        private void CancelTaxFromProvision(IList<MeasurementTaxProvision> taxes)
        {
            foreach (var tax in taxes)
                CancelTax(tax.WtCode, tax.DocEntry);
        }

        private void CancelTaxFromMsrTax(IList<MeasurementTax> taxes)
        {
            foreach (var tax in taxes)
                CancelTax(tax.WtCode, tax.DocEntry);            
        }

        /// <summary>
        /// Skips excluded tax codes and a DocEntry of 0; the int is promoted to decimal for the
        /// comparison. The exclusion test runs first, so the SBO and GuaranteeTax queries happen
        /// even for 0.
        /// </summary>
        private void CancelTax(string wtCode, int docEntry)
        {
            if (HasNotCreateDocInSbo(_sboCompany, wtCode) || decimal.Zero == docEntry)
            {
                return;
            }

            _sboRepository.AddCancellation(BoObjectTypes.oPurchaseInvoices, docEntry, "Não foi possível criar documento de cancelamento.", cancelOnDocDate: false);
        }

        /// <summary>
        /// Reads the provision rows stored for the measurement id. When there are none, every tax
        /// of the measurement goes to Cancel's second pass.
        /// </summary>
        public List<MeasurementTaxProvision> GetTaxesProvision(int measurementId)
        {
            return DBContractOne.GetAll<MeasurementTaxProvision>(new KeyValuePair<string, object>(MeasurementTaxProvision.FieldsName.MeasurementId, measurementId)).ToList();
        }
    }
}
