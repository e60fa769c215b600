/*
 * Adds, reads and updates purchase orders together with their lines through two repositories, and
 * sends new orders into the approval flow. Add stamps the user and machine name, then saves the
 * header first so that each line can take its Id. After that it sends all lines to approval at the
 * Quotation stage. Update validates and saves the header, then syncs the lines against the stored
 * ones by Id. Reads load the header and attach its lines from the line repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Enums;
using ContractOne.Domain.PurchaseOrders;
using ContractOne.Domain.Services.PurchaseOrders;

namespace ContractOne.Business.PurchaseOrders
{
    public class PurchaseOrderService : IPurchaseOrderService
    {
        private IPurchaseOrderRepository _purchaseOrderRepository;
        private IPurchaseOrderLineRepository _purchaseOrderLineRepository;
        private Domain.Approvals.IApprovalFlowService _approvalFlowService;

        public PurchaseOrderService(IPurchaseOrderRepository purchaseOrderRepository,
            IPurchaseOrderLineRepository purchaseOrderLineRepository,
            Domain.Approvals.IApprovalFlowService approvalFlowService)
        {
            _purchaseOrderRepository = purchaseOrderRepository;
            _purchaseOrderLineRepository = purchaseOrderLineRepository;
            _approvalFlowService = approvalFlowService;
        }

        public void Add(PurchaseOrder purchaseOrder, string UserName)
        {
            purchaseOrder.UserName = UserName;
            purchaseOrder.MachineName = Environment.MachineName;

            // The lines read purchaseOrder.Id after this call, so the header has to be saved
            // before any line.
            _purchaseOrderRepository.Add(purchaseOrder);

            purchaseOrder.Lines.ForEach(line =>
            {
                line.PurchaseOrderId = purchaseOrder.Id;
                _purchaseOrderLineRepository.Add(line);
            });

            // Approval is requested only after every line exists, using the order's Id and the
            // given user name.
            _approvalFlowService.SendAllLinesToApproval(purchaseOrder.Id, UserName, ApprovalPlaceEnum.Quotation);
        }

        public PurchaseOrder GetByKey(int id)
        {
            var returning = _purchaseOrderRepository.GetByKey(id);
            // This replaces whatever Lines the loaded header carried with the lines stored for
            // this order.
            returning.Lines = _purchaseOrderLineRepository.GetByPurchaseOrderId(id);

            return returning;
        }

        public void Update(PurchaseOrder purchaseOrder)
        {
            purchaseOrder.Validate();
            _purchaseOrderRepository.Update(purchaseOrder);
            SavePurchaseOrderLines(purchaseOrder.Lines, purchaseOrder);
        }

        private void SavePurchaseOrderLines(List<Item> purchaseOrders, PurchaseOrder purchaseOrder)
        {
            var purchaseOrdersLinesInDb = _purchaseOrderLineRepository.GetByPurchaseOrderId(purchaseOrder.Id);
            // For example, stored line Ids {10,11} and incoming Ids {11,12} give delete 10, update
            // 11 and insert 12.
            var purchaseOrdersLinesToDelete =
                purchaseOrdersLinesInDb.Where(line => purchaseOrders.Any(inLine => inLine.Id == line.Id) == false)
                    .ToList();
            var purchaseOrdersLinesToUpdate =
                purchaseOrders.Where(inLine => purchaseOrdersLinesInDb.Any(line => line.Id == inLine.Id)).ToList();
            var purchaseOrdersLinesToInsert =
                purchaseOrders.Where(inLine => purchaseOrdersLinesInDb.Any(line => line.Id == inLine.Id) == false)
                    .ToList();

            // Deletes run before any line is validated, so a line that fails Validate later leaves
            // the earlier deletes in place unless a transaction surrounds the call.
            purchaseOrdersLinesToDelete.ForEach(line => { _purchaseOrderLineRepository.Remove(line); });

            purchaseOrdersLinesToUpdate.ForEach(line =>
            {
                // Each line is pointed at this order whatever PurchaseOrderId the caller set.
                line.PurchaseOrderId = purchaseOrder.Id;
                line.Validate();
                _purchaseOrderLineRepository.Update(line);
            });

            purchaseOrdersLinesToInsert.ForEach(line =>
            {
                line.PurchaseOrderId = purchaseOrder.Id;
                line.Validate();
                _purchaseOrderLineRepository.Add(line);
            });
        }
    }
}
