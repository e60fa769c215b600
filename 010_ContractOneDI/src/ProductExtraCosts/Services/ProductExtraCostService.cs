/*
 * Reads and changes ProductExtraCost records. GetProductExtraCosts turns a filter into a table
 * query, and IsStatus asks the database whether a given id currently has a given status. Every
 * write first checks the stored status with IsStatus. Close moves Active to Closed, Reactivate
 * moves Closed to Active, Bill moves Closed to Billed and links the measurement extra cost, and
 * CancelBill removes that link and returns the record to Closed. Update and Remove require Active.
 * The list overloads call the single-item versions in order and stop at the first exception,
 * leaving any earlier items already changed.
 */
using Obberel.DI;
using Obberel.Framework;
using ContractOne.Common.Verifications;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.ProductExtraCosts.Services
{
    public class ProductExtraCostService : IProductExtraCostService
    {
        /// <summary>
        /// Created in the constructor. In the code shown it is used only by Bill.
        /// </summary>
        private ITableAdapterHelper _tableAdapterHelper;

        public ProductExtraCostService()
        {
            _tableAdapterHelper = new TableAdapterHelper();
        }

        public List<ProductExtraCost> GetProductExtraCosts(ProductExtraCostFilter filters)
        {
            var productExtraCost = DBContractOne.CreateObject<ProductExtraCost>();
            var query = new TableQuery(productExtraCost, false);

            // Each filter adds a condition only when it holds a value other than its empty marker.
            // Here that marker is the None status.
            if (!ProductExtraCostStatusEnum.None.Equals(filters.Status))
                query.Where.Add(new QueryParam(
                    productExtraCost.Collumns[ProductExtraCost.FieldsName.Status], filters.Status));

            decimal decNone = 0;

            if (!decNone.Equals(filters.ContractId))
                query.Where.Add(new QueryParam(
                    productExtraCost.Collumns[ProductExtraCost.FieldsName.ContractId], filters.ContractId));

            // DateType is compared as text against the enum name, so it must match the name
            // exactly. Any other value adds no date condition at all.
            if (DateType.DueDate.ToString().Equals(filters.DateType))
            {
                // DateTime.MinValue marks a date as unset. With both dates set, the due date must
                // fall between the first hour of the start day and the last hour of the end day.
                // With only one date set, the range is open on the other side, and with neither
                // set no due-date condition is added.
                if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                    query.Where.Add(new QueryParam(
                        productExtraCost.Collumns[ProductExtraCost.FieldsName.DueDate], eCondition.GreaterThanAndLessThanEqual, filters.StartDate.FirstHour(), filters.EndDate.LastHour()));

                if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue)
                    query.Where.Add(new QueryParam(
                        productExtraCost.Collumns[ProductExtraCost.FieldsName.DueDate], eCondition.GreaterThanEqual, filters.StartDate.FirstHour()));

                if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue)
                    query.Where.Add(new QueryParam(
                        productExtraCost.Collumns[ProductExtraCost.FieldsName.DueDate], eCondition.LessThanEqual, filters.EndDate.LastHour()));
            }
            else if (DateType.ReferenceDate.ToString().Equals(filters.DateType))
            {
                // Reference filtering requires both dates, and an invalid one throws. A record
                // matches when its reference period starts on or after the start day and ends on
                // or before the end day.
                if (!Verify.IsValidDate(filters.StartDate) || !Verify.IsValidDate(filters.EndDate))
                    throw new Exception("Informe uma data de referência inicial e final válida");

                query.Where.Add(new QueryParam(
                    productExtraCost.Collumns[ProductExtraCost.FieldsName.ReferenceDateInitial], eCondition.GreaterThanEqual, filters.StartDate.FirstHour()));

                query.Where.Add(new QueryParam(
                    productExtraCost.Collumns[ProductExtraCost.FieldsName.ReferenceDateFinal], eCondition.LessThanEqual, filters.EndDate.LastHour()));
            }

            return productExtraCost.FillCollection<ProductExtraCost>(query);
        }

        /// <summary>
        /// Selects only the Id, aliased to TableAdapterInt's int column so that the rows fill that
        /// type. The result is true when a stored record has both this id and this status.
        /// </summary>
        public bool IsStatus(int id, ProductExtraCostStatusEnum status)
        {
            var productExtraCost = DBContractOne.CreateObject<ProductExtraCost>();
            TableQuery query = new TableQuery(productExtraCost, false, "T0");
            query.Fields.Add(productExtraCost.Collumns[ProductExtraCost.FieldsName.Id]);
            productExtraCost.Collumns[ProductExtraCost.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;
            query.Where.Add(new QueryParam(
                productExtraCost.Collumns[ProductExtraCost.FieldsName.Id], id));

            query.Where.Add(new QueryParam(
                productExtraCost.Collumns[ProductExtraCost.FieldsName.Status], status));

            List<TableAdapterInt> returnValue = productExtraCost.FillCollection<TableAdapterInt>(query);
            return returnValue.Count > 0;
        }

        public void Reactivate(List<ProductExtraCost> extraCosts)
        {
            foreach (var extraCost in extraCosts)
                Reactivate(extraCost);
        }

        public void Reactivate(ProductExtraCost extraCost)
        {
            // The record is reloaded by key before the status check.
            extraCost.GetByKey();

            if (!IsStatus(extraCost.Id, ProductExtraCostStatusEnum.Closed))
                throw new Exception(LanguageExtension.i18n("Somente é possível reativar cobrança extra com status encerrado"));

            extraCost.SetModifyState();
            extraCost.SetActive();
            extraCost.Update();

            // Resets the record state to View after saving. Every other write in this class does
            // the same.
            extraCost.StateRecord = eState.View;
        }

        public void Close(List<ProductExtraCost> extraCosts)
        {
            foreach (var extraCost in extraCosts)
                Close(extraCost);
        }

        /// <summary>
        /// Works like Reactivate but in the other direction: the record must be Active in storage
        /// and becomes Closed.
        /// </summary>
        public void Close(ProductExtraCost extraCost)
        {
            extraCost.GetByKey();

            if (!IsStatus(extraCost.Id, ProductExtraCostStatusEnum.Active))
                throw new Exception(LanguageExtension.i18n("Somente é possível encerrar cobrança extra com status ativo"));

            extraCost.SetModifyState();
            extraCost.SetClosed();
            extraCost.Update();

            extraCost.StateRecord = eState.View;
        }

        public void Bill(List<MeasurementExtraCost> msrExtraCosts)
        {
            foreach (var msrExtraCost in msrExtraCosts)
                Bill(msrExtraCost);
        }

        public void Bill(MeasurementExtraCost msrExtraCost)
        {
            // The record is loaded through the measurement extra cost's ProductExtraCostId, not
            // passed in by the caller.
            var extraCost = DBContractOne.GetByKey<ProductExtraCost>(msrExtraCost.ProductExtraCostId, LanguageExtension.i18n("cobrança extra"));

            if (!IsStatus(extraCost.Id, ProductExtraCostStatusEnum.Closed))
                throw new Exception(LanguageExtension.i18n("Somente é possível faturar cobrança extra com status encerrado"));

            // Bill is the only method here that disables the adapter's log before it updates the
            // record.
            _tableAdapterHelper.DisableLog(extraCost);
            // Stores the measurement's id so that CancelBill can later clear it.
            extraCost.MeasurementExtraCostId = msrExtraCost.Id;
            extraCost.SetModifyState();
            extraCost.SetBilled();
            extraCost.Update();

            extraCost.StateRecord = eState.View;
        }

        public void CancelBill(List<MeasurementExtraCost> msrExtraCosts)
        {
            foreach (var msrExtraCost in msrExtraCosts)
                CancelBill(msrExtraCost);
        }

        public void CancelBill(MeasurementExtraCost msrExtraCost)
        {
            var extraCost = DBContractOne.GetByKey<ProductExtraCost>(msrExtraCost.ProductExtraCostId, LanguageExtension.i18n("cobrança extra"));

            if (!IsStatus(extraCost.Id, ProductExtraCostStatusEnum.Billed))
                throw new Exception(LanguageExtension.i18n("Somente é possível cancelar fatura de cobrança extra com status faturado"));

            // Clearing the id to 0 removes the link to the measurement, and the record returns to
            // Closed so that it can be billed again.
            extraCost.MeasurementExtraCostId = 0;
            extraCost.SetModifyState();
            extraCost.SetClosed();
            extraCost.Update();

            extraCost.StateRecord = eState.View;
        }

        /// <summary>
        /// Validates every item before saving any, so one invalid item stops the whole batch before
        /// SaveLines is called. No status check is made here.
        /// </summary>
        public void Add(List<ProductExtraCost> extraCosts)
        {
            extraCosts.ForEach(c => c.Validate());
            DBContractOne.SaveLines(extraCosts);
            extraCosts.ForEach(c => c.StateRecord = eState.View);
        }

        public void Update(List<ProductExtraCost> extraCosts)
        {
            foreach (var extraCost in extraCosts)
                Update(extraCost);
        }

        public void Update(ProductExtraCost extraCost)
        {
            // The check reads the status stored under this id, not the status on the object passed
            // in.
            if (!IsStatus(extraCost.Id, ProductExtraCostStatusEnum.Active))
                throw new Exception(LanguageExtension.i18n("Somente é possível editar cobrança extra com status ativo"));

            extraCost.Validate();
            extraCost.StateRecord = eState.Modify;
            extraCost.Update();
            extraCost.StateRecord = eState.View;
        }

        public void Remove(ProductExtraCost extraCost)
        {
            if (!IsStatus(extraCost.Id, ProductExtraCostStatusEnum.Active))
                throw new Exception(LanguageExtension.i18n("Somente é possível remover cobrança extra com status ativo"));

            extraCost.StateRecord = eState.Delete;
            extraCost.Remove();
        }
    }
}
