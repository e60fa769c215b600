/*
 * Lookup table adapter for attachment statuses, keyed by ContractDocumentAttachStatusEnum. A
 * handler registered in the constructor fills InicialValues before values load. It seeds six rows,
 * None, Open, Sent, Signed, Cancelled and Declined, and each row takes its label from
 * EnumDescription.
 */
#region Framework of ContractOne

using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

#endregion

namespace ContractOne.DI.Contracts
{
    #region ContractDocumentAttachStatus

    public class ContractDocumentAttachStatus : TableAdapterDomain<ContractDocumentAttachStatusEnum>
    {
        #region Definition / Description Table and Fields

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractDocumentAttachStatus");
        }

        /// <summary>
        /// The labels are public static fields, so other code can show the same Portuguese text as
        /// the seeded rows. Changing a label here also changes the seed row that uses it.
        /// </summary>
        public struct EnumDescription
        {
            public static readonly string None = "Não Definido";
            public static readonly string Open = "Aberto";
            public static readonly string Sent = "Enviado";
            public static readonly string Signed = "Assinado";
            public static readonly string Cancelled = "Cancelado";
            public static readonly string Declined = "Recusado";
        }

        #endregion

        public ContractDocumentAttachStatus() : base(Definition.TableName)
        {
            // Because the handler is registered in the constructor, it is attached before any load
            // on this instance can raise OnBeforeLoadValues.
            base.OnBeforeLoadValues += new TableAdapterEventHandler(ContractDocumentAttachStatus_OnBeforeLoadValues);
        }

        private void ContractDocumentAttachStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each seed row is a new instance whose ID is an enum member and whose Description
            // comes from EnumDescription. A new enum member is only seeded if it gets an entry
            // both here and in EnumDescription.
            base.InicialValues = new List<TableAdapter>()
            {
                new ContractDocumentAttachStatus() { ID = ContractDocumentAttachStatusEnum.None, Description = EnumDescription.None },
                new ContractDocumentAttachStatus() { ID = ContractDocumentAttachStatusEnum.Open, Description = EnumDescription.Open},
                new ContractDocumentAttachStatus() { ID = ContractDocumentAttachStatusEnum.Sent, Description = EnumDescription.Sent},
                new ContractDocumentAttachStatus() { ID = ContractDocumentAttachStatusEnum.Signed, Description = EnumDescription.Signed},
                new ContractDocumentAttachStatus() { ID = ContractDocumentAttachStatusEnum.Cancelled, Description = EnumDescription.Cancelled},
                new ContractDocumentAttachStatus() { ID = ContractDocumentAttachStatusEnum.Declined, Description = EnumDescription.Declined},
            };
        }
    }

    #endregion
}
