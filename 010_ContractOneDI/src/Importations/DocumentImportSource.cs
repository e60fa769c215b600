/*
 * Defines the fixed domain of import sources, stored in the DocumentImportSource table with ids 0
 * to 2 from DocumentImportSourceEnum. Before values load, the handler supplies the three initial
 * rows with translated descriptions.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.Importations
{
    public class DocumentImportSource : TableAdapterDomain<DocumentImportSource.DocumentImportSourceEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DocumentImportSource");
        }
        
        public enum DocumentImportSourceEnum
        {
            None = 0,
            ImportionSbo = 1,
            WebHook = 2
        }

        public DocumentImportSource() : base(Definition.TableName)
        {
            // The handler is attached per instance, so each DocumentImportSource, including the
            // three built inside it, subscribes its own.
            OnBeforeLoadValues += ContractType_OnBeforeLoadValues;
        }
        
        public void ContractType_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            // Cria itens
            // i18n => Traduz
            InicialValues = new System.Collections.Generic.List<TableAdapter>()
            {
                new DocumentImportSource(){ ID = DocumentImportSourceEnum.None, Description = "Não Definido".i18n()},
                new DocumentImportSource(){ ID = DocumentImportSourceEnum.ImportionSbo, Description = "Importação".i18n()},
                new DocumentImportSource(){ ID = DocumentImportSourceEnum.WebHook, Description = "WebHook".i18n()},
            };
        }
    }
}
