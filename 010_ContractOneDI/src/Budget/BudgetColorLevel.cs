/*
 * Defines the BudgetColorLevel lookup table, whose rows are keyed by BudgetColorLevelEnum. Before
 * values are loaded, the handler replaces InicialValues with eleven entries, Level1 to Level11,
 * labeled "Nível 1" to "Nível 11".
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Budget
{
    /// <summary>
    /// Objeto que representa os níveis de cores do orçamento.
    /// </summary>
    public class BudgetColorLevel : TableAdapterDomain<BudgetColorLevelEnum>
    {
        #region Constructors and Methods

        /// <summary>
        /// Table Definition
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("BudgetColorLevel");
        }

        public BudgetColorLevel()
            : base(Definition.TableName)
        {
            // Only the load hook is wired; there is no validation on add or update.
            OnBeforeLoadValues += BudgetColorLevel_OnBeforeLoadValues;
        }

        /// <summary>
        /// Public, unlike the private handlers in Budget and BudgetLineConfig.
        /// </summary>
        public void BudgetColorLevel_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            // A new list is built each time the event fires. Each entry is itself a
            // BudgetColorLevel, so its constructor runs and subscribes this handler on that entry
            // too. Adding a level means adding an enum member and a line here.
            InicialValues = new List<TableAdapter>()
            {
                new BudgetColorLevel() { ID = BudgetColorLevelEnum.Level1, Description = "Nível 1" },
                new BudgetColorLevel() { ID = BudgetColorLevelEnum.Level2, Description = "Nível 2" },
                new BudgetColorLevel() { ID = BudgetColorLevelEnum.Level3, Description = "Nível 3" },
                new BudgetColorLevel() { ID = BudgetColorLevelEnum.Level4, Description = "Nível 4" },
                new BudgetColorLevel() { ID = BudgetColorLevelEnum.Level5, Description = "Nível 5" },
                new BudgetColorLevel() { ID = BudgetColorLevelEnum.Level6, Description = "Nível 6" },
                new BudgetColorLevel() { ID = BudgetColorLevelEnum.Level7, Description = "Nível 7" },
                new BudgetColorLevel() { ID = BudgetColorLevelEnum.Level8, Description = "Nível 8" },
                new BudgetColorLevel() { ID = BudgetColorLevelEnum.Level9, Description = "Nível 9" },
                new BudgetColorLevel() { ID = BudgetColorLevelEnum.Level10, Description = "Nível 10" },
                new BudgetColorLevel() { ID = BudgetColorLevelEnum.Level11, Description = "Nível 11" },
            };
        }

        #endregion
    }
}
