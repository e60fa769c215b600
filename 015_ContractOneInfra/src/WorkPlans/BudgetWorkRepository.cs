/*
 * Persists budget work headers and their lines through the base repository plus direct LinqToDB
 * table operations. Add writes the header, then its lines, inside one Execute call. Line methods
 * work straight on the BudgetWorkLine table, and the two list queries reuse raw SQL from
 * BudgetQuerys. The header table name comes from AddonHelper, with Id as an identity key.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.WorkPlans;
using ContractOne.Infra.BancoDeDados;
using ContractOne.Infra.Budgets.Select;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;

using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.WorkPlans
{
    public class BudgetWorkRepository : BaseRepository<BudgetWork>, IBudgetWorkRepository
    {


        public BudgetWorkRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        /// <summary>
        /// The order matters here: base.Add writes the header first, then UpdateRelation runs on
        /// the budget, and only then are its lines inserted. Anything UpdateRelation sets is
        /// therefore in place before the lines are written.
        /// </summary>
        public void Add(BudgetWork budget)
        {
            Execute(db =>
            {
                base.Add(budget);
                budget.UpdateRelation();
                AddLines(budget.Lines);
            });

        }
        /// <summary>
        /// Cancel loads the header by Id, applies SetCancel, and writes the whole row back through
        /// the base Update.
        /// </summary>
        public void Cancel(int budgetId)
        {
            Execute(db =>
            {
                var budget = GetById(budgetId);
                budget.SetCancel();
                base.Update(budget);

            });
        }
        public IEnumerable<BudgetWork> GetBy(string PrjCode)
        {
            return GetListBy(x => x.PrjCode == PrjCode);
        }
        public BudgetWork GetById(int budgetId)
        {
            return GetRecordBy(x => x.Id == budgetId);
        }
        public void Update(BudgetWork budget)
        {
            base.Update(budget);
        }
        public void Remove(BudgetWork budget)
        {
            base.Remove(null, budget);
        }


        public BudgetWorkLine GetBudgetLineBy(int budgetLineId)
        {
            return Get(db => GetTable<BudgetWorkLine>(db).FirstOrDefault(c => c.Id == budgetLineId));

        }
        public void RemoveLines(int BudgetId)
        {
            // A single Delete statement removes every line whose BudgetId matches. Zero matches
            // deletes nothing.
            Execute(db => GetTable<BudgetWorkLine>(db).Where(c => c.BudgetId == BudgetId).Delete());
        }
        public List<BudgetWorkLine> GetLinesNotContainsInList(BudgetWork budget)
        {
            // The filter runs over the whole line table, so lines from every budget that are not
            // in budget.Lines are returned.
            return Get(db => GetTable<BudgetWorkLine>(db).Where(p => !budget.Lines.Contains(p)).ToList());
        }
        public void AddLines(List<BudgetWorkLine> lines)
        {
            Execute(db =>
            {
                // Each line is inserted in its own InsertWithIdentity call, in list order.
                lines.ForEach(line => db.InsertWithIdentity(line));
            });
        }
        /// <summary>
        /// Returns headers with no work plan, using the same filter as GetAllNoWorkPlan through a
        /// differently written query.
        /// </summary>
        public List<BudgetWork> GetAll()
        {
            return Get(db => db.Query<BudgetWork>(BudgetQuerys.GetAllNotContainsWorkPlan()).ToList());
        }
        public List<BudgetWork> GetAllNoWorkPlan()
        {
            return Get(db => db.Query<BudgetWork>(BudgetQuerys.GetAllNotWorkPlan()).ToList());
        }
        public List<BudgetWorkLine> GetLinesByBudgetId(int budgetId)
        {
            return Get(db => GetTable<BudgetWorkLine>(db).Where(x => x.BudgetId == budgetId).ToList());
        }
        public void AddLine(BudgetWorkLine line)
        {
            Execute(db => db.InsertWithIdentity(line));
        }
        public void RemoveLine(BudgetWorkLine line)
        {
            Execute(db => db.Delete(line));
        }
        public void UpdateLine(BudgetWorkLine line)
        {
            Execute(db => db.Update(line));
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // The table name comes from AddonHelper.AddonPrefix. Id is both primary key and
            // identity, so inserts leave its value to the database.
            string tableName = AddonHelper.AddonPrefix("BudgetWork");
            fluentMappingBuilder.Entity<BudgetWork>()
                .HasTableName(tableName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);
        }
        
    }
}
