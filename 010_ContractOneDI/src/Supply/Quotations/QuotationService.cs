/*
 * Applies quotation-level rules on top of IQuotationRepository: lookups that throw when nothing is
 * found, removal gated on status, closing of the linked purchase request lines, and the move to
 * finalized pricing. Each close operation has two overloads. The id overload loads the quotation
 * from DBContractOne and fills its lines and their items. The instance overload calls the purchase
 * service. The RequestLinesClosed flag makes both overloads return early once a quotation is
 * closed, and it is set and persisted only after the purchase service call returns.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Supply.Quotations
{
    public class QuotationService : IQuotationService
    {
        private IQuotationRepository _quotationRepository;
        private IRequestPurchaseLineSboService _reqPurchaseServ;

        public QuotationService(IQuotationRepository quotationRepository, IRequestPurchaseLineSboService reqPurchaseServ)
        {
            _quotationRepository = quotationRepository;
            _reqPurchaseServ = reqPurchaseServ;
        }

        /// <summary>
        /// Throws instead of returning null, so callers can use the result without a null check.
        /// </summary>
        public Quotation Get(int id)
        {
            Quotation quotation = _quotationRepository.Get(id);
            if (quotation == null) throw new Exception("Cotação Nº [{0}] não encontrada".i18n(id));
            return quotation;
        }

        public void AddQuotation(Quotation quotation)
        {
            _quotationRepository.Add(quotation);
        }

        public void UpdateQuotation(Quotation quotation)
        {
            _quotationRepository.Update(quotation);
        }

        public void Remove(Quotation quotation)
        {

            // The status is read from a copy loaded by Id, not from the passed instance, so the
            // check uses the stored status rather than the caller's in-memory one; only quotations
            // in the on-quotation status can be removed.
            Quotation qut = DBContractOne.GetByKey<Quotation>(quotation.Id);
            if (!qut.IsStatusOnQuotation()) throw new Exception("Cotação não está com status [Em cotação]".i18n());
            _quotationRepository.Remove(quotation);
        }

        public void ClosePurchaseRequestByLines(int quotationId, Settings.Setting setting)
        {
            ValidIfClosePurchaseRequestOnSapIsChecked(setting);

            Quotation quotation = DBContractOne.GetByKey<Quotation>(quotationId);
            if (quotation.RequestLinesClosed) return;

            // Lines and their items are loaded here because the instance overload hands the
            // quotation, with these children, to the purchase service.
            quotation.FillQuotationLines();
            quotation.Lines.ToList().ForEach(c => c.FillQuotationLineItens());
            ClosePurchaseRequestByLines(quotation, setting);
        }

        public void ClosePurchaseRequestByLines(Quotation quotation, Settings.Setting setting)
        {
            // Checked again because this overload is public and can be called directly with a
            // quotation that is already loaded.
            ValidIfClosePurchaseRequestOnSapIsChecked(setting);

            if (quotation.RequestLinesClosed) return;

            _reqPurchaseServ.ClosePurchaseRequest(quotation);
            // The record is marked modified before the closed flag is set, so UpdateQuotation
            // persists the flag together with the change of state.
            quotation.SetModifyState();
            quotation.RequestLinesClosed = true;
            UpdateQuotation(quotation);
        }

        /// <summary>
        /// Follows the same flow as ClosePurchaseRequestByLines, but skips the setting check and
        /// closes the lines through the given company database.
        /// </summary>
        public void ClosePurchaseRequestLines(int quotationId, string companyDb)
        {
            Quotation quotation = DBContractOne.GetByKey<Quotation>(quotationId);
            if (quotation.RequestLinesClosed) return;

            quotation.FillQuotationLines();
            quotation.Lines.ToList().ForEach(c => c.FillQuotationLineItens());
            ClosePurchaseRequestLines(quotation, companyDb);
        }

        public void ClosePurchaseRequestLines(Quotation quotation, string companyDb)
        {
            if (quotation.RequestLinesClosed) return;

            _reqPurchaseServ.CloseLinesOfPurchaseRequest(quotation, companyDb);
            quotation.SetModifyState();
            quotation.RequestLinesClosed = true;
            UpdateQuotation(quotation);
        }

        public void FinalizePricing(int quotationId)
        {
            Quotation quotation = DBContractOne.GetByKey<Quotation>(quotationId);
            // Only quotations sent to the supplier can move to finalized pricing; any other status
            // throws and nothing is saved.
            if (!quotation.IsStatusSendedToSupplier()) throw new Exception("Somente é possível finalizar precificação de cotações com status [Enviado para Fornecedor]".i18n());
            quotation.SetModifyState();
            quotation.StatusEnum = QuotationStatusEnum.FinalizedPricing;
            UpdateQuotation(quotation);
        }

        /// <summary>
        /// Guard shared by both ClosePurchaseRequestByLines overloads: it throws, naming the
        /// setting by its field description, when ClosePurchaseRequestOnSap is off.
        /// </summary>
        private void ValidIfClosePurchaseRequestOnSapIsChecked(Settings.Setting setting)
        {
            if (!setting.ClosePurchaseRequestOnSap) 
                throw new Exception("Parâmetro \"{0}\" não está habilitado.".i18n(Settings.Setting.FieldsDescription.ClosePurchaseRequestOnSap));
        }

        public List<QuotationContactPerson> GetContactPerson(int id)
        {
            return _quotationRepository.GetContactPerson(id);
        }
    }
}
