/*
 * Defines the lookup of task types keyed by TaskTypeEnum, with a handler on OnBeforeLoadValues
 * that supplies five fixed entries and their Portuguese descriptions. Task.Validate gives the
 * Synthetic type a rule of its own: it requires a unit of measure.
 */
using Obberel.DI;
using ContractOne.Common;
using System.Collections.Generic;

namespace ContractOne.DI.Budget
{
    public class TaskType : TableAdapterDomain<TaskTypeEnum>
    {
        /// <summary>
        /// Definição da Tabela
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("TaskType");
        }

        public TaskType()
            : base(Definition.TableName)
        {


            OnBeforeLoadValues += new TableAdapterEventHandler(TakType_OnBeforeLoadValues);
        }

        #region Métodos

        /// <summary>
        /// Assigns a new list to InicialValues on each call, so entries never accumulate. The list
        /// order runs from Synthetic first to Material last.
        /// </summary>
        public void TakType_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
                new TaskType(){ID = TaskTypeEnum.Synthetic,   Description = "Sintético" },
                new TaskType(){ID = TaskTypeEnum.Analytical,   Description = "Analítico" },
                new TaskType(){ID = TaskTypeEnum.Manpower, Description = "Mão-de-Obra"},
                new TaskType(){ID = TaskTypeEnum.Service, Description = "Serviço"},
                new TaskType(){ID = TaskTypeEnum.Material, Description = "Material"}
            };
        }

        #endregion
    }
}
