/*
 * Copies contract line items into additive line items and back, and reads stored additive line
 * items through a repository. CreateAdditiveLineItems sends each contract line item through
 * FillByContractLineItem and then overwrites the copied sequence with a running counter. The
 * reverse copy, FillByAdditiviLineItem, carries more fields than the forward copy: the measurement
 * flag, the project code and the Ocr codes and name. The repository is used only by the lookup by
 * additive line id.
 */
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Domain.Services.Measurements;

namespace ContractOne.Business.Contracts
{
    public class ContractAddiviteLineService : IContractAdditiveLineService
    {
        private readonly IContractAdditiveLineItemRepository _contractAdditiveLineItemRepository;

        public ContractAddiviteLineService(IContractAdditiveLineItemRepository contractAdditiveLineItemRepository)
        {
            _contractAdditiveLineItemRepository = contractAdditiveLineItemRepository;
        }

        /// <summary>
        /// Items are numbered from sequence + 1 because of the pre-increment. For example, sequence
        /// 3 with two items gives sequences 4 and 5. The caller's value is not changed, since the
        /// int is passed by value. An empty list returns an empty list.
        /// </summary>
        public List<ContractAdditiveLineItem> CreateAdditiveLineItems(List<ContractLineItem> lineItems, int sequence = 0)
        {
            var additiveLineItems = new List<ContractAdditiveLineItem>();
            foreach (var lineItem in lineItems)
            {
                additiveLineItems.Add(CreateAdditiveLineItem(lineItem, ++sequence));
            }
            return additiveLineItems;
        }

        private ContractAdditiveLineItem CreateAdditiveLineItem(ContractLineItem lineItem, int sequence)
        {
            var additiveLineItem = FillByContractLineItem(lineItem);
            additiveLineItem.Sequence = sequence;

            return additiveLineItem;
        }

        /// <summary>
        /// Only seven fields are copied. When this is called through CreateAdditiveLineItem, the
        /// Sequence copied here is replaced right away.
        /// </summary>
        public ContractAdditiveLineItem FillByContractLineItem(ContractLineItem lineItem)
        {
            return new ContractAdditiveLineItem()
            {
                Sequence = lineItem.Sequence,
                Description = lineItem.Description,
                MeasureUnitId = lineItem.MeasureUnitId,
                PriceUnit = lineItem.PriceUnit,
                DaysForDelivery = lineItem.DaysForDelivery,
                ItemCode = lineItem.ItemCode,
                ItemName = lineItem.ItemName
            };
        }

        /// <summary>
        /// Sequence is kept as it is. The measurement, project and Ocr fields are copied here,
        /// although FillByContractLineItem does not assign them.
        /// </summary>
        public ContractLineItem FillByAdditiviLineItem(ContractAdditiveLineItem lineItem)
        {
            return new ContractLineItem()
            {
                Sequence = lineItem.Sequence,
                Description = lineItem.Description,
                MeasureUnitId = lineItem.MeasureUnitId,
                PriceUnit = lineItem.PriceUnit,
                DaysForDelivery = lineItem.DaysForDelivery,
                ItemCode = lineItem.ItemCode,
                ItemName = lineItem.ItemName,
                UseInMeasurement = lineItem.UseInMeasurement,
                PrjCode = lineItem.PrjCode,
                OcrCode = lineItem.OcrCode,
                OcrCode2 = lineItem.OcrCode2,
                OcrCode3 = lineItem.OcrCode3,
                OcrCode4 = lineItem.OcrCode4,
                OcrCode5 = lineItem.OcrCode5,
                OcrCodeName = lineItem.OcrCodeName,
            };
        }

        /// <summary>
        /// Passes the id straight to the repository, with no filtering or checks here.
        /// </summary>
        public List<ContractAdditiveLineItem> GetLineItemsByAdditiveLineId(int additiveLineId)
        {
            return _contractAdditiveLineItemRepository.GetAllContractAdditiveLinesItem(additiveLineId);
        }
    }
}
