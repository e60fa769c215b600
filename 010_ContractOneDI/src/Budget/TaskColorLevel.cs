/*
 * Defines the lookup of task color levels keyed by TaskColorLevelEnum; these are the levels that
 * TaskColor.LevelEnum refers to. The constructor hooks OnBeforeLoadValues. Its handler sets
 * InicialValues to eleven entries, Level1 through Level11, described "Nível 1" through "Nível 11".
 */
using Obberel.DI;
using ContractOne.Common;
using System.Collections.Generic;

namespace ContractOne.DI.Budget
{
    public class TaskColorLevel : TableAdapterDomain<TaskColorLevelEnum>
    {
        /// <summary>
        /// Definição da Tabela
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("TaskColorLevel");
        }

        public TaskColorLevel()
            : base(Definition.TableName)
        {


            OnBeforeLoadValues += new TableAdapterEventHandler(BudgetColorLevel_OnBeforeLoadValues);
        }

        #region Métodos

        /// <summary>
        /// Assigns a fresh list on each call, so firing the event twice leaves eleven entries
        /// rather than twenty-two. Each entry is a new TaskColorLevel whose own constructor also
        /// subscribes this handler, but only this instance's InicialValues is set here.
        /// </summary>
        public void BudgetColorLevel_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
                new TaskColorLevel(){ID = TaskColorLevelEnum.Level1,   Description = "Nível 1" },
                new TaskColorLevel(){ID = TaskColorLevelEnum.Level2,   Description = "Nível 2" },
                new TaskColorLevel(){ID = TaskColorLevelEnum.Level3,   Description = "Nível 3" },
                new TaskColorLevel(){ID = TaskColorLevelEnum.Level4,   Description = "Nível 4" },
                new TaskColorLevel(){ID = TaskColorLevelEnum.Level5,   Description = "Nível 5" },
                new TaskColorLevel(){ID = TaskColorLevelEnum.Level6,   Description = "Nível 6" },
                new TaskColorLevel(){ID = TaskColorLevelEnum.Level7,   Description = "Nível 7" },
                new TaskColorLevel(){ID = TaskColorLevelEnum.Level8,   Description = "Nível 8" },
                new TaskColorLevel(){ID = TaskColorLevelEnum.Level9,   Description = "Nível 9" },
                new TaskColorLevel(){ID = TaskColorLevelEnum.Level10,   Description = "Nível 10" },
                new TaskColorLevel(){ID = TaskColorLevelEnum.Level11,  Description = "Nível 11" }
            };
        }

        #endregion
    }
}
