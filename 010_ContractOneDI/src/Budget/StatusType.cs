/*
 * Defines a lookup of budget status values keyed by StatusTypeEnum. The constructor subscribes a
 * handler to OnBeforeLoadValues, and that handler supplies five fixed entries. Each entry pairs an
 * enum value with a Portuguese description.
 */
using Obberel.DI;
using ContractOne.Common;
using System.Collections.Generic;

namespace ContractOne.DI.Budget
{
    public class StatusType : TableAdapterDomain<StatusTypeEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("StatusType");
        }

        public StatusType()
            : base(Definition.TableName)
        {

            OnBeforeLoadValues += new TableAdapterEventHandler(StatusType_OnBeforeLoadValues);
        }

        #region Métodos

        /// <summary>
        /// Assigns a new list to InicialValues on every call, so firing the event twice still
        /// leaves five entries rather than ten. The description is the text paired with each ID,
        /// for example Concluido with "Concluído".
        /// </summary>
        public void StatusType_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
                new StatusType(){ID = StatusTypeEnum.Estudo, Description = "Estudo"},
                new StatusType(){ID = StatusTypeEnum.Aprovado, Description = "Aprovado"},
                new StatusType(){ID = StatusTypeEnum.Reprovado, Description = "Reprovado"},
                new StatusType(){ID = StatusTypeEnum.Cancelar, Description = "Cancelar"},
                new StatusType(){ID = StatusTypeEnum.Concluido, Description = "Concluído"}
            };
        }

        #endregion
    }
}
