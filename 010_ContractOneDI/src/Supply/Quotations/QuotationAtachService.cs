/*
 * Passes each quotation attachment call, unchanged, to the repository injected through the
 * constructor, with no checks or transformation of its own.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Supply.Quotations
{
    public class QuotationAtachService : IQuotationAtachService
    {
        private IQuotationAtachRepository _quotationAtachRepository;
        public QuotationAtachService(IQuotationAtachRepository quotationAtachRepository)
        {
            _quotationAtachRepository = quotationAtachRepository;
        }
        public void AddQuotation(QuotationSupplyAttach attachments)
        {
            _quotationAtachRepository.Add(attachments);
        }

        public QuotationSupplyAttach Get(int id)
        {
            return _quotationAtachRepository.Get(id);
        }

        public List<Archives.Archive> GetArchive(int id)
        {
            return _quotationAtachRepository.GetArchive(id);
        }

        /// <summary>
        /// The supplierId argument goes straight to GetAttachDocments, and the list the repository
        /// builds is returned as is.
        /// </summary>
        public List<QuotationSupplyAttach> GetAttaches(int supplierId)
        {
            return _quotationAtachRepository.GetAttachDocments(supplierId);
        }

        public void Remove(QuotationSupplyAttach attachments)
        {
            _quotationAtachRepository.Remove(attachments);
        }

        public void UpdateQuotation(QuotationSupplyAttach attachments)
        {
            _quotationAtachRepository.Update(attachments);
        }
    }
}
