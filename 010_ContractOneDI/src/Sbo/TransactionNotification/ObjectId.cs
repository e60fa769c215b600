/*
 * Table adapter for the ObjectID table that maps each supported sales or purchase document type to
 * its code, name, table suffixes, transaction flag and address type. The constructor hooks
 * OnBeforeLoadValues and sets InicialValue. The handler then fills InicialValues with one prebuilt
 * row per dictionary entry, so the seed rows come from that handler rather than from stored data.
 * Reads go through GetByKey, which loads by Code, and GetAll, which maps every row of GetData into
 * ObjectId objects.
 */
using ContractOne.Common;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Sbo.TransactionNotification
{
    public class ObjectId : TableAdapter
    {
        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, null, DbType.Int32, 11, 0, true);
        private readonly TableAdapterField m_TableSuffix = new TableAdapterField(FieldsName.TableSuffix, null, 3);
        private readonly TableAdapterField m_TableSuffixDev = new TableAdapterField(FieldsName.TableSuffixDev, null, 3);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, null, 100);
        private readonly TableAdapterField m_InternalName = new TableAdapterField(FieldsName.InternalName, null, 100);
        private readonly TableAdapterField m_Trans = new TableAdapterField(FieldsName.Trans, null, DbType.Int32);
        private readonly TableAdapterField m_AddrType = new TableAdapterField(FieldsName.AddrType, null, 1);
        public ObjectId()
            : base(Prefix.DefaultTableName("ObjectID"))
        {
            OnBeforeLoadValues += ObjectId_OnBeforeLoadValues;
            InicialValue = true;
        }

        private void ObjectId_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {

            // The value is stored in AddrType: B for the five purchase types, S for the five sales
            // types. A type added here also needs a matching case in the switch below, or its
            // TableSuffixDev is never assigned.
            var documentIds = new Dictionary<eDocumentObjectType, string>
                {
					{ eDocumentObjectType.oPurchaseInvoicesService, "B" }
                    ,{ eDocumentObjectType.oInvoicesService, "S" }
                    ,{ eDocumentObjectType.oInvoices, "S" }
                    ,{ eDocumentObjectType.oCreditNotes, "S" }
                    ,{ eDocumentObjectType.oDeliveryNotes, "S" }
                    ,{ eDocumentObjectType.oReturns, "S" }
                    ,{ eDocumentObjectType.oPurchaseInvoices, "B" }
                    ,{ eDocumentObjectType.oPurchaseCreditNotes, "B" }
                    ,{ eDocumentObjectType.oPurchaseDeliveryNotes, "B" }
                    ,{ eDocumentObjectType.oPurchaseReturns, "B" }
                };

            foreach (var documentId in documentIds)
            {
                // Each entry gets a fresh adapter because InicialValues holds references, and
                // reusing one object would make every added row the same instance.
                var objId = Factory.DBContractOne.CreateObject<ObjectId>();
                // Convert.ToInt16 on the enum throws OverflowException for a value outside the
                // Int16 range. The result then widens to the Int32 property.
                objId.Code = Convert.ToInt16(documentId.Key);
                objId.Name = DocumentObjectType.GetName(documentId.Key);
                objId.TableSuffix = DocumentObjectType.GetTableNameSufix(documentId.Key);

                // Each of the ten dictionary keys has a case here. Sales invoices, invoice
                // services and credit notes share RIN. Purchase invoices, credit notes, returns
                // and purchase invoice services share RPC. Returns reuse their own TableSuffix.
                switch (documentId.Key)
                {
                    case eDocumentObjectType.oPurchaseInvoicesService:
                        {
                            objId.TableSuffixDev = "RPC";
                            break;
                        }
                    case eDocumentObjectType.oInvoicesService:
                    case eDocumentObjectType.oInvoices:
                    case eDocumentObjectType.oCreditNotes:
                        {
                            objId.TableSuffixDev = "RIN";
                            break;
                        }
                    case eDocumentObjectType.oDeliveryNotes:
                        {
                            objId.TableSuffixDev = "RDN";
                            break;
                        }
                    case eDocumentObjectType.oPurchaseInvoices:
                    case eDocumentObjectType.oPurchaseCreditNotes:
                    case eDocumentObjectType.oPurchaseReturns:
                        {
                            objId.TableSuffixDev = "RPC";
                            break;
                        }
                    case eDocumentObjectType.oPurchaseDeliveryNotes:
                        {
                            objId.TableSuffixDev = "RPD";
                            break;
                        }
                    case eDocumentObjectType.oReturns:
                        { objId.TableSuffixDev = objId.TableSuffix; break; }
                }
                objId.Trans = DocumentObjectType.GetDocTransactionType(documentId.Key);
                objId.InternalName = documentId.Key.ToString();
                objId.AddrType = documentId.Value;
                InicialValues.Add(objId);
            }
        }

        public Int32 Code
        {
            get { return m_Code.GetInt32(); }
            set { m_Code.Value = value; }
        }

        public string TableSuffix
        {
            get { return m_TableSuffix.Value.ToString(); }
            set { m_TableSuffix.Value = value; }
        }
        public string TableSuffixDev
        {
            get { return m_TableSuffixDev.Value.ToString(); }
            set { m_TableSuffixDev.Value = value; }
        }
        public string Name
        {
            get { return m_Name.Value.ToString(); }
            set { m_Name.Value = value; }
        }

        public string InternalName
        {
            get { return m_InternalName.Value.ToString(); }
            set { m_InternalName.Value = value; }
        }

        public eTransactionType Trans
        {
            get
            {
                // Any stored non-zero value reads as Including: 0 gives NotIncluding, while 1 or 2
                // both give Including. The setter only ever writes 0 or 1.
                return m_Trans.GetInt32() == 0 ? eTransactionType.NotIncluding : eTransactionType.Including;
            }
            set
            {
                if (value == eTransactionType.NotIncluding)
                    m_Trans.Value = 0;
                else
                    m_Trans.Value = 1;
            }
        }

        public string AddrType
        {
            get { return m_AddrType.GetString(); }
            set { m_AddrType.Value = value; }
        }

        /// <summary>
        /// Overwrites this instance's Code before the lookup, so Code holds the requested key even
        /// when no row is found.
        /// </summary>
        public bool GetByKey(int Code)
        {
            this.Code = Code;
            return this.GetByKey();
        }

        /// <summary>
        /// Maps every row returned by GetData into a new ObjectId through FillCollection.
        /// </summary>
        public List<ObjectId> GetAll()
        {
            return FillCollection<ObjectId>(GetData().Rows);
        }

        /// <summary>
        /// Column names passed to the TableAdapterField constructors above; renaming an entry
        /// changes the column its field binds to.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Code = "Code";
            public static readonly string TableSuffix = "TableSuffix";
            public static readonly string TableSuffixDev = "TableSuffixDev";
            public static readonly string Name = "Name";
            public static readonly string InternalName = "InternalName";
            public static readonly string Trans = "Trans";
            public static readonly string AddrType = "AddrType";
        }
    }
}
