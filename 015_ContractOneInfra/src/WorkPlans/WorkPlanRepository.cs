/*
 * Persists work plans together with their lines and line items, using the base repository's
 * Execute and Get wrappers and LinqToDB table access. Inserts run top-down: the plan's generated
 * key is copied onto each line, and each line's identity onto its items, before those children are
 * written. Deletes run bottom-up, with items before lines and lines before the plan. Reads load
 * plans, lines and items with separate queries, and only some of the read methods fill the child
 * lists.
 */
using ContractOne.Domain.WorkPlans;
using ContractOne.Domain;
using LinqToDB.Mapping;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using System;
using System.Collections.Generic;
using ContractOne.Domain.Extensions;
using LinqToDB.Tools;
using System.Linq;

namespace ContractOne.Infra.WorkPlans
{
    public class WorkPlanRepository : BaseRepository<WorkPlan>, IWorkPlanRepository
    {

        public WorkPlanRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(WorkPlan workPlan)
        {
            Execute(db =>
            {
                // base.Add inserts the plan row and returns its key. Every line must carry that
                // key before AddLines runs, because AddLines writes WorkPlanId exactly as it finds
                // it.
                var lastWorkKey = base.Add(workPlan);

                workPlan.Lines.ForEach(line =>
                {
                    line.WorkPlanId = lastWorkKey;
                });

                AddLines(workPlan.Lines);
            });
        }

        private void AddItems(List<WorkPlanLineItem> workPlanLineItems)
        {
            Execute(db =>
            {
                foreach (var item in workPlanLineItems)
                {
                    db.InsertWithIdentity(item);
                }
            });
        }


        public void AddLines(List<WorkPlanLine> lines)
        {
            Execute(db =>
            {
                foreach (var line in lines)
                {
                    // Each line is inserted before its items so its identity can be converted to
                    // int and stamped on them. An item inserted earlier would be written without
                    // the new line's id.
                    var lastWorkPlanLineId = db.InsertWithIdentity(line).To<int>();

                    line.Items.ForEach(c =>
                    {
                        c.WorkPlanLineId = lastWorkPlanLineId;
                    });

                    foreach (var item in line.Items)
                    {
                        db.InsertWithIdentity(item);
                    }
                }
            });
        }

        public void Cancel(int workPlanId)
        {
            // Loads the plan row, flags it through SetCanceled, then writes the whole row back
            // with base.Update.
            var workPlan = GetRecordBy(c => c.Id == workPlanId);

            workPlan.SetCanceled();

            base.Update(workPlan);
        }

        public List<WorkPlan> GetAll()
        {
            return base.GetAll();
        }

        public int Count()
        {
            // Counts all rows of the work plan table, with no filter applied.
            return GetWithTable(tabela => tabela.Count());
        }

        /// <summary>
        /// Adds nothing to the fluent mapping builder for this repository.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }

        public List<WorkPlanLineItem> GetAllItemsByWorkPlanId(int workPlanId)
        {
            return Get(db =>
            {
                // lineIds stays an unexecuted query, so the Contains below becomes a subquery and
                // both filters run as one SQL statement instead of loading the ids first.
                var lineIds = GetTable<WorkPlanLine>(db).Where(l => l.WorkPlanId == workPlanId).Select(l => l.Id);

                return GetTable<WorkPlanLineItem>(db).Where(c => lineIds.Contains(c.WorkPlanLineId)).ToList();
            });
        }

        public List<WorkPlan> GetBy(int budgetId)
        {
            return Get(db =>
            {
                ITable<WorkPlanLine> planLineTable = GetTable<WorkPlanLine>(db);

                List<WorkPlan> workPlans = GetListBy(x => x.BudgetId == budgetId);

                // One query loads the budget's plans, then one more query per plan fills its
                // Lines, so three plans cost four queries. The Items of those lines are not loaded
                // here.
                workPlans.ForEach(line => line.Lines = planLineTable.Where(c => c.WorkPlanId == line.Id).ToList());

                return workPlans;
            });
        }
        public WorkPlan GetById(int workPlanId)
        {
            // Runs the same predicate as GetByIdNoLines and GetByKey.
            return GetRecordBy(x => x.Id == workPlanId);
        }

        public WorkPlan GetByIdNoLines(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public List<WorkPlan> GetAllByPrjCode(string PrjCode)
        {
            return GetListBy(x => x.PrjCode == PrjCode);
        }

        public WorkPlanLineItem GetLineItemById(int workPlanLineItem)
        {
            return Get(db => GetTable<WorkPlanLineItem>(db).FirstOrDefault(x => x.Id == workPlanLineItem));
        }

        public List<WorkPlanLineItem> GetItemsWorkPlan(int WorkPlanLineId)
        {
            return Get(db => GetTable<WorkPlanLineItem>(db).Where(x => x.WorkPlanLineId == WorkPlanLineId).ToList());
        }

        public List<WorkPlanLine> GetLinesWorkPlan(int WorkPlanId)
        {
            return Get(db =>
            {
                ITable<WorkPlanLine> planLineTable = GetTable<WorkPlanLine>(db);

                ITable<WorkPlanLineItem> planLineItemTable = GetTable<WorkPlanLineItem>(db);

                var WorkPlanLines = planLineTable.Where(c => c.WorkPlanId == WorkPlanId).ToList();

                // Each line gets its Items from a separate query keyed by its own Id, so a plan
                // with five lines issues six queries in total.
                WorkPlanLines.ForEach(workPlanLine => workPlanLine.Items = planLineItemTable.Where(c => c.WorkPlanLineId == workPlanLine.Id).ToList());

                return WorkPlanLines;
            });
        }

        public void Remove(WorkPlan workPlan)
        {
            Execute(db =>
            {
                // Children go first: RemoveLines deletes the items and lines listed in
                // workPlan.Lines, and only then is the plan row removed. If Lines is empty, only
                // the plan row is deleted.
                RemoveLines(workPlan.Lines);
                base.Remove(null, workPlan);
            });
        }

        public void RemoveLines(List<WorkPlanLine> lines)
        {
            Execute(db =>
            {
                // All items of all lines are deleted before any line row. Only the items present
                // in each line's Items list are deleted.
                lines.ForEach(line =>
                {
                    line.Items.ForEach(item =>
                    {
                        db.Delete(item);
                    });
                });

                lines.ForEach(line =>
                {
                    db.Delete(line);
                });
            });
        }

        public void RemoveList(List<WorkPlan> workPlanList)
        {
            Execute(db =>
            {
                // Each plan goes through Remove, which makes its own Execute call nested inside
                // this one.
                workPlanList.ForEach(workplan => Remove(workplan));
            });

        }
        public void Update(WorkPlan workPlan)
        {
            base.Update(workPlan);
        }

        public WorkPlan GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public WorkPlan GetByPrjCode(string prjCode)
        {
            return GetRecordBy(x => x.PrjCode == prjCode);
        }

        public List<WorkPlanLineItemDetail> GetLineDetail(int workPlanLineItemId)
        {
            // Details are matched on U_WorkPlanLineItemId against the given item id.
            return Get(db => GetTable<WorkPlanLineItemDetail>(db).Where(c => c.U_WorkPlanLineItemId == workPlanLineItemId).ToList());
        }

        public WorkPlan GetByBudgetId(int budgetId)
        {
            return GetRecordBy(x => x.BudgetId == budgetId);
        }
        public int AddLine(WorkPlanLine line)
        {
            // Inserts only the line row and returns its new identity as int. Unlike AddLines, it
            // does not write the line's Items.
            return Get(db => { return db.InsertWithIdentity<WorkPlanLine>(line).To<int>(); });
        }

        public void RemoveLine(WorkPlanLine line)
        {
            Execute(db => { db.Delete<WorkPlanLine>(line); });
        }

        public void UpdateLine(WorkPlanLine line)
        {
            Execute(db => { db.Update(line); });
        }

        public void UpdateWorkPlanLineItem(WorkPlanLineItem workPlanLineItem)
        {
            Execute(db => { db.Update(workPlanLineItem); });
        }

        public void RemoveWorkPlanLineItem(WorkPlanLineItem workPlanLineItem)
        {
            Execute(db => { db.Delete(workPlanLineItem); });
        }

        public void AddWorkPlanLineItem(WorkPlanLineItem workPlanLineItem)
        {
            // The generated identity is neither returned nor assigned to the passed item.
            Execute(db => { db.InsertWithIdentity(workPlanLineItem); });
        }

        public WorkPlanLine GetWorkPlanLineId(int id)
        {
            // Returns the whole line row, or the default value from FirstOrDefault when no line
            // has this id.
            return Get(db => GetTable<WorkPlanLine>(db).FirstOrDefault(c => c.Id == id));
        }
    }
}
