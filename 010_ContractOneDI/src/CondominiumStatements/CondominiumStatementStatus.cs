/*
 * Defines the lookup table for statement statuses, keyed by CondominiumStatementEnum. The
 * constructor subscribes to OnBeforeLoadValues, and the handler fills InicialValues with one row
 * for each of None, Active and Closed, each with a Portuguese label.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.CondominiumStatements
{
    public class CondominiumStatementStatus : TableAdapterDomain<CondominiumStatementEnum>
    {
        public CondominiumStatementStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += CondominiumStatementStatus_OnBeforeLoadValues;
        }

        private void CondominiumStatementStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Replaces the list with new instances every time the event is raised; the labels are
            // literal strings and do not go through i18n.
            InicialValues = new List<TableAdapter>()
            {
                new CondominiumStatementStatus()
                {
                    ID = CondominiumStatementEnum.None,
                    Description = "Não Definido"
                },
                new CondominiumStatementStatus()
                {
                    ID = CondominiumStatementEnum.Active,
                    Description = "Ativo"
                },
                new CondominiumStatementStatus()
                {
                    ID = CondominiumStatementEnum.Closed,
                    Description = "Encerrado"
                }
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("CondominiumStatementStatus");
        }
    }
}
