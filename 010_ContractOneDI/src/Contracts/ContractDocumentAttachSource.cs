/*
 * Lookup table adapter for attachment sources, keyed by ContractDocumentAttachSourceEnum. The
 * constructor subscribes a handler to OnBeforeLoadValues. That handler sets InicialValues to three
 * seed rows, pairing None, Manual and DraftDocument with Portuguese descriptions.
 */
#region Framework of ContractOne

using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

#endregion

namespace ContractOne.DI.Contracts
{
    #region ContractDocumentAttachSource

    public class ContractDocumentAttachSource : TableAdapterDomain<ContractDocumentAttachSourceEnum>
    {
        #region Definition / Description Table and Fields

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractDocumentAttachSource");
        }

        #endregion

        public ContractDocumentAttachSource() : base(Definition.TableName)
        {
            base.OnBeforeLoadValues += new TableAdapterEventHandler(ContractDocumentAttachSource_OnBeforeLoadValues);
        }

        private void ContractDocumentAttachSource_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // The list is rebuilt each time the event fires. The descriptions are literals written
            // here rather than in a shared struct, so changing a label means editing this list.
            base.InicialValues = new List<TableAdapter>()
            {
                new ContractDocumentAttachSource() { ID = ContractDocumentAttachSourceEnum.None, Description = "Não Definido" },
                new ContractDocumentAttachSource() { ID = ContractDocumentAttachSourceEnum.Manual, Description = "Manual"},
                new ContractDocumentAttachSource() { ID = ContractDocumentAttachSourceEnum.DraftDocument, Description = "Minuta"}
            };
        }
    }
    #endregion
}
