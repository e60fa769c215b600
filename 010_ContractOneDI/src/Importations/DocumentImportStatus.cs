/*
 * Supplies the fixed set of document import statuses as a domain table keyed by ImportStatusEnum,
 * with each row pairing a status with its Portuguese description. Every constructed instance
 * attaches a handler to OnBeforeLoadValues that fills InicialValues with four seed rows, from None
 * through waiting and imported to Error. The table name comes from Definition.
 */
using System.Collections.Generic;
using ContractOne.Common;
using ContractOne.Common.Verifications;
using Obberel.DI;
using Obberel.DI.B1;

namespace ContractOne.DI.Importations
{
    public class DocumentImportStatus : TableAdapterDomain<ImportStatusEnum>
    {
        #region Construtores

        public DocumentImportStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += StatusImport_OnBeforeLoadValues;
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so the handler is attached before CopyBy
        /// copies the other instance.
        /// </summary>
        public DocumentImportStatus(DocumentImportStatus pStatusImport) : this()
        {
            CopyBy(pStatusImport);
        }
        #endregion

        #region Eventos
        private void StatusImport_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter> {
                new DocumentImportStatus() {ID = ImportStatusEnum.None , Description = "Nenhum" },
                new DocumentImportStatus() {ID = ImportStatusEnum.WaintingImportation , Description = "Aguardando importação" },
                new DocumentImportStatus() {ID = ImportStatusEnum.Imported , Description = "Importado" },
                new DocumentImportStatus() {ID = ImportStatusEnum.Error , Description = "Erro importação" },

            };
        }
        #endregion

        public struct Definition
        {
            /// <summary>
            /// Built from the class name through nameof, so renaming the class changes the table
            /// name passed to the base constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(DocumentImportStatus));
        }
    }
}
