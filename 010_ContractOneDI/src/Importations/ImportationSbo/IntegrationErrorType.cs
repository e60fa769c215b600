/*
 * Defines the domain table of integration error types, keyed by IntegrationErrorTypeEnum. The
 * constructor subscribes a handler to OnBeforeLoadValues, and that handler supplies three seed
 * rows: General, Duplication and FileStruct, each with a description.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Importations.ImportationSbo {
    public class IntegrationErrorType : TableAdapterDomain<IntegrationErrorTypeEnum> {
        #region Definitions
        public struct Definition {
            public static readonly string TableName = Prefix.DefaultTableName("IntegrationErrorType");
        }
        #endregion

        public IntegrationErrorType() : base(Definition.TableName) {
            this.OnBeforeLoadValues += IntegrationErrorType_OnBeforeLoadValues;
        }

        /// <summary>
        /// Each time the event fires, this handler assigns a new list to InicialValues. Each seed
        /// entry is itself an IntegrationErrorType, so its own constructor also subscribes this
        /// handler to that entry's event.
        /// </summary>
        private void IntegrationErrorType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e) {
            this.InicialValues = new List<TableAdapter> {
                new IntegrationErrorType { ID = IntegrationErrorTypeEnum.General, Description = "Geral" },
                new IntegrationErrorType { ID = IntegrationErrorTypeEnum.Duplication, Description = "Duplicidade" },
                new IntegrationErrorType { ID = IntegrationErrorTypeEnum.FileStruct, Description = "Estrutura de arquivo" }
        };
        }
        /// <summary>
        /// this() subscribes the handler before CopyBy runs, so copies seed the same values.
        /// </summary>
        public IntegrationErrorType(IntegrationErrorType pIntegrationErrorType) : this() { this.CopyBy(pIntegrationErrorType); }

    }
}
