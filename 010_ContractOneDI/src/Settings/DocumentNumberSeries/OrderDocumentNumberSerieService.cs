/*
 * Thin service over the order number series repository. The lookups pass straight through. Save
 * validates every new or edited row, checks that it is not already in use, then hands the whole
 * list to the repository.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.DI.Settings.DocumentNumberSeries
{
    public class OrderDocumentNumberSerieService : IOrderDocumentNumberSerieService
    {
        private readonly IOrderDocumentNumberSerieRepository _orderDocumentNumberSerieRepository;

        public OrderDocumentNumberSerieService(IOrderDocumentNumberSerieRepository orderDocumentNumberSerieRepository)
        {
            _orderDocumentNumberSerieRepository = orderDocumentNumberSerieRepository;
        }

        public OrderDocumentNumberSerie GetByKey(int id)
        {
            return _orderDocumentNumberSerieRepository.GetByKey(id);
        }
        public List<OrderDocumentNumberSerie> GetAll()
        {
            return _orderDocumentNumberSerieRepository.GetAll();
        }

        public OrderDocumentNumberSerie GetSerieByUsage(int companySouceId, int usageId)
        {
            return _orderDocumentNumberSerieRepository.GetSerieByUsage(companySouceId, usageId);
        }

        /// <summary>
        /// The in-use rule itself lives in the repository; this method only turns a true result
        /// into the exception.
        /// </summary>
        public void ValidateIfIsInUse(OrderDocumentNumberSerie orderDocumentNumberSerie)
        {
            if (_orderDocumentNumberSerieRepository.IsOrderDocNumberSerieInUse(orderDocumentNumberSerie))
                throw new OrderDocumentNumberSerieInUseException();
            
        }

        /// <summary>
        /// All rows are checked before SaveLines runs, so one invalid or in-use row throws before
        /// anything in the list is written.
        /// </summary>
        public void Save(List<OrderDocumentNumberSerie> documentNumberSeries)
        {
            foreach (var documentNumberSerie in documentNumberSeries)
            {
                // Removed and unchanged rows skip validation and the in-use check.
                if (documentNumberSerie.StateRecord == eState.Insert || documentNumberSerie.StateRecord == eState.Edit)
                {
                    documentNumberSerie.Validate();
                    ValidateIfIsInUse(documentNumberSerie);
                }
            }

            _orderDocumentNumberSerieRepository.SaveLines(documentNumberSeries);
            // After saving, surviving rows are reset to Accessed, so a later Save neither checks
            // nor writes them again; rows in Remove state keep that state.
            documentNumberSeries.Where(c => c.StateRecord != eState.Remove).ToList().ForEach(c => c.StateRecord = eState.Accessed);
        }
    }
}
