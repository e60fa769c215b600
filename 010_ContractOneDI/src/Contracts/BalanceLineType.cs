/*
 * Defines a lookup table for the kinds of balance line, keyed by BalanceLineTypeEnum, with a
 * description for each kind. The constructor hooks the base class's before-load-values event,
 * whose handler supplies the seven initial rows through InicialValues.
 */
using System.Collections.Generic;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Contracts
{
    public class BalanceLineType : TableAdapterDomain<BalanceLineTypeEnum>
    {
        #region DEFINITION
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("BalanceLineType");
        }
        #endregion

        #region CONSTRUCORES
        /// <summary>
        /// Every instance registers the handler, so any instance can provide the initial rows when
        /// the base raises OnBeforeLoadValues.
        /// </summary>
        public BalanceLineType()
            : base(Definition.TableName)
        {
            base.OnBeforeLoadValues += new TableAdapterEventHandler(BalanceLineType_OnBeforeLoadValues);
        }

        /// <summary>
        /// Runs the default constructor first so the handler is registered before the values are
        /// copied.
        /// </summary>
        public BalanceLineType(BalanceLineType pBalanceLineType)
            : this()
        {
            base.CopyBy(pBalanceLineType);
        }
        #endregion

        #region EVENTS
        /// <summary>
        /// Replaces InicialValues with a new list on each call, with one entry for each listed enum
        /// member and its description. A new enum member appears in this list only if an entry for
        /// it is added here.
        /// </summary>
        void BalanceLineType_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            base.InicialValues = new List<TableAdapter>
            {
                new BalanceLineType { ID = BalanceLineTypeEnum.None, Description = "Não Definido"},
                new BalanceLineType { ID = BalanceLineTypeEnum.Contract, Description = "Contrato"},
                new BalanceLineType { ID = BalanceLineTypeEnum.InitialMeasurement, Description = "Medição Inicial"},
                new BalanceLineType { ID = BalanceLineTypeEnum.Additive, Description = "Aditivo do Contrato"},
                new BalanceLineType { ID = BalanceLineTypeEnum.Dissolution, Description = "Distrato do Contrato"},
                new BalanceLineType { ID = BalanceLineTypeEnum.Measurement, Description = "Medição"},
                new BalanceLineType { ID = BalanceLineTypeEnum.Billing, Description = "Faturamento"}
            };
        }
        #endregion
    }
}
