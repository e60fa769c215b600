/*
 * Manages work plans: creating, updating, cancelling, reading and deleting them through a
 * repository, and building a new unsaved plan from a budget. Writes run inside System.Transactions
 * scopes, so a method's repository calls are committed together only when Complete is reached. An
 * exception leaves the scope uncompleted and rolls it back. Update reconciles submitted lines and
 * items against the stored ones by Id, removing missing rows, updating existing ones and inserting
 * new ones. Reads assemble a plan in layers: header, then lines, then each line's items. Deletion
 * is refused while purchase documents reference the plan.
 */
using System.Transactions;
using ContractOne.Domain;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.WorkPlans;
using ContractOne.Domain.Services.WorkPlans;

namespace ContractOne.Business.WorkPlans
{
    public class WorkPlanService : IWorkPlanService
    {
        private IWorkPlanRepository _workPlanRepository;
        private IBudgetWorkRepository _budgetRepository;
        /// <summary>
        /// Used only to find purchase documents linked to a work plan before deletion.
        /// </summary>
        private IDocumentPurchaseRepository _requestPurchaseRepository; 

        public WorkPlanService(IWorkPlanRepository workPlanRepository, IBudgetWorkRepository budgetRepository, IDocumentPurchaseRepository requestPurchaseRepository)
        {
            _workPlanRepository = workPlanRepository;
            _budgetRepository = budgetRepository;
            _requestPurchaseRepository = requestPurchaseRepository;
        }

        public void Cancel(int workPlanId)
        {
            using (TransactionScope trans = new TransactionScope())
            {
                // The existence check runs inside the scope; a missing id throws DocumentNotFound
                // and nothing is cancelled.
                if (_workPlanRepository.GetById(workPlanId) == null)
                {
                    throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound));
                }
                _workPlanRepository.Cancel(workPlanId);
                trans.Complete();
            }
        }

        public void Create(WorkPlan workPlan)
        {
            // Validation happens before any transaction is opened or repository call is made.
            workPlan.Validate();

            using (TransactionScope trans = new TransactionScope())
            {
                _workPlanRepository.Add(workPlan);

                trans.Complete();
            }
        }

        public List<WorkPlan> GetAll()
        {
            return _workPlanRepository.GetAll();
        }

        /// <summary>
        /// Builds an unsaved WorkPlan from a budget. It copies the project, the budget identity and
        /// the five OcrCode/OcrName pairs, and creates one line per budget line carrying its
        /// approved value. Line Ids are left unset, so Update would treat them as new.
        /// </summary>
        public WorkPlan GetNewTemplateByBudget(int budgetId)
        {
            BudgetWork budget = _budgetRepository.GetById(budgetId);
            if (budget == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound));
            }

            budget.Lines = _budgetRepository.GetLinesByBudgetId(budgetId);
            // A budget with no lines gets the same DocumentNotFound error as a missing budget.
            if (budget.Lines.Count() == 0)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound));
            }

            WorkPlan workPlan = new WorkPlan();
            workPlan.PrjName = budget.PrjName;
            workPlan.PrjCode = budget.PrjCode;
            workPlan.BudgetId = budget.Id;
            workPlan.BudgetName = budget.Name;
            workPlan.OcrCode = budget.OcrCode;
            workPlan.OcrName = budget.OcrName;
            workPlan.OcrCode2 = budget.OcrCode2;
            workPlan.OcrName2 = budget.OcrName2;
            workPlan.OcrCode3 = budget.OcrCode3;
            workPlan.OcrName3 = budget.OcrName3;
            workPlan.OcrCode4 = budget.OcrCode4;
            workPlan.OcrName4 = budget.OcrName4;
            workPlan.OcrCode5 = budget.OcrCode5;
            workPlan.OcrName5 = budget.OcrName5;

            List<WorkPlanLine> Lines = new List<WorkPlanLine>();

            foreach (BudgetWorkLine line in budget.Lines)
            {
                Lines.Add(new WorkPlanLine
                {
                    CostCenter = line.CostCenter,
                    BudgetLineId = line.Id,
                    CostCenterName = line.CostCenterName,
                    ValueAproved = line.ApprovedValue
                });
            }

            workPlan.Lines = Lines;

            return workPlan;
        }

        public void Update(WorkPlan workPlan)
        {
            workPlan.Validate();

            List<WorkPlanLineItem> workPlanItemsToRemove = new List<WorkPlanLineItem>();

            // The removal sets are computed from stored state before the transaction opens.
            List<WorkPlanLine> linesWorkPlanFromDB = _workPlanRepository.GetLinesWorkPlan(workPlan.Id);

            List<WorkPlanLine> WorkPlansLinesToRemove = linesWorkPlanFromDB.Where(r => !workPlan.Lines.Any(c => c.Id == r.Id)).ToList();
            linesWorkPlanFromDB.ForEach(r =>
            {
                // A stored item is kept if its Id appears under any submitted line, so an item
                // moved to another line survives. Items of removed lines are also listed here
                // unless they were resubmitted elsewhere.
                workPlanItemsToRemove.AddRange(r.Items.Where(f => !workPlan.Lines.Any(e => e.Items.Any(x => x.Id == f.Id))));
            });
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required))
            {
                // A missing plan throws before anything is removed.
                WorkPlan workPlanFounded = _workPlanRepository.GetByKey(workPlan.Id);
                if (workPlanFounded == null)
                {
                    throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound));
                }

                if (WorkPlansLinesToRemove.Count() > 0)
                {
                    // Lines are removed before their items, and those items are also in
                    // workPlanItemsToRemove.
                    _workPlanRepository.RemoveLines(WorkPlansLinesToRemove);
                }

                if (workPlanItemsToRemove.Count() > 0)
                {
                    workPlanItemsToRemove.ForEach(item =>
                    {
                        _workPlanRepository.RemoveWorkPlanLineItem(item);
                    });
                }

                if (workPlan.Lines.Count() > 0)
                {
                    workPlan.Lines.ForEach(line =>
                    {
                        // Every submitted line is tied to the stored plan's Id, whatever
                        // WorkPlanId it arrived with.
                        line.WorkPlanId = workPlanFounded.Id;
                    });

                    workPlan.Lines.ForEach(line =>
                    {
                        // A line with a positive Id is updated only if it still exists. If it is
                        // not found, it and all its items are skipped without error.
                        if (line.Id > 0)
                        {
                            if (_workPlanRepository.GetWorkPlanLineId(line.Id) != null)
                            {

                                _workPlanRepository.UpdateLine(line);

                                line.Items.ForEach(item =>
                                {
                                    if (item.Id > 0)
                                    {
                                        // An item with a positive Id that is no longer stored is
                                        // skipped; only items with Id 0 or less are inserted.
                                        if (_workPlanRepository.GetLineItemById(item.Id) != null)
                                        {
                                            _workPlanRepository.UpdateWorkPlanLineItem(item);
                                        }

                                    }
                                    else
                                    {
                                        // New items under an existing line take that line's Id.
                                        item.WorkPlanLineId = line.Id;
                                        _workPlanRepository.AddWorkPlanLineItem(item);
                                    }

                                });
                            }
                        }
                        else
                        {
                            // AddLine returns the new line's Id, and every item of the line takes
                            // it. This includes items with a positive Id, which are then updated
                            // rather than inserted.
                            int workPlanLineItemId = _workPlanRepository.AddLine(line);
                            line.Items.ForEach(item =>
                            {
                                item.WorkPlanLineId = workPlanLineItemId;
                            });

                            line.Items.ForEach(item =>
                            {
                                if (item.Id > 0)
                                {
                                    if (_workPlanRepository.GetLineItemById(item.Id) != null)
                                    {
                                        _workPlanRepository.UpdateWorkPlanLineItem(item);
                                    }

                                }
                                else
                                {
                                    _workPlanRepository.AddWorkPlanLineItem(item);
                                }

                            });

                        }

                    });
                }

                // The plan header is updated last, after all line and item changes.
                _workPlanRepository.Update(workPlan);

                trans.Complete();
            }
        }

        public WorkPlan GetByKey(int id)
        {
            // Loads the header without lines. A missing id throws DocumentNotFound with the id in
            // the message.
            WorkPlan workPlan = _workPlanRepository.GetByIdNoLines(id);

            if (workPlan == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound, id.ToString()));
            }

            workPlan.Lines = _workPlanRepository.GetLinesWorkPlan(id);

            if (workPlan.Lines.Count < 0)
            {
                throw new Exception(MessageService.Message(MessageSystem.ListIsNotEmpty));
            }

            // Items are loaded with one repository call per line.
            workPlan.Lines.ForEach(x =>
            {
                x.Items = _workPlanRepository.GetItemsWorkPlan(x.Id);
            });

            return workPlan;
        }

        public void Remove(WorkPlan workPlan)
        {
            WorkPlan workPlanFounded = GetByKey(workPlan.Id);
            // The linked-document query runs with 22 as its second argument before the transaction
            // opens. The error message names the requester of the first document found.
            var requestPurchaseListFounded = _requestPurchaseRepository.GetListByWorkPlanId(workPlan.Id, 22);
            if (workPlanFounded == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound));
            }

            if (requestPurchaseListFounded.Exists(x => x.WorkPlanId == workPlan.Id))
            {
                throw new Exception(String.Format(MessageService.Message(MessageSystem.WorkPlanLinkedToRequestPurchase, requestPurchaseListFounded.FirstOrDefault().RequesterName)));
            }

            using (TransactionScope trans = new TransactionScope())
            {
                // Lines are removed before the header.
                _workPlanRepository.RemoveLines(workPlanFounded.Lines);
                _workPlanRepository.Remove(workPlanFounded);

                trans.Complete();
            }
        }

        public void RemoveList(List<WorkPlan> workPlanList)
        {
            // One scope covers the whole list. Any missing or linked plan throws and rolls back
            // the deletions already made for earlier plans in the list.
            using (TransactionScope trans = new TransactionScope())
            {
                foreach (WorkPlan workPlan in workPlanList)
                {
                    var workPlanFounded = GetByKey(workPlan.Id);
                    if (workPlanFounded == null)
                    {
                        throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound));
                    }

                    List<DocumentPurchase> requestPurchaseListFounded = _requestPurchaseRepository.GetListByWorkPlanId(workPlan.Id, 22);
                    // Both the 22 and the 1470000113 queries are checked here, and the error
                    // message carries the combined count of linked documents.
                    requestPurchaseListFounded.AddRange(_requestPurchaseRepository.GetListByWorkPlanId(workPlan.Id, 1470000113));

                    if (requestPurchaseListFounded.Exists(x => x.WorkPlanId == workPlan.Id))
                    {
                        throw new Exception(String.Format(MessageService.Message(MessageSystem.WorkPlanLinkedToRequestPurchase, Convert.ToString(requestPurchaseListFounded.Count()))));
                    }

                    // Unlike Remove, this method deletes the header before its lines.
                    _workPlanRepository.Remove(workPlanFounded);
                    _workPlanRepository.RemoveLines(workPlanFounded.Lines);
                }
                trans.Complete();
            }
        }

        public WorkPlan GetByPrjCode(string PrjCode)
        {
            // A null or empty project code is rejected before any lookup.
            if (string.IsNullOrEmpty(PrjCode))
            {
                throw new Exception(MessageService.Message(MessageSystem.InvalidPrjCode));
            }

            WorkPlan workPlan = _workPlanRepository.GetByPrjCode(PrjCode);

            if (workPlan == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound));
            }

            workPlan.Lines = _workPlanRepository.GetLinesWorkPlan(workPlan.Id);

            // A plan with no lines is returned with an empty line list rather than raising an
            // error.
            if (workPlan.Lines.Count() > 0)
            {
                workPlan.Lines.ForEach(x =>
                {
                    x.Items = _workPlanRepository.GetItemsWorkPlan(x.Id);
                });
            }

            return workPlan;
        }
    }
}
