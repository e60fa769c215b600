/*
 * Wraps a status repository so that each add, update and remove runs in its own TransactionScope,
 * and offers a sync that makes the stored set match a supplied list. SaveFromList reads every
 * stored record through GetAll and splits the records by ID into ones to add, update and remove.
 * It then applies them in that order through this class's own methods. Because each call opens its
 * own scope, a sync is one atomic unit only when the caller already holds an ambient transaction,
 * which a default TransactionScope joins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using ContractOne.Business.ProductSaleReportsStatus;
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.ProductSaleReportsStatus;
using ContractOne.Domain.Services.ProductSaleReportsStatus;

namespace ContractOne.Business.ProductSaleReportsStatus
{
    public class ProductSaleReportStatusService : IProductSaleReportStatusService
    {
        private IProductSaleReportStatusRepository _productSaleReportStatusRepository;

        public ProductSaleReportStatusService(IProductSaleReportStatusRepository productSaleReportStatusRepository)
        {
            _productSaleReportStatusRepository = productSaleReportStatusRepository;
        }

        public void Add(ContractOne.Domain.BusinessOne.ProductSaleReportsStatus.ProductSaleReportStatus productSaleReportStatus)
        {
            // The scope commits only when Complete runs; if the repository throws, disposing the
            // scope without Complete rolls the write back.
            using (var tran = new TransactionScope())
            {
                _productSaleReportStatusRepository.Add(productSaleReportStatus);
                tran.Complete();
            }
        }

        public void Remove(ContractOne.Domain.BusinessOne.ProductSaleReportsStatus.ProductSaleReportStatus productSaleReportStatus)
        {
            using (var tran = new TransactionScope())
            {
                _productSaleReportStatusRepository.Remove(productSaleReportStatus);
                tran.Complete();
            }
        }

        public void Update(ContractOne.Domain.BusinessOne.ProductSaleReportsStatus.ProductSaleReportStatus productSaleReportStatus)
        {
            using (var tran = new TransactionScope())
            {
                _productSaleReportStatusRepository.Update(productSaleReportStatus);
                tran.Complete();
            }
        }

        public List<ContractOne.Domain.BusinessOne.ProductSaleReportsStatus.ProductSaleReportStatus> GetAll()
        {
            return _productSaleReportStatusRepository.GetAll();
        }

        public ContractOne.Domain.BusinessOne.ProductSaleReportsStatus.ProductSaleReportStatus GetById(int Id)
        {
            return _productSaleReportStatusRepository.GetById(Id);
        }

        public void SaveFromList(List<ContractOne.Domain.BusinessOne.ProductSaleReportsStatus.ProductSaleReportStatus> productSaleReportStatus)
        {

            // The comparison is against the whole stored table, so any stored status missing from
            // the list is deleted, and an empty list removes every stored status.
            var productSaleReportStatusInDataBase = GetAll();

            // Matching uses ID only. For example, stored IDs {1,2,3} and incoming IDs {2,3,4} give
            // remove {1}, update {2,3} and add {4}.
            var listProductSaleReportStatusRemove = productSaleReportStatusInDataBase.Where(lineProductSaleReport => productSaleReportStatus.Any(u => u.ID.Equals(lineProductSaleReport.ID)) == false).ToList();
            var listProductSaleReportStatusUpdate = productSaleReportStatus.Where(lineProductSaleReport => productSaleReportStatusInDataBase.Any(u => u.ID.Equals(lineProductSaleReport.ID))).ToList();
            var listProductSaleReportStatusAdd = productSaleReportStatus.Where(lineProductSaleReport => productSaleReportStatusInDataBase.Any(u => u.ID.Equals(lineProductSaleReport.ID)) == false).ToList();

            // Adds run first, then updates, then removes, and each call commits separately.
            foreach (var lineproductSaleReportAdd in listProductSaleReportStatusAdd)
            {
                Add(lineproductSaleReportAdd);
            }

            foreach (var lineproductSaleReportUpdate in listProductSaleReportStatusUpdate)
            {
                Update(lineproductSaleReportUpdate);
            }

            foreach (var lineproductSaleReportRemove in listProductSaleReportStatusRemove)
            {
                Remove(lineproductSaleReportRemove);
            }
        }
    }
}
