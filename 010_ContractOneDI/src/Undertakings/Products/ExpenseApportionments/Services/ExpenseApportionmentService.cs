/*
 * Manages expense apportionment records for a company and main item: listing them, building new
 * ones from an account definition and its matching contract lines, assigning per-line weights,
 * copying transfer values from the most recent record, and moving records between Active, Closed,
 * Canceled and Provisioned. Manual status changes reload the record with all its items and lines,
 * validate it, push the new status down to every item and line, and save once through Update.
 * Measurement-driven closing and provisioning work bottom-up: lines are processed first, the
 * returned lines are grouped so each item is handled once, and the items are grouped so each
 * parent record is handled once. Adding a record first rejects any non-canceled record with the
 * same company, item and period.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.ContractLineWeightDefs;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementLineExpApps;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common.Verifications;



namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services
{
    /// <summary>
    /// Keeps no state of its own beyond the four injected services; every method reads and writes
    /// records through DBContractOne.
    /// </summary>
    public class ExpenseApportionmentService : IExpenseApportionmentService
    {
        /// <summary>
        /// Builds apportionment items from account definition items and closes or provisions items
        /// by id.
        /// </summary>
        private IExpenseApportionmentItemService _appItemServ;
        /// <summary>
        /// Closes or provisions single apportionment lines against a measurement line and returns
        /// the changed line.
        /// </summary>
        private IExpenseApportionmentItemLineService _itemLineServ;
        /// <summary>
        /// Looks up weight definitions by contract line id and account definition item id.
        /// </summary>
        private IContractLineWeightDefService _weightDefServ;
        /// <summary>
        /// Resolves account definition items, by id first and by apportionment and item as a
        /// fallback.
        /// </summary>
        private IAccountDefinitionItemService _defItemServ;

        public ExpenseApportionmentService(IExpenseApportionmentItemService appItemServ,
                                           IExpenseApportionmentItemLineService itemLineServ,
                                           IContractLineWeightDefService weightDefServ,
                                           IAccountDefinitionItemService defItemServ)
        {
            _appItemServ = appItemServ;
            _itemLineServ = itemLineServ;
            _weightDefServ = weightDefServ;
            _defItemServ = defItemServ;
        }

        /// <summary>
        /// Loads the header by key, then its items, then each item's lines. Cancel, Close(int) and
        /// Reactive depend on this full tree, because the status cascade and the percentage check
        /// only see what was loaded here.
        /// </summary>
        public ExpenseApportionment GetExpAppAndAllLines(int id)
        {
            var expApp = DBContractOne.GetByKey<ExpenseApportionment>(id, "rateio de despesas".i18n());
            expApp.FillItems();
            expApp.Items.ForEach(item => item.FillLines());
            return expApp;
        }

        /// <summary>
        /// Adds only the criteria that are set; a zero company, an empty item code,
        /// DateTime.MinValue dates and status None mean "no criterion", so an empty filter returns
        /// every record. The dates bound the record's own period, start at or after PeriodInitial
        /// and end at or before PeriodFinal, so only records lying inside the range match. Example:
        /// CompanyId 5 plus Status Closed yields two equality conditions.
        /// </summary>
        public List<ExpenseApportionment> GetExpenseApportionmentsBy(ExpenseAppFilter filter)
        {
            var expApp = DBContractOne.CreateObject<ExpenseApportionment>();
            var query = new TableQuery(expApp, false);

            if (!decimal.Zero.Equals(filter.CompanyId))
                query.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.CompanyId], filter.CompanyId));

            if (!string.IsNullOrEmpty(filter.ItemCode))
                query.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.ItemCode], filter.ItemCode));

            if (filter.PeriodInitial > DateTime.MinValue)
                query.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.PeriodInitial], eCondition.GreaterEqualsThan, filter.PeriodInitial));

            if (filter.PeriodFinal > DateTime.MinValue)
                query.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.PeriodFinal], eCondition.LessEqualsThan, filter.PeriodFinal));
            
            if (!filter.Status.Equals(ExpenseApportionmentStatusEnum.None))
                query.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.Status], filter.Status));
            
            return expApp.FillCollection<ExpenseApportionment>(query);
        }

        /// <summary>
        /// Unlike the listing query, every criterion is mandatory here and a missing one throws.
        /// The period is compared by equality, not overlap, so a record for 1–31 January does not
        /// block one for 15 January–15 February. filter.Status is ignored; canceled records are
        /// always excluded, so a canceled period can be created again.
        /// </summary>
        public bool ExistExpenseApportionmentNoCanceled(ExpenseAppFilter filter)
        {
            var expApp = DBContractOne.CreateObject<ExpenseApportionment>();
            var query = new TableQuery(expApp, false);

            if (decimal.Zero.Equals(filter.CompanyId))
                throw new Exception("Empresa não informada.".i18n());

            if (string.IsNullOrEmpty(filter.ItemCode))
                throw new Exception("Item principal não informado.".i18n());

            if (!Verify.IsValidDate(filter.PeriodInitial))
                throw new Exception("Período inicial inválido.".i18n());

            if (!Verify.IsValidDate(filter.PeriodFinal))
                throw new Exception("Período final inválido.".i18n());

            query.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.CompanyId], filter.CompanyId));
            query.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.ItemCode], filter.ItemCode));
            query.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.PeriodInitial], filter.PeriodInitial));
            query.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.PeriodFinal], filter.PeriodFinal));
            query.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.Status], eCondition.NotEquals, ExpenseApportionmentStatusEnum.Canceled));
           
            return expApp.FillCollection<ExpenseApportionment>(query).Any();
        }

        // Rateio de despesa por Definição Contábil
        public ExpenseApportionment CreateExpenseApportionments(AccountDefinition accDefinition)
        {
            // The contract lines are fetched once and the same table is handed to every item
            // build.
            var dtContractLines = GetContractLinesByItemCode(accDefinition);
            // The record exists only in memory here; nothing is saved until
            // AddExpenseApportionment calls Add.
            var expApp = DBContractOne.CreateObject<ExpenseApportionment>();
            
            expApp.CompanyId = accDefinition.CompanyId;
            expApp.ItemCode = accDefinition.ItemCode;
            expApp.ItemName = accDefinition.ItemName;

            // One apportionment item is created per account definition item, in the definition's
            // order.
            foreach (var accDefItem in accDefinition.Items)
                expApp.Items.Add(_appItemServ.CreateExpAppItem(accDefItem, dtContractLines));

            return expApp;
        }

        /// <summary>
        /// Re-links existing items to the definition items passed in, matched by Id. Items whose
        /// AccDefinitionItem is not loaded are skipped, and definition items with no matching
        /// apportionment item are ignored.
        /// </summary>
        public void SetAccDefItemInExpenseApportionments(AccountDefinition accDefinition, ExpenseApportionment expApp)
        {
            foreach (var accDefItem in accDefinition.Items)
            {
                var expAppItem = expApp.Items.FirstOrDefault(c => c.AccDefinitionItem != null && c.AccDefinitionItem.Id.Equals(accDefItem.Id));
                if (expAppItem != null)
                {
                    expAppItem.AccDefinitionItem = null;
                    expAppItem.AccDefinitionItem = accDefItem;
                    expAppItem.AccDefinitionItemId = accDefItem.Id;
                }
            }
        }

        /// <summary>
        /// Because the duplicate check validates its filter, a missing company, item code or valid
        /// period makes adding throw before anything is saved.
        /// </summary>
        public void AddExpenseApportionment(ExpenseApportionment expApp)
        {
            var filter = new ExpenseAppFilter(expApp.CompanyId, expApp.ItemCode, expApp.PeriodInitial, expApp.PeriodFinal, ExpenseApportionmentStatusEnum.None);
            ValidIfExistExpAppByPeriod(filter);

            expApp.Add();
        }

        /// <summary>
        /// ValidateStatus runs before Update so a rejected status stops the save.
        /// </summary>
        public void UpdateExpenseApportionment(ExpenseApportionment expApp)
        {
            expApp.ValidateStatus();
            
            expApp.Update();
        }

        /// <summary>
        /// Copies into each line the weight defined for its contract line and the item's account
        /// definition item. Only lines that received a weight are marked modified, and lines
        /// without a definition keep their old Weight. Each item's weight sum is recomputed
        /// afterwards, and every item and the header are marked modified. Nothing is saved here.
        /// </summary>
        public void SetExpenseByWeight(ExpenseApportionment expApp)
        {
            foreach (var item in expApp.Items)
            {
                foreach (var line in item.Lines)
                    if (SetWeightInItemLine(expApp, item, line))
                        line.SetModifyState();

                item.SetWeightSum();
                item.SetModifyState();
            }

            expApp.SetModifyState();
        }

        private bool SetWeightInItemLine(ExpenseApportionment expApp, ExpenseApportionmentItem appItem, ExpenseApportionmentItemLine itemLine)
        {
            // Runs for every line, but the lookup returns early once the item holds a definition
            // item, so it resolves at most once per item. An item with no lines is never resolved
            // and never throws.
            SetAccDefItemInAppItem(expApp, appItem);

            if (appItem.AccDefinitionItem == null)
                throw new Exception("Subitem de definição de conta contábil não encontrado".i18n());
            
            return SetWeightInItemLine(itemLine, appItem.AccDefinitionItem);
        }

        /// <summary>
        /// Tries the stored AccDefinitionItemId first and falls back to a lookup by apportionment
        /// and item. The result is cached on the item, even when it is null.
        /// </summary>
        private void SetAccDefItemInAppItem(ExpenseApportionment expApp, ExpenseApportionmentItem appItem)
        {
            if (appItem.AccDefinitionItem != null)
                return;

            var accDefItem = _defItemServ.GetAccDefItemById(appItem.AccDefinitionItemId);

            if (accDefItem == null)
                accDefItem = _defItemServ.GetAccDefItemBy(expApp, appItem);

            appItem.AccDefinitionItem = accDefItem;
        }

        /// <summary>
        /// Returns false when no weight definition exists for the pair, which tells the caller not
        /// to mark the line modified.
        /// </summary>
        private bool SetWeightInItemLine(ExpenseApportionmentItemLine itemLine, AccountDefinitionItem defItem)
        {
            var weightDef = _weightDefServ.GetCntLineWeightBy(itemLine.ContractLineId, defItem.Id);
            if (weightDef == null)
                return false;

            itemLine.Weight = weightDef.Weight;
            return true;
        }

        /// <summary>
        /// Each entry is reloaded by Id, so only the Id of the passed objects matters. Records are
        /// processed in order; if one throws, the remaining ones are not processed and those
        /// already updated stay saved.
        /// </summary>
        public void Cancel(List<ExpenseApportionment> expApps)
        {
            foreach (var expApp in expApps)
                Cancel(expApp.Id);
        }

        /// <summary>
        /// The Canceled status is pushed to every loaded item and line before the single Update.
        /// </summary>
        public void Cancel(int id)
        {
            var expApp = GetExpAppAndAllLines(id);
            expApp.ValidateStatus();
            
            ChangeExpApportionmentStatus(expApp, ExpenseApportionmentStatusEnum.Canceled);
            
            expApp.Update();
        }

        public void Close(List<ExpenseApportionment> expApps)
        {
            foreach (var expApp in expApps)
                Close(expApp.Id);
        }

        /// <summary>
        /// Besides the status check, closing requires ValidIfAllHundredPercent to pass before any
        /// status changes.
        /// </summary>
        public void Close(int id)
        {
            var expApp = GetExpAppAndAllLines(id);
            expApp.ValidateStatus();
            expApp.ValidIfAllHundredPercent();
            
            ChangeExpApportionmentStatus(expApp, ExpenseApportionmentStatusEnum.Closed);
            expApp.Update();
        }

        /// <summary>
        /// Each measurement entry closes its apportionment line; grouping the returned lines by
        /// item id calls CloseItem once per item. Example: lines in items 7, 7 and 9 give
        /// CloseItem(7) and CloseItem(9); if both items belong to apportionment 4,
        /// CloseExpApportionment(4) runs once.
        /// </summary>
        public void Close(MeasurementLine msrLine, List<MeasurementLineExpAppItemLine> msrLineExpAppItemLines)
        {
            var msrQuerys = new MeasurementQuerys();
            var itemLines = new List<ExpenseApportionmentItemLine>();
            var appItems = new List<ExpenseApportionmentItem>();

            foreach (var msrItem in msrLineExpAppItemLines)
                itemLines.Add(_itemLineServ.CloseLine(msrItem.ExpAppItemLineId, msrLine));
            
            var itemLinesByExpAppItem = itemLines.GroupBy(c => c.ExpenseApportionmentItemId);

            foreach (var item in itemLinesByExpAppItem)
                appItems.Add(_appItemServ.CloseItem(item.Key));

            var appItemsByExpApp = appItems.GroupBy(c => c.ExpenseApportionmentId);
            foreach (var item in appItemsByExpApp)
                CloseExpApportionment(item.Key);
        }

        /// <summary>
        /// Loads only the header and sets Closed without ValidateStatus and without touching items
        /// or lines, which the earlier steps have already closed.
        /// </summary>
        private void CloseExpApportionment(int expAppId)
        {
            var expApp = DBContractOne.GetByKey<ExpenseApportionment>(expAppId);
            expApp.StatusEnum = ExpenseApportionmentStatusEnum.Closed;
            expApp.SetModifyState();
            expApp.Update();
        }

        public void Reactive(List<ExpenseApportionment> expApps)
        {
            foreach (var expApp in expApps)
                Reactive(expApp.Id);
        }

        /// <summary>
        /// Reactivation requires the header, every item and every line to be closed, checked in
        /// that order so the first failing level gives the message. Only then is Active pushed down
        /// the whole tree.
        /// </summary>
        public void Reactive(int id)
        {
            var expApp = GetExpAppAndAllLines(id);
            
            if (!expApp.IsClosed())
                throw new Exception("Rateio de despesa não está encerrado.".i18n());

            if (expApp.Items.Any(i => !i.IsClosed()))
                throw new Exception("Todas as definições de percentual contábil a serem repassados aos contratos precisam estar encerradas.".i18n());

            if (expApp.Items.Any(i => i.Lines.Any(l => !l.IsClosed())))
                throw new Exception("Todas as definições de percentual dos subitens por contrato precisam estar encerradas.".i18n());

            ChangeExpApportionmentStatus(expApp, ExpenseApportionmentStatusEnum.Active);
            expApp.Update();
        }

        /// <summary>
        /// Uses the same bottom-up flow as the measurement Close, but reads its entries from
        /// msrLine.GetExpItemLines(), and the header changes only when all of its items are
        /// provisioned.
        /// </summary>
        public void Provision(MeasurementLine msrLine)
        {
            var itemLines = new List<ExpenseApportionmentItemLine>();
            var appItems = new List<ExpenseApportionmentItem>();
            var msrItemLines = msrLine.GetExpItemLines();

            foreach (var msrItem in msrItemLines)
                itemLines.Add(_itemLineServ.ProvisionLine(msrItem.ExpAppItemLineId, msrLine));

            var itemLinesByExpAppItem = itemLines.GroupBy(c => c.ExpenseApportionmentItemId);

            foreach (var item in itemLinesByExpAppItem)
                appItems.Add(_appItemServ.ProvisionItem(item.Key));

            var appItemsByExpApp = appItems.GroupBy(c => c.ExpenseApportionmentId);
            foreach (var item in appItemsByExpApp)
                ProvisionExpApportionment(item.Key);
        }

        /// <summary>
        /// Only items are filled, not lines, because only item statuses are checked. All returns
        /// true on an empty list, so a record with no items would also become Provisioned.
        /// </summary>
        private void ProvisionExpApportionment(int expAppId)
        {
            var expApp = DBContractOne.GetByKey<ExpenseApportionment>(expAppId);
            expApp.SetAutoLog(false);
            expApp.FillItems();

            if (expApp.Items.All(c => c.IsProvisioned()))
            {
                expApp.StatusEnum = ExpenseApportionmentStatusEnum.Provisioned;
                expApp.SetModifyState();
                expApp.Update();
            }
        }

        /// <summary>
        /// Sets the status and modify state on the header, its items and their lines. It only
        /// reaches what is loaded, so callers must load the full tree first.
        /// </summary>
        private void ChangeExpApportionmentStatus(ExpenseApportionment expApp, ExpenseApportionmentStatusEnum status)
        {
            expApp.StatusEnum = status;
            expApp.SetModifyState();
            expApp.Items.ForEach(item =>
            {
                item.StatusEnum = status;
                item.SetModifyState();
                item.Lines.ForEach(line =>
                {
                    line.StatusEnum = status;
                    line.SetModifyState();
                });
            });
        }

        /// <summary>
        /// Returns the line id, contract id, card code and card name of contract lines (T0) joined
        /// to their contract (T1) on ContractId = Id. Lines must bill by calculation with the
        /// expense-apportionment calculation type and match the definition's item code. Their
        /// contract must belong to the definition's company and be active. The grouped condition
        /// accepts a disagreement status that is null, None or Parcial.
        /// </summary>
        private DataTable GetContractLinesByItemCode(AccountDefinition accDefinition)
        {
            var cntLine = DBContractOne.CreateObject<ContractLine>();
            var cnt = DBContractOne.CreateObject<Contract>();

            var query = new TableQuery(cntLine, false, "T0");
            var queryCnt = new TableQuery(cnt, false, "T1");

            query.Fields.Add(cntLine.Collumns[ContractLine.FieldsName.Id]);
            query.Fields.Add(cntLine.Collumns[ContractLine.FieldsName.ContractId]);
            query.Fields.Add(cnt.Collumns[Contract.FieldsName.CardCode]);
            query.Fields.Add(cnt.Collumns[Contract.FieldsName.CardName]);
            
            query.Joins.Add(new Join(queryCnt, new WhereCollection 
            { 
                new QueryParam(cntLine.Collumns[ContractLine.FieldsName.ContractId])
                { 
                    Value1Column = new QueryParam(cnt.Collumns[Contract.FieldsName.Id]) 
                } 
            }));

            query.Where.Add(new QueryParam(cntLine.Collumns[ContractLine.FieldsName.BillingType], BillingTypeEnum.Calculation));
            query.Where.Add(new QueryParam(cntLine.Collumns[ContractLine.FieldsName.CalculationTypeId], CalculationTypeEnum.ExpenseApportionment));
            query.Where.Add(new QueryParam(cntLine.Collumns[ContractLine.FieldsName.ItemCode], accDefinition.ItemCode));
            query.Where.Add(new QueryParam(cnt.Collumns[Contract.FieldsName.CompanyId], accDefinition.CompanyId));
            query.Where.Add(new QueryParam(cnt.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            query.Wheres.Add(new WhereCollection
            {
                new QueryParam(cntLine.Collumns[ContractLine.FieldsName.DisagreedStatusId], eCondition.IsNull),
                new QueryParam(cntLine.Collumns[ContractLine.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.None) { Relationship = eRelationship.Or },
                new QueryParam(cntLine.Collumns[ContractLine.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.Parcial) { Relationship = eRelationship.Or }
            });

            return cntLine.GetData(query);
        }

        /// <summary>
        /// Delegates to each item, which computes its own value to transfer.
        /// </summary>
        public void FillValueToTransferByAccount(ExpenseApportionment expApp, string companyDb)
        {
            foreach (var item in expApp.Items)
                item.FillValueToTransferByAccount();
        }

        /// <summary>
        /// Takes values from the most recent record for the same company and item; when there is
        /// none, the record is left unchanged.
        /// </summary>
        public void FillValueToTransferByLastRecord(ExpenseApportionment expApp, ExpenseAppFilter filter)
        {
            var lastRecord = GetLastRecord(filter);

            if (lastRecord == null)
                return;

            foreach (var item in expApp.Items)
                SetAppItemValuesFromLastRecord(item, lastRecord.Items);
        }

        /// <summary>
        /// Items are matched by ItemCode, and if several previous items share a code, the last
        /// match wins. The item total is set before the lines, because each line's SetTransferValue
        /// reads the item; the applied percent is recomputed after the lines.
        /// </summary>
        private void SetAppItemValuesFromLastRecord(ExpenseApportionmentItem item, List<ExpenseApportionmentItem> lastLines)
        {
            foreach (var lastLine in lastLines)
            {
                if (!item.ItemCode.Equals(lastLine.ItemCode))
                    continue;

                item.ValueToTransfer = lastLine.ValueToTransfer;
                item.TransferPercent = lastLine.TransferPercent;
                item.SetTransferTotal();

                foreach (var line in item.Lines)
                    SetItemLineTransferPercFromLastRecord(item, line, lastLine.Lines);

                item.SetTransferPercentApplied();
            }
        }

        /// <summary>
        /// A line matches only when both ContractLineId and ContractId are equal; unmatched lines
        /// keep their current TransferPercent.
        /// </summary>
        private void SetItemLineTransferPercFromLastRecord(ExpenseApportionmentItem item, ExpenseApportionmentItemLine line, List<ExpenseApportionmentItemLine> lastLines)
        {
            foreach (var lastLine in lastLines)
            {
                if (!line.ContractLineId.Equals(lastLine.ContractLineId) ||
                    !line.ContractId.Equals(lastLine.ContractId))
                    continue;

                line.TransferPercent = lastLine.TransferPercent;
                line.SetTransferValue(item);
            }
        }

        /// <summary>
        /// "Last" means the highest Id for the company and item, whatever its status or period, so
        /// a canceled record can be the source. The item code is required but the company is not
        /// checked. Items and lines are loaded so the copy methods can read them.
        /// </summary>
        private ExpenseApportionment GetLastRecord(ExpenseAppFilter filter)
        {
            var expApp = DBContractOne.CreateObject<ExpenseApportionment>();
            var query = new TableQuery(expApp, false);

            if (string.IsNullOrEmpty(filter.ItemCode))
                throw new Exception("Item não informado");

            query.Top = 1;
            query.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.CompanyId], filter.CompanyId));
            query.Where.Add(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.ItemCode], filter.ItemCode));
            query.OrderBy.Add(new OrderBy(new QueryParam(expApp.Collumns[ExpenseApportionment.FieldsName.Id]),eOrder.Desc));

            var lastRecord = expApp.FillCollection<ExpenseApportionment>(query).FirstOrDefault();

            if (lastRecord != null)
            {
                lastRecord.FillItems();
                lastRecord.Items.ForEach(item => item.FillLines());
            }

            return lastRecord;
        }

        /// <summary>
        /// Throws with both dates formatted as dd/MM/yyyy when a non-canceled record already exists
        /// for the exact period.
        /// </summary>
        public void ValidIfExistExpAppByPeriod(ExpenseAppFilter filter)
        {
            var existm = ExistExpenseApportionmentNoCanceled(filter);
            
            if (existm)
                throw new Exception("Existe rateio de despesa para o período [{0}]-[{1}]".i18n($"{filter.PeriodInitial:dd/MM/yyyy}", $"{filter.PeriodFinal:dd/MM/yyyy}".i18n()));
        }
    }
}
