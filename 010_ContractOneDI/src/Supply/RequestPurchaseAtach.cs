/*
 * Stores one attachment link for a purchase requisition. It adds a RequestId column to what
 * AtachmentAbstract provides, and refuses to be added or updated while that column is 0.
 */
using System;
using System.Data;
using ContractOne.Common;
using ContractOne.DI.Archives;
using Obberel.DI;

namespace ContractOne.DI.Supply
{
    public class RequestPurchaseAtach : AtachmentAbstract
    {

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("RequestPurchaseAtach");
        }
        public struct FieldsName
        {
            public static readonly string RequestId = "RequestId";
        }
        public struct FieldsDescription
        {
            public static readonly string RequestId = "Requisição";
        }

        /// <summary>
        /// Holds the Id of the owning RequestPurchase. The owner stamps it before saving, and uses
        /// it to load attachments.
        /// </summary>
        private readonly TableAdapterField m_RequestId = new TableAdapterField(FieldsName.RequestId, FieldsDescription.RequestId, DbType.Int32);

        public RequestPurchaseAtach () : base(Definition.TableName)
        {
            OnBeforeAdd += RequestPurchase_OnBeforeSave;
            OnBeforeUpdate += RequestPurchase_OnBeforeSave;
        }

        public RequestPurchaseAtach(RequestPurchaseAtach pRequestPurchaseAtach): this()
        {
            CopyBy(pRequestPurchaseAtach);
        }

        /// <summary>
        /// Shared by add and update; it throws only when an attachment is saved with no RequestId
        /// assigned.
        /// </summary>
        private void RequestPurchase_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if (RequestId == 0) throw new ArgumentException("É obrigatório o anexo do documento.");
        }
        #region Properties

        public int RequestId { get { return m_RequestId.GetInt32(); } set { m_RequestId.Value = value; } }

        #endregion
    }
}
