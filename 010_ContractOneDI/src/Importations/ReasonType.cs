/*
 * Supplies the reason types None, Error, Warning and Sucess as a domain table keyed by
 * ReasonTypeEnum. Every instance attaches an OnBeforeLoadValues handler in its constructor, and
 * that handler fills InicialValues with these rows.
 */
using System.Collections.Generic;
using Obberel.DI;
using Obberel.DI.B1;
using ContractOne.Common;

namespace ContractOne.DI.Importations
{
    public class ReasonType : TableAdapterDomain<ReasonTypeEnum>
    {
        #region Construtores

        public ReasonType() : base(Definition.TableName)
        {
            OnBeforeLoadValues += LogType_OnBeforeLoadValues;
        }
        /// <summary>
        /// Runs this() first so the copy also carries the seed-row handler, then takes its values
        /// from pLogType through CopyBy.
        /// </summary>
        public ReasonType(ReasonType pLogType) : this()
        {
            CopyBy(pLogType);
        }
        #endregion

        #region Eventos
        private void LogType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter> {
                new ReasonType() { ID = ReasonTypeEnum.None, Description = "Nenhum" },
                new ReasonType() { ID = ReasonTypeEnum.Error, Description = "Erro" },
                new ReasonType() { ID = ReasonTypeEnum.Warning, Description = "Aviso" },
                new ReasonType() { ID = ReasonTypeEnum.Sucess, Description = "Sucesso" }
            };
        }

        #endregion

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(ReasonType));
        }
    }
}
