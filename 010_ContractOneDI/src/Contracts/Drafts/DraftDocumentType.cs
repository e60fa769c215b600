/*
 * Domain table of draft document types, keyed by DraftDocumentTypeEnum.
 */
using System.Collections.Generic;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Drafts
{
    public class DraftDocumentType : TableAdapterDomain<DraftDocumentTypeEnum>
    {
        public DraftDocumentType()
            : base(Definition.TableName)
        {
            OnBeforeLoadValues += DraftDocumentType_OnBeforeLoadValues;
        }

        #region Structs
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DraftDocumentType");
        }
        #endregion

        /// <summary>
        /// Runs on OnBeforeLoadValues and sets InicialValues to two entries: Contract described as
        /// Contrato and Installment described as Parcela. A new enum member needs a matching entry
        /// here to appear in the table's initial values.
        /// </summary>
        private void DraftDocumentType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
                new DraftDocumentType
                {
                    ID = DraftDocumentTypeEnum.Contract,
                    Description = "Contrato"
                },
                new DraftDocumentType
                {
                    ID = DraftDocumentTypeEnum.Installment,
                    Description = "Parcela"
                },
            };
        }
    }
}
