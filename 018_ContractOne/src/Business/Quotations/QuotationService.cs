/*
 * Maintains quotations and their child rows through injected repositories: lines with items, and
 * suppliers with their priced lines, expenses and attachments. Add and Update save the quotation
 * row first, then reconcile each child list against the database by Id: stored rows missing from
 * the input are deleted, matches are updated and the rest are inserted. GetQuotationSuplier
 * returns one supplier's response only while the quotation is sent to suppliers, the supplier is
 * still on quotation and its due date, if any, has not passed. Update(QuotationSupplier, bool)
 * copies submitted prices onto that loaded response and recomputes line and header totals through
 * a chain of Calc methods. It then writes lines, expenses, attachments and status in one
 * transaction. The service keeps no state beyond its repositories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Quotations;
using ContractOne.Domain.Services.Quotations;
using ContractOne.Infra.Archives;

namespace ContractOne.Business.Quotations
{
    public class QuotationService : IQuotationService
    {
        private readonly IQuotationRepository _quotationRepository;
        private readonly IQuotationLineRepository _quotationLineRepository;
        private readonly IQuotationSupplierRepository _quotationSupplierRepository;
        private readonly IQuotationLineItensRepository _quotationLineItensRepository;
        private readonly IQuotationSupplierLineRepository _quotationSupplierLineRepository;
        private readonly IQuotationSupplyAttachRepository _quotationSupplyAttachRepository;
        private readonly IArchiveRepository _archiveRepository;
        private readonly IQuotationSupplierLineAdditionalExpensesRepository _quotationLineAdditionalExpensesRepository;
        /// <summary>
        /// Used only by Update(QuotationSupplier, bool), to wrap the supplier's final writes in one
        /// transaction.
        /// </summary>
        private readonly IConnectionControl _connectionControl;

        public QuotationService(IQuotationRepository quotationRepository, IQuotationLineRepository quotationLineRepository, IQuotationSupplierRepository quotationSupplierRepository, IQuotationLineItensRepository quotationLineItensRepository, IQuotationSupplierLineRepository quotationSupplierLineRepository, IQuotationSupplierLineAdditionalExpensesRepository quotationLineAdditionalExpensesRepository, IConnectionControl connectionControl, IQuotationSupplyAttachRepository quotationSupplyAttachRepository, IArchiveRepository archiveRepository)
        {
            _quotationRepository = quotationRepository;
            _quotationLineRepository = quotationLineRepository;
            _quotationSupplierRepository = quotationSupplierRepository;
            _quotationLineItensRepository = quotationLineItensRepository;
            _quotationSupplierLineRepository = quotationSupplierLineRepository;
            _quotationLineAdditionalExpensesRepository = quotationLineAdditionalExpensesRepository;
            _connectionControl = connectionControl;
            _quotationSupplyAttachRepository = quotationSupplyAttachRepository;
            _archiveRepository = archiveRepository;
        }

        public void Add(Quotation quotation)
        {
            if (quotation == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NullQuotation));
            }

            // The creation time is set before Validate, so validation sees a populated date.
            quotation.DateCreate = DateTime.Now;
            quotation.Validate();
            // The lines and suppliers are reconciled after the quotation row is written, because
            // both diffs load stored rows by quotation.Id.
            _quotationRepository.Add(quotation);
            SaveLine(quotation, quotation.Lines);
            SaveSuplier(quotation.Suppliers, quotation);
        }

        /// <summary>
        /// Diffs the submitted suppliers against those stored for the quotation, by Id. Example:
        /// stored ids {1, 2} and submitted {2, 5} remove 1, update 2 and add 5. A submitted Id that
        /// appears twice is updated twice. Removals run first, then updates, then inserts.
        /// </summary>
        private void SaveSuplier(List<QuotationSupplier> suppliers, Quotation quotation)
        {
            var suplierInDb = _quotationSupplierRepository.GetByQuotationId(quotation.Id);
            var remove = suplierInDb.Where(suplier => !suppliers.Any(inSuplier => inSuplier.Id == suplier.Id)).ToList();
            var update = suppliers.Where(inSuplier => suplierInDb.Any(suplier => suplier.Id == inSuplier.Id)).ToList();
            var add = suppliers.Where(inSuplier => !suplierInDb.Any(line => line.Id == inSuplier.Id)).ToList();

            remove.ForEach(suplier => RemoveSupplier(suplier));
            update.ForEach(suplier => UpdateSuplier(suplier));
            add.ForEach(suplier => AddSuplier(suplier));
        }

        /// <summary>
        /// Inserts the supplier, then inserts each of its lines through AddSupplierLine, validating
        /// each row before it is written.
        /// </summary>
        private void AddSuplier(QuotationSupplier suplier)
        {
            suplier.Validate();
            _quotationSupplierRepository.Add(suplier);
            suplier.Lines.ForEach(line => AddSupplierLine(line));
        }

        private void AddSupplierLine(QuotationSupplierLine line)
        {
            line.Validate();
            _quotationSupplierLineRepository.Add(line);
        }

        /// <summary>
        /// Updates the supplier row, then reconciles its lines with the same remove/update/add diff
        /// that SaveSuplier uses.
        /// </summary>
        private void UpdateSuplier(QuotationSupplier suplier)
        {
            suplier.Validate();
            _quotationSupplierRepository.Update(suplier);
            SaveSuplierLine(suplier.Lines, suplier);
        }

        private void SaveSuplierLine(List<QuotationSupplierLine> lines, QuotationSupplier suplier)
        {
            // Stored lines are looked up by the quotation and supplier pair, not by the supplier
            // row's own Id.
            var linesInDb = _quotationSupplierLineRepository.GetBySupplierId(suplier.QuotationId, suplier.SupplierId);
            var remove = linesInDb.Where(line => !lines.Any(inLine => inLine.Id == line.Id)).ToList();
            var update = lines.Where(inLine => linesInDb.Any(line => line.Id == inLine.Id)).ToList();
            var add = lines.Where(inLine => !linesInDb.Any(line => line.Id == inLine.Id)).ToList();

            remove.ForEach(line => RemoveSupplierLine(line));
            update.ForEach(line => UpdateSupplierLine(line));
            add.ForEach(line => AddSupplierLine(line));
        }

        private void UpdateSupplierLine(QuotationSupplierLine line)
        {
            line.Validate();
            _quotationSupplierLineRepository.Update(line);
        }

        private void RemoveSupplierLine(QuotationSupplierLine line)
        {
            _quotationSupplierLineRepository.Remove(line);
        }

        /// <summary>
        /// The supplier's lines are deleted before the supplier row. Only the lines currently held
        /// in suplier.Lines are removed.
        /// </summary>
        private void RemoveSupplier(QuotationSupplier suplier)
        {
            suplier.Lines.ForEach(line => RemoveSupplierLine(line));
            _quotationSupplierRepository.Remove(suplier);
        }

        public List<Quotation> GetAll()
        {
            return _quotationRepository.GetAll();
        }

        /// <summary>
        /// Throws with the NoQuotation message instead of returning null, so callers can rely on a
        /// non-null result.
        /// </summary>
        public Quotation GetByKey(int Id)
        {
            var quotation = _quotationRepository.GetByKey(Id);
            if (quotation == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoQuotation));
            }

            return quotation;
        }

        public void Remove(Quotation quotation)
        {
            if (quotation == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NullQuotation));
            }

            // The stored quotation replaces the argument, so only the Id of the passed object
            // matters. Its lines and suppliers are ignored.
            quotation = _quotationRepository.GetByKey(quotation.Id);
            if (quotation == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoQuotation));
            }

            _quotationRepository.Remove(quotation);
            // The header is deleted first. FillLines then reloads the lines, their items and the
            // suppliers by Id, so the cascade below works on stored data and not on the caller's
            // lists.
            FillLines(quotation);
            quotation.Lines.ForEach(line => RemoveLine(line));
            quotation.Suppliers.ForEach(supplier => RemoveSupplier(supplier));
        }

        /// <summary>
        /// Fills quotation.Lines, each line's Items and quotation.Suppliers from the repositories,
        /// replacing whatever the object held.
        /// </summary>
        private void FillLines(Quotation quotation)
        {
            quotation.Lines = _quotationLineRepository.GetByQuotationId(quotation.Id);
            quotation.Lines.ForEach(line =>
            {
                line.Items = _quotationLineItensRepository.GetByQuotationLine(line.Id);
            });
            quotation.Suppliers = _quotationSupplierRepository.GetByQuotationId(quotation.Id);
        }

        public void Update(Quotation quotation)
        {
            if (quotation == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NullQuotation));
            }

            // The stored row is only checked for existence. The submitted object, not the stored
            // one, is what gets validated and saved.
            var quotationInDb = _quotationRepository.GetByKey(quotation.Id);
            if (quotationInDb == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoQuotation));
            }

            quotation.Validate();
            _quotationRepository.Update(quotation);
            SaveLine(quotation, quotation.Lines);
            SaveSuplier(quotation.Suppliers, quotation);
        }

        /// <summary>
        /// Same three-way diff as SaveSuplier, keyed on line Id. Updated and added lines are
        /// re-stamped with this quotation's Id.
        /// </summary>
        private void SaveLine(Quotation quotation, List<QuotationLine> lines)
        {
            var linesInDb = _quotationLineRepository.GetByQuotationId(quotation.Id);
            var remove = linesInDb.Where(line => !lines.Any(inLine => inLine.Id == line.Id)).ToList();
            var update = lines.Where(inLine => linesInDb.Any(line => line.Id == inLine.Id)).ToList();
            var add = lines.Where(inLine => !linesInDb.Any(line => line.Id == inLine.Id)).ToList();

            remove.ForEach(line => RemoveLine(line));
            update.ForEach(line => UpdateLine(line, quotation));
            add.ForEach(line => AddLine(line, quotation));
        }

        private void AddLine(QuotationLine line, Quotation quotation)
        {
            line.Validate();
            // The QuotationId is assigned after Validate, so validation runs on the line as
            // submitted.
            line.QuotationId = quotation.Id;
            _quotationLineRepository.Add(line);

            // Items are inserted after their line, so each item can take the line's Id as its
            // QuotationLineId.
            line.Items.ForEach(item =>
            {
                item.QuotationLineId = line.Id;
                _quotationLineItensRepository.Add(item);
            });
        }

        private void UpdateLine(QuotationLine line, Quotation quotation)
        {
            line.Validate();
            line.QuotationId = quotation.Id;
            // The line's items are reconciled before the line row itself is updated.
            SaveItem(line.Items, line);
            _quotationLineRepository.Update(line);
        }

        /// <summary>
        /// Diffs submitted items against the items stored for this line, by Id. Stored items
        /// missing from the input are deleted, matches are validated and updated, and the rest are
        /// validated and inserted.
        /// </summary>
        private void SaveItem(List<QuotationLineItens> items, QuotationLine line)
        {
            var itemsInDb = _quotationLineItensRepository.GetByQuotationLine(line.Id);
            var remove = itemsInDb.Where(item => !items.Any(inLine => inLine.Id == item.Id)).ToList();
            var update = items.Where(inItem => itemsInDb.Any(item => item.Id == inItem.Id)).ToList();
            var add = items.Where(inLine => !itemsInDb.Any(item => item.Id == inLine.Id)).ToList();

            remove.ForEach(item =>
            {
                _quotationLineItensRepository.Remove(item);
            });

            update.ForEach(item =>
            {
                item.Validate();
                _quotationLineItensRepository.Update(item);
            });

            add.ForEach(item =>
            {
                item.Validate();
                _quotationLineItensRepository.Add(item);
            });
        }

        private void RemoveLine(QuotationLine line)
        {
            // Before deletion, each item is passed to UpdateRequestLine with the Approved status.
            // All items are deleted before the line row.
            line.Items.ForEach(item =>
            {
                UpdateRequestLine(item, RequestStatusEnum.Approved);
                _quotationLineItensRepository.Remove(item);
            });

            _quotationLineRepository.Remove(line);
        }

        private void UpdateRequestLine(QuotationLineItens item, RequestStatusEnum status)
        {
        }

        public QuotationSupplier GetQuotationSuplier(int quotationId, string suplierId)
        {
            // Finds the supplier entry by matching SupplierId among the quotation's suppliers. The
            // quotation is loaded only when an entry exists.
            var suplier = _quotationSupplierRepository.GetByQuotationId(quotationId).Where(quo => quo.SupplierId == suplierId).FirstOrDefault();
            var quotation = suplier == null ? null : _quotationRepository.GetByKey(suplier.QuotationId);

            // Rejects the request when there is no entry, when a due date is set and already past,
            // when the quotation status is not SendedToSupplier, or when the entry is not
            // OnQuotation. A null quotation fails the status test through the null-conditional.
            if (suplier == null || (suplier.DueDate != null
                && DateTime.Now > suplier.DueDate) || quotation?.StatusId != (int)QuotationStatusEnum.SendedToSupplier
                || suplier.Status != QuotationSupplierStatusEnum.OnQuotation)
            {
                throw new Exception(MessageService.Message(MessageSystem.InvalidQuotationSuplier));
            }

            suplier.Lines = _quotationSupplierLineRepository.GetBySupplierId(quotationId, suplierId);
            var quotationLine = _quotationLineRepository.GetByQuotationId(quotation.Id);
            // FreeTxt and DocEntry are copied from the quotation line whose Id matches each
            // supplier line's QuotationLineId. An empty string is used when no line matches or the
            // value is null.
            suplier.Lines.ForEach(item => item.FreeTxt = quotationLine.Where(x => x.Id == item.QuotationLineId).FirstOrDefault()?.FreeTxt ?? string.Empty);
            suplier.Lines.ForEach(item => item.DocEntry = quotationLine.Where(x => x.Id == item.QuotationLineId).FirstOrDefault()?.DocEntry ?? string.Empty);
            // ExpirationDate is stamped with the current time on every load. Archives starts
            // empty, so the caller only sees attachments it adds.
            suplier.ExpirationDate = DateTime.Now;
            suplier.Archives = new List<Archive>();
            return suplier;
        }

        public void Update(QuotationSupplier quotationSupplier, bool finalize)
        {
            quotationSupplier.Validate();
            // From here on, quotationSupplier is the caller's submitted data and quotationSuplier
            // is the freshly loaded stored response that receives the values and is saved. Loading
            // goes through GetQuotationSuplier, so every open-state check there also applies to
            // updates.
            var quotationSuplier = GetQuotationSuplier(quotationSupplier.QuotationId, quotationSupplier.SupplierId);

            if (quotationSuplier == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.QuotationSuplierNotFound));
            }

            quotationSuplier.Lines.ForEach(line =>
            {
                // Each stored line must have a submitted counterpart with the same
                // QuotationLineId, or the whole update fails with ZeroQuotationLine.
                var upLine = quotationSupplier.Lines.Find(upLine => upLine.QuotationLineId == line.QuotationLineId);
                if (upLine == null)
                {
                    throw new Exception(MessageService.Message(MessageSystem.ZeroQuotationLine));
                }

                line.PriceUnit = upLine.PriceUnit;
                line.DiscountPercent = upLine.DiscountPercent;
                line.DiscountValue = upLine.DiscountValue;
                // AdditionalExpenses sums the LineTotal of every submitted expense, including the
                // ones skipped below.
                line.AdditionalExpenses = upLine.Expenses.Sum(c => c.LineTotal);

                // Order matters. PriceUnitChange already recomputes DiscountValue from
                // DiscountPercent, so the submitted discount value is replaced and the percent
                // drives the line. Example: PriceUnit 10 at 5% gives DiscountValue 0.5 and
                // PriceUnitAfterDisc 9.5. DiscountValueChange then derives 0.5 / 10 × 100 = 5%
                // back.
                PriceUnitChange(line);
                DiscountPercentChange(line);
                DiscountValueChange(line);
                AdditionalExpensesChange(line);

                // Stored expenses for this line are removed later, inside the transaction, so that
                // the submitted set replaces them instead of merging with them. The new rows are
                // written there too.

                foreach (var exp in upLine.Expenses)
                {
                    // Expenses whose Percent and LineTotal are both zero or negative are not
                    // stored. The rest are copied into new rows tied to the stored line's Id.
                    if (exp.Percent <= 0 && exp.LineTotal <= 0) continue;
                    var lineExp = new QuotationSupplierLineAdditionalExpenses();
                    lineExp.QuotationSupplierLineId = line.Id;
                    lineExp.ExpnsCode = exp.ExpnsCode;
                    lineExp.ExpnsName = exp.ExpnsName;
                    lineExp.Percent = exp.Percent;
                    lineExp.LineTotal = exp.LineTotal;
                    lineExp.Comments = exp.Comments;
                    line.Expenses.Add(lineExp);
                }
            });

            // Header totals are computed from the recalculated lines, with the stored header
            // discount percent, before the submitted header discount is applied.
            CalcTotalBeforeDiscount(quotationSuplier);
            CalcDiscountValue(quotationSuplier);
            CalcTotal(quotationSuplier);
            CalcTotalAfterDiscount(quotationSuplier);

            // The submitted percent is applied first and turned into a value. The submitted value
            // then overwrites it and the percent is derived back, so at header level the value
            // wins. Example: DocTotalBeforeDiscount 200 and a submitted value of 20 give 10%.
            quotationSuplier.DiscountPercent = quotationSupplier.DiscountPercent;
            UpdateQuotationDiscountPercent(quotationSuplier);

            quotationSuplier.DiscountValue = quotationSupplier.DiscountValue;
            UpdateQuotationDiscounValue(quotationSuplier);

            using (var tlscope = _connectionControl.StartTrans())
            {
                // Everything until Complete runs inside this transaction scope. Any exception
                // rolls it back and is rethrown to the caller.
                tlscope.DataConnection();
                try
                {
                    // The supplier response is marked Finalized whether or not finalize is set.
                    // The flag only decides whether the quotation's own status may change.
                    quotationSuplier.Status = QuotationSupplierStatusEnum.Finalized;

                    quotationSuplier.Lines.ForEach(line =>
                    {
                        _quotationSupplierLineRepository.Update(line);
                        // For each line, the stored expense rows are deleted and the new ones
                        // inserted right after the line update.
                        var expensesInDb = _quotationLineAdditionalExpensesRepository.GetBySupplierLineId(line.Id);
                        _quotationLineAdditionalExpensesRepository.Remove(expensesInDb);

                        line.Expenses.ForEach(exp =>
                        {
                            _quotationLineAdditionalExpensesRepository.Add(exp);
                        });
                    });

                    // Each submitted archive is built from its Base64 content and stored. An
                    // attach row then links the returned archive Id to the submitted supplier's Id
                    // and SupplierId, together with the file name and type.
                    quotationSupplier.Archives.ForEach(line =>
                    {
                        line.SetFileMemory(line.FileBase64String);
                        var archiveId = _archiveRepository.Add(line);
                        var quotationSupply = new QuotationSupplyAttach();
                        quotationSupply.CardCode = quotationSupplier.SupplierId;
                        quotationSupply.QuotationSupplyId = quotationSupplier.Id;
                        quotationSupply.ExtensionFile = line.FileType;
                        quotationSupply.FileName = line.FileName;
                        quotationSupply.ArchiveId = archiveId;
                        _quotationSupplyAttachRepository.Add(quotationSupply);
                    });
                    // The submitted archive list is handed to the stored response before it is
                    // updated.
                    quotationSuplier.Archives = quotationSupplier.Archives;
                    _quotationSupplierRepository.Update(quotationSuplier);
                    if (finalize)
                    {
                        // The other suppliers of the same quotation are checked. All() is true
                        // when there are none, so a single-supplier quotation moves straight to
                        // FinalizedPricing.
                        var toTest = _quotationSupplierRepository.GetByQuotationId(quotationSupplier.QuotationId).Where(c => !c.Id.Equals(quotationSupplier.Id));
                        if (toTest.All(x => x.Status.Equals(QuotationSupplierStatusEnum.Finalized)))
                        {
                            if (quotationSuplier.Status.Equals(QuotationSupplierStatusEnum.Finalized))
                            {
                                var quotation = _quotationRepository.GetByKey(quotationSuplier.QuotationId);
                                quotation.Status = QuotationStatusEnum.FinalizedPricing;
                                _quotationRepository.Update(quotation);
                            }
                        }
                    }

                    tlscope.Complete();
                }
                catch (Exception)
                {
                    tlscope.RollBack();
                    throw;
                }
            }
        }

        /// <summary>
        /// Recomputes the header from DiscountPercent: the discount value is derived from the
        /// percent, then the totals are rebuilt.
        /// </summary>
        private void UpdateQuotationDiscountPercent(QuotationSupplier quotationSupplier)
        {
            RefreshTotal(quotationSupplier);
        }

        /// <summary>
        /// Counterpart of UpdateQuotationDiscountPercent: derives DiscountPercent from
        /// DiscountValue instead, then rebuilds the totals.
        /// </summary>
        private void UpdateQuotationDiscounValue(QuotationSupplier quotationSupplier)
        {
            CalcTotalBeforeDiscount(quotationSupplier);
            CalcDiscountPercent(quotationSupplier);
            CalcTotal(quotationSupplier);
            CalcTotalAfterDiscount(quotationSupplier);
        }

        private void CalcDiscountPercent(QuotationSupplier quotationSupplier)
        {
            // A zero DocTotalBeforeDiscount is replaced by 1 in the divisor. Example: a value of
            // 20 on a zero total gives 20 / 1 × 100 = 2000%.
            quotationSupplier.DiscountPercent = (quotationSupplier.DiscountValue / (quotationSupplier.DocTotalBeforeDiscount == 0 ? 1 : quotationSupplier.DocTotalBeforeDiscount)) * 100;
        }

        private void RefreshTotal(QuotationSupplier quotationSupplier)
        {
            CalcTotalBeforeDiscount(quotationSupplier);
            CalcDiscountValue(quotationSupplier);
            CalcTotal(quotationSupplier);
            CalcTotalAfterDiscount(quotationSupplier);
        }

        private void CalcTotalBeforeDiscount(QuotationSupplier quotationSupplier)
        {
            // Sums Quantity × unit price over the lines, using PriceUnitAfterDisc when it is
            // non-zero. Line expenses and prorated amounts are left out here but included in
            // DocTotal.
            quotationSupplier.DocTotalBeforeDiscount = quotationSupplier.Lines.Sum(c => (c.Quantity * (c.PriceUnitAfterDisc != 0 ? c.PriceUnitAfterDisc : c.PriceUnit)));
        }

        private void CalcDiscountValue(QuotationSupplier quotationSupplier)
        {
            // With a zero total, DiscountValue keeps its previous value instead of being reset.
            if (quotationSupplier.DocTotalBeforeDiscount != decimal.Zero)
            {
                quotationSupplier.DiscountValue = (quotationSupplier.DocTotalBeforeDiscount * quotationSupplier.DiscountPercent) / 100;
            }
        }

        private void CalcTotal(QuotationSupplier quotationSupplier)
        {
            // DocTotal is the sum of the rounded line totals, so it includes additional expenses
            // and subtracts prorated discounts.
            quotationSupplier.DocTotal = quotationSupplier.Lines.Sum(c => c.LineTotal);
        }

        private void CalcTotalAfterDiscount(QuotationSupplier quotationSupplier)
        {
            // DocTotalAfterDiscount uses the pre-discount product total, not DocTotal. Example:
            // 200 − 20 = 180.
            quotationSupplier.DocTotalAfterDiscount = quotationSupplier.DocTotalBeforeDiscount - quotationSupplier.DiscountValue;
        }

        private void QuantityChange(QuotationSupplierLine quotationSupplierLine)
        {
            CalcPriceAfterDiscountValue(quotationSupplierLine);
            CalcLineTotal(quotationSupplierLine);
            CalcProductTotal(quotationSupplierLine);
        }

        /// <summary>
        /// Same chain as PriceUnitChange. The expense amount only enters at CalcLineTotal.
        /// </summary>
        private void AdditionalExpensesChange(QuotationSupplierLine quotationSupplierLine)
        {
            CalcDiscountValue(quotationSupplierLine);
            CalcPriceAfterDiscountValue(quotationSupplierLine);
            CalcLineTotal(quotationSupplierLine);
            CalcProductTotal(quotationSupplierLine);
        }

        private void DiscountPercentChange(QuotationSupplierLine quotationSupplierLine)
        {
            CalcDiscountValue(quotationSupplierLine);
            CalcPriceAfterDiscountValue(quotationSupplierLine);
            CalcLineTotal(quotationSupplierLine);
            CalcProductTotal(quotationSupplierLine);
        }

        private void DiscountValueChange(QuotationSupplierLine quotationSupplierLine)
        {
            CalcDiscountPercent(quotationSupplierLine);
            CalcPriceAfterDiscountValue(quotationSupplierLine);
            CalcLineTotal(quotationSupplierLine);
            CalcProductTotal(quotationSupplierLine);
        }

        private void PriceUnitChange(QuotationSupplierLine quotationSupplierLine)
        {
            CalcDiscountValue(quotationSupplierLine);
            CalcPriceAfterDiscountValue(quotationSupplierLine);
            CalcLineTotal(quotationSupplierLine);
            CalcProductTotal(quotationSupplierLine);
        }

        private void CalcDiscountPercent(QuotationSupplierLine quotationSupplierLine)
        {
            // A zero PriceUnit is replaced by 1 in the divisor, so a discount value on a free line
            // becomes value × 100 percent.
            quotationSupplierLine.DiscountPercent = (quotationSupplierLine.DiscountValue) / (quotationSupplierLine.PriceUnit == 0 ? 1 : quotationSupplierLine.PriceUnit) * 100;
        }

        private void CalcDiscountValue(QuotationSupplierLine quotationSupplierLine)
        {
            quotationSupplierLine.DiscountValue = (quotationSupplierLine.PriceUnit * quotationSupplierLine.DiscountPercent) / 100;
        }

        private void CalcPriceAfterDiscountValue(QuotationSupplierLine quotationSupplierLine)
        {
            quotationSupplierLine.PriceUnitAfterDisc = (quotationSupplierLine.PriceUnit - quotationSupplierLine.DiscountValue);
        }

        private void CalcLineTotal(QuotationSupplierLine quotationSupplierLine)
        {
            // Example: Quantity 4 at 9.5 after discount with 2 in expenses and no prorated
            // discount gives 38 + 2 − 0 = 40.00, rounded to two decimals. A zero
            // PriceUnitAfterDisc counts as having no discounted price, so PriceUnit is used
            // instead.
            quotationSupplierLine.LineTotal = Math.Round(
                ((quotationSupplierLine.Quantity * (quotationSupplierLine.PriceUnitAfterDisc != 0 ? quotationSupplierLine.PriceUnitAfterDisc : quotationSupplierLine.PriceUnit))
                 + quotationSupplierLine.AdditionalExpenses) - quotationSupplierLine.DiscountProrated, 2);
            // The analysis figures are refreshed on every line-total change, so LineTotal must be
            // set before this call.
            CalcLineTotalOfAnalysis(quotationSupplierLine);
        }

        private void CalcProductTotal(QuotationSupplierLine quotationSupplierLine)
        {
            // The product value excludes expenses and prorated amounts. With the example above it
            // is 4 × 9.5 = 38.
            quotationSupplierLine.ProductsTotalValue =
                (quotationSupplierLine.Quantity * (quotationSupplierLine.PriceUnitAfterDisc != 0 ? quotationSupplierLine.PriceUnitAfterDisc : quotationSupplierLine.PriceUnit));
        }

        private void CalcLineTotalOfAnalysis(QuotationSupplierLine quotationSupplierLine)
        {
            // Adds the prorated freight to the line total. Example: 40 with no freight gives 40,
            // and PriceAnalysis then becomes 40 / 4 = 10 per unit.
            quotationSupplierLine.LineTotalOfAnalysis =
                  quotationSupplierLine.LineTotal + quotationSupplierLine.FreightProrated;
            CalcPriceAnalysis(quotationSupplierLine);
        }

        private void CalcPriceAnalysis(QuotationSupplierLine quotationSupplierLine)
        {
            quotationSupplierLine.PriceAnalysis = (quotationSupplierLine.LineTotalOfAnalysis / quotationSupplierLine.Quantity);
        }
    }
}
