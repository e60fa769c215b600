/*
 * Validates and stores product sale reports, running each add, update and remove inside its own
 * TransactionScope. Validate checks that the report is present and asserts a contract, a valid
 * sale date and a revenue type. For reports whose source is ControlShop, it also checks the
 * document entry. Updates and removals additionally throw for any report tied to a measurement.
 * SaveFromList reconciles a full list against every stored report by Id, calling Add, Update and
 * Remove per item.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.ProductSaleReports;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Services.ProductSaleReports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace ContractOne.Business.WorkPlans
{
    public class ProductSaleReportService : IProductSaleReportService
    {
        private IProductSaleReportRepository _productSaleReportRepository;
        public ProductSaleReportService(IProductSaleReportRepository productSaleReportRepository)
        {
            _productSaleReportRepository = productSaleReportRepository;
        }

       
        public void Add(ProductSaleReport productSaleReport)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                // Adds skip the measurement check, so a new report may carry a MeasurementId.
                Validate(productSaleReport);
                _productSaleReportRepository.Add(productSaleReport);
                scope.Complete();
            }
        }

        public void Remove(ProductSaleReport productSaleReport)
        {

            using (TransactionScope scope = new TransactionScope())
            {
                Validate(productSaleReport);
                // A report linked to a measurement throws here, which leaves the scope uncompleted
                // and skips the removal.
                ValidateMeasurement(productSaleReport);
                _productSaleReportRepository.Remove(productSaleReport);
                scope.Complete();
            }
        }

        public void Update(ProductSaleReport productSaleReport)
        {
           
            using (TransactionScope scope = new TransactionScope())
            {
                Validate(productSaleReport);
                ValidateMeasurement(productSaleReport);
                _productSaleReportRepository.Update(productSaleReport);
                scope.Complete();
            }
        }      
        public void Validate(ProductSaleReport productSaleReport)
        {
            // A null report throws before any assertion below reads its members.
            if(productSaleReport == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.ListIsNotEmpty));
            }
            productSaleReport.ContractId.AssertNotNull(MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.ContractNotFounded)); ;
            productSaleReport.SaleDate.AssertIsNotInvalidDate(MessageSystem.InvalidDate);
            productSaleReport.RevenueTypeId.AssertNotNull(MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.InvalidRevenueTypeId));
            if (IsSourceControlShop(productSaleReport))
            {
                decimal zero = 0;
                // Only a DocEntryId equal to zero reaches this assertion, and only for ControlShop
                // reports; for other sources DocEntryId is not checked at all.
                if (zero.Equals(productSaleReport.DocEntryId))
                {
                   productSaleReport.DocEntryId.AssertNotNull(MessageSystem.ValueNotInformed, MessageService.Message(MessageSystem.InvalidRevenueTypeId));
                }
            }
        }

        public bool IsSourceControlShop(ProductSaleReport productSaleReport)
        {
            // Compares Source with the ControlShop enum member using Equals.
            return  ProductSaleReportSourceEnum.ControlShop.Equals(productSaleReport.Source);
        }
       

        public List<ProductSaleReport> GetAll()
        {
            return _productSaleReportRepository.GetAll();
        }

        public List<ProductSaleReport> GetProductSalesReportByStatusAndPeriod(int statusId, DateTime startDateOfSale, DateTime endDateOfSale)
        {
            return _productSaleReportRepository.GetProductSalesReportByStatusAndPeriod(statusId,startDateOfSale, endDateOfSale);
        }
        public ProductSaleReport GetById(int Id)
        {
            return _productSaleReportRepository.GetById(Id);
        }

        /// <summary>
        /// Reconciles by Id. Stored reports whose Id is missing from the list are removed, listed
        /// reports whose Id is stored are updated, and the rest are added. With stored Ids 1 and 2
        /// and incoming Ids 2 and 0, report 0 is added, report 2 is updated and report 1 is
        /// removed.
        /// </summary>
        public void SaveFromList(List<ProductSaleReport> productSaleReport)
        {
            var productSaleReportInDataBase = GetAll();
            var productSaleReportRemove = (productSaleReportInDataBase.Where(lineProductSaleReport => !productSaleReport.Any(u => u.Id.Equals(lineProductSaleReport.Id)))).ToList();
            var productSaleReportEdit = (productSaleReport.Where(lineProductSaleReport => productSaleReportInDataBase.Any(u => u.Id.Equals(lineProductSaleReport.Id)))).ToList();
            var productSaleReportAdd = (productSaleReport.Where(lineProductSaleReport => !productSaleReportInDataBase.Any(u => u.Id.Equals(lineProductSaleReport.Id)))).ToList();
            // Runs adds, then updates, then removes. Each call has its own scope, so an exception
            // partway stops the save, while the scopes of earlier calls have already completed.
            foreach (var lineProductSaleReport in productSaleReportAdd)
            {
                Add(lineProductSaleReport);
            }

            foreach (var lineProductSaleReport in productSaleReportEdit)
            {
                Update(lineProductSaleReport);
            }
            // The removal list holds the stored instances, so ValidateMeasurement checks their
            // stored MeasurementId, and any linked report throws and stops the remaining removals.
            foreach (var lineProductSaleReport in productSaleReportRemove)
            {
                Remove(lineProductSaleReport);
            }

        }

        private void ValidateMeasurement(ProductSaleReport productSaleReport)
        {
            // Any positive MeasurementId counts as linked; zero or a negative value passes.
            if (productSaleReport.MeasurementId > 0)
            {
                throw new Exception(MessageService.Message(MessageSystem.LinkedMeasurement));
            }
        }
    }
}
