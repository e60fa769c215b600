/*
 * Maps one quotation line row and keeps its child item rows in step with it. Saving the line
 * checks the item code and quantity first, on both add and update. After the save it stamps the
 * line's QuotationId and Id onto every item and saves them all. Removing the line reloads its
 * items from the database and removes each one. Items added to Itens are stamped and, when new,
 * inserted at once, and every collection change resets Quantity to the sum of the item quantities
 * unless DisableCollectionChanged is set.
 */
namespace ContractOne.DI.Supply.Quotations
{
    using ContractOne.Common;
    using ContractOne.Common.Localizations;
    using Obberel.DI;
    using Obberel.Framework;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;

    public class QuotationLine : TableAdapter
    {
        /// <summary>
        /// Both before-events share one validator and both after-events share one item save, so an
        /// update is checked and cascades to the items the same way an insert is.
        /// </summary>
        public QuotationLine() : base(QuotationLine.Definition.TableName, true)
        {
            // The Itens setter appends rather than replaces, so assigning an empty collection here
            // adds nothing and leaves the field-initialized _Itens as the live collection.
            this.Itens = new ObservableCollection<QuotationLineItens>();
            this.OnBeforeAdd += QuotationLine_OnBeforeAdd;
            this.OnBeforeUpdate += QuotationLine_OnBeforeAdd;
            this.OnAfterAdd += QuotationLine_OnAfterAdd;
            this.OnAfterUpdate += QuotationLine_OnAfterAdd;
            this.OnAfterRemove += QuotationLine_OnAfterRemove;
            // This handler is wired to the collection created just above it.
            // FillQuotationLineItens replaces the collection and subscribes the new one too.
            this.Itens.CollectionChanged += Itens_CollectionChanged;
        }

        /// <summary>
        /// Id is the value every item receives as its QuotationLineId, and QuotationLineItens
        /// refuses to save while that value is zero.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11,0, true, true);
        private TableAdapterField m_DocTypeId = new TableAdapterField(FieldsName.DocTypeId, FieldsDescription.DocTypeId, DbType.Int32);
        private TableAdapterField m_QuotationId = new TableAdapterField(FieldsName.QuotationId, FieldsDescription.QuotationId, DbType.Int32);
        private TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        private TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        /// <summary>
        /// DocEntry, LineNum and ObjType, together with ItemCode, are the four values
        /// IsTheSameLineOfTheDataRow compares against a DataRow.
        /// </summary>
        private TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);
        private TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, DbType.Int32);
        private TableAdapterField m_FreeTxt = new TableAdapterField(FieldsName.FreeTxt, FieldsDescription.FreeTxt, 120);
        private TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 20);
        private TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private TableAdapterField m_MeasureUnitId = new TableAdapterField(FieldsName.MeasureUnitId, FieldsDescription.MeasureUnitId, 20);
        /// <summary>
        /// Quantity is held with six decimals and is overwritten by RefreshQuantity on every change
        /// to Itens, so a value set directly lasts only until the next collection change.
        /// </summary>
        private TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal, 18, 6);

        private TableAdapterField m_MeasureUnitIdLastPrice = new TableAdapterField(FieldsName.MeasureUnitIdLastPrice, FieldsDescription.MeasureUnitIdLastPrice, 20);
        private TableAdapterField m_LastPrice = new TableAdapterField(FieldsName.LastPrice, FieldsDescription.LastPrice, DbType.Decimal, 18, 6);
        private TableAdapterField m_DateLastPrice = new TableAdapterField(FieldsName.DateLastPrice, FieldsDescription.DateLastPrice, DbType.DateTime);
        private TableAdapterField m_DocEntryLastPrice = new TableAdapterField(FieldsName.DocEntryLastPrice, FieldsDescription.DocEntryLastPrice, DbType.Int32);
        private TableAdapterField m_GroupNumLastPrice = new TableAdapterField(FieldsName.GroupNumLastPrice, FieldsDescription.GroupNumLastPrice, DbType.Int16);
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("QuotationLine");
        }
        /// <summary>
        /// These column names also index DataRow columns in IsTheSameLineOfTheDataRow, so renaming
        /// one changes both the field mapping and that comparison.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DocTypeId = "DocTypeId";
            public static readonly string QuotationId = "QuotationId";
            public static readonly string StatusId = "StatusId";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string LineNum = "LineNum";
            public static readonly string ObjType = "ObjType";
            public static readonly string FreeTxt = "FreeTxt";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string MeasureUnitId = "MeasureUnitId";
            public static readonly string Quantity = "Quantity";
            public static readonly string LastPrice = "LastPrice";
            public static readonly string DocEntryLastPrice = "DocEntryLastPrice";
            public static readonly string DateLastPrice = "DateLastPrice";
            public static readonly string MeasureUnitIdLastPrice = "MeasureUnitIdLastPrice";
            public static readonly string GroupNumLastPrice = nameof(GroupNumLastPrice);
        }

        /// <summary>
        /// Display captions for the fields; all but Id are passed through i18n().
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string DocTypeId = "Tipo Doc. Destino".i18n();
            public static readonly string QuotationId = "Cód. Cotação".i18n();
            public static readonly string StatusId = "Status".i18n();
            public static readonly string DocEntry = "Solicitação".i18n();
            public static readonly string LineNum = "Nº Linha".i18n();
            public static readonly string ObjType = "Tipo Obj.".i18n();
            public static readonly string FreeTxt = "Texto Livre".i18n();
            public static readonly string ItemCode = "Cód Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string MeasureUnitId = "Und Med".i18n();
            public static readonly string Quantity = "Qtd. Solicitada".i18n();
            public static readonly string LastPrice = "Últ. P. de Compra".i18n();
            public static readonly string DocEntryLastPrice = "Doc".i18n();
            public static readonly string DateLastPrice = "Data".i18n();
            public static readonly string MeasureUnitIdLastPrice = "Und Med".i18n();
            public static readonly string GroupNumLastPrice = "Cond".i18n();
        }

        /// <summary>
        /// The constructor subscribes to this instance and the Itens setter only appends to it;
        /// FillQuotationLineItens is the one place that swaps in a new instance.
        /// </summary>
        private ObservableCollection<QuotationLineItens> _Itens = new ObservableCollection<QuotationLineItens>();
        /// <summary>
        /// When true, Itens_CollectionChanged returns at once, so added items are not stamped, not
        /// inserted and not counted into Quantity.
        /// </summary>
        public bool DisableCollectionChanged { get; set; }

        /// <summary>
        /// Shared by OnBeforeAdd and OnBeforeUpdate, so inserts and updates are both validated.
        /// </summary>
        private void QuotationLine_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            ValidateData();
        }

        /// <summary>
        /// Only an empty or null item code and a quantity of exactly zero are rejected; a negative
        /// quantity such as -2 passes.
        /// </summary>
        private void ValidateData()
        {
            if (string.IsNullOrEmpty(ItemCode))
                throw new Exception("O campo [código do item] é obrigatório".i18n());
            if (Quantity == 0)
                throw new Exception("O campo [Quantidade solicitada] não pode ser zero".i18n());
        }

        /// <summary>
        /// Reloads the items by this line's Id before removing them, so stored items are removed
        /// even if Itens was never filled. The refill goes through Itens_CollectionChanged unless
        /// DisableCollectionChanged is set.
        /// </summary>
        private void QuotationLine_OnAfterRemove(object Sender, TableAdapterEventArgs e)
        {
            FillLines();
            foreach (var item in Itens)
            {
                item.Remove();
            }
        }

        /// <summary>
        /// Runs after both add and update. Stamping happens after the line's own save, so the items
        /// get whatever Id the line holds at that point. ToList takes a snapshot before iterating.
        /// </summary>
        private void QuotationLine_OnAfterAdd(object Sender, TableAdapterEventArgs e)
        {
            Itens.ToList().ForEach(c => c.QuotationId = QuotationId);
            Itens.ToList().ForEach(c => c.QuotationLineId = Id);
            // The whole collection is passed, including items Itens_CollectionChanged has already
            // inserted.
            SaveLines<QuotationLineItens>(Itens);
        }

        private void Itens_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (DisableCollectionChanged)
                return;

            // Only the first entry of NewItems is handled, which matches ObservableCollection.Add
            // raising one event per item. Remove, and the Reset raised by Clear, skip straight to
            // the recount.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                QuotationLineItens item = e.NewItems[0] as QuotationLineItens;
                item.QuotationId = QuotationId;
                item.QuotationLineId = Id;
                // A new item is inserted at once and then marked Query, so a later add event for
                // the same item skips the insert. Its QuotationLineId comes from this line's Id,
                // so adding a new item while Id is still 0 makes QuotationLineItens reject the
                // insert.
                if (item.StateRecord == eState.New)
                {
                    item.Add();
                    item.StateRecord = eState.Query;
                }
            }
            // Runs for every action, so Clear sets Quantity to 0 and a removal lowers it.
            RefreshQuantity();
        }


        private void UpdateRequestLine(QuotationLineItens item, RequestStatusEnum status)
        {
            RequestPurchaseLine line = Factory.DBContractOne.GetByKey<RequestPurchaseLine>(item.RequestPurchaseLineId, @"Linha da Requisição".i18n());
            line.StatusEnum = status;
            line.Update();

            RequestPurchase request = Factory.DBContractOne.GetByKey<RequestPurchase>(line.RequestId, @"Requisição".i18n());
            if (request.Lines.IsEmpty())
                request.GetByKey();
            RequestStatusEnum requestStatus = RequestStatusEnum.OnQuotation;
            if (request.Lines.All(c => c.StatusEnum != RequestStatusEnum.OnQuotation))
                requestStatus = RequestStatusEnum.Approved;

            if (request.StatusEnum != requestStatus)
            {
                request.StatusEnum = requestStatus;
                request.Update();
            }
        }

        /// <summary>
        /// For example, items of 2.5 and 3 give 5.5. An empty Itens gives 0, which ValidateData
        /// then rejects on the next save.
        /// </summary>
        private void RefreshQuantity()
        {
            Quantity = Itens.Sum(c => c.Quantity);
        }

        /// <summary>
        /// Chains to the parameterless constructor so the event wiring is in place before CopyBy
        /// fills the fields.
        /// </summary>
        public QuotationLine(QuotationLine pQuotationLine) : this()
        {
            this.CopyBy(pQuotationLine);
        }

        /// <summary>
        /// Queries QuotationLineItens rows whose QuotationLineId equals this line's Id. Clearing
        /// raises a Reset that zeroes Quantity; the setter then appends the loaded items one by
        /// one, and each append restamps the item and refreshes Quantity.
        /// </summary>
        public void FillLines()
        {
            QuotationLineItens itemExample = Factory.DBContractOne.CreateObject<QuotationLineItens>();
            TableQuery query = new TableQuery(itemExample, false);
            query.Where.Add(new QueryParam(itemExample.Collumns[QuotationLineItens.FieldsName.QuotationLineId], Id));

            _Itens.Clear();
            Itens = new ObservableCollection<QuotationLineItens>(FillCollection<QuotationLineItens>(query, null));
        }


        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int DocTypeId
        {
            get { return m_DocTypeId.GetInt32(); }
            set { m_DocTypeId.Value = value; }
        }

        /// <summary>
        /// Enum view over the same DocTypeId field, so setting either one changes both.
        /// </summary>
        public QuotationDestinationDocTypeEnum DocTypeEnum
        {
            get { return (QuotationDestinationDocTypeEnum)m_DocTypeId.GetInt32(); }
            set { m_DocTypeId.Value = (int)value; }
        }

        public int QuotationId
        {
            get { return m_QuotationId.GetInt32(); }
            set { m_QuotationId.Value = value; }
        }

        public int StatusId
        {
            get { return m_StatusId.GetInt32(); }
            set { m_StatusId.Value = value; }
        }

        /// <summary>
        /// Enum view over the same StatusId field, so setting either one changes both.
        /// </summary>
        public QuotationStatusEnum StatusEnum
        {
            get { return (QuotationStatusEnum)m_StatusId.GetInt32(); }
            set { m_StatusId.Value = (int)value; }
        }

        public int DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }

        public int LineNum
        {
            get { return m_LineNum.GetInt32(); }
            set { m_LineNum.Value = value; }
        }

        public int ObjType
        {
            get { return m_ObjType.GetInt32(); }
            set { m_ObjType.Value = value; }
        }

        public string FreeTxt
        {
            get { return m_FreeTxt.GetString(); }
            set { m_FreeTxt.Value = value; }
        }

        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }

        public string MeasureUnitId
        {
            get { return m_MeasureUnitId.GetString(); }
            set { m_MeasureUnitId.Value = value; }
        }

        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            set { m_Quantity.Value = value; }
        }

        public decimal LastPrice
        {
            get { return m_LastPrice.GetDecimal(); }
            set { m_LastPrice.Value = value; }
        }

        public short GroupNumLastPrice
        {
            get { return m_GroupNumLastPrice.GetInt16(); }
            set { m_GroupNumLastPrice.Value = value; }
        }

        public int DocEntryLastPrice
        {
            get { return m_DocEntryLastPrice.GetInt32(); }
            set { m_DocEntryLastPrice.Value = value; }
        }
      
        public DateTime? DateLastPrice
        {
            get { return m_DateLastPrice.GetDateTime(); }
            set { m_DateLastPrice.Value = value; }
        }

        public string MeasureUnitIdLastPrice
        {
            get { return m_MeasureUnitIdLastPrice.GetString(); }
            set { m_MeasureUnitIdLastPrice.Value = value; }
        }

        /// <summary>
        /// The setter appends each element of value without clearing, so assigning a two-item list
        /// to a line that already holds three leaves five. Each append raises an Add event.
        /// </summary>
        public ObservableCollection<QuotationLineItens> Itens
        {
            get { return _Itens; }
            set { value.ToList().ForEach(c => _Itens.Add(c)); }
        }

        /// <summary>
        /// This replaces the backing collection directly and subscribes the new collection, so
        /// later additions are tracked and recompute Quantity.
        /// </summary>
        public void FillQuotationLineItens()
        {
            // Building the collection from a sequence raises no events, so the loaded items are
            // not restamped or inserted and Quantity keeps its current value until the next
            // change.
            var itens = Factory.DBContractOne
                .GetAll<QuotationLineItens>(new KeyValuePair<string, object>(QuotationLineItens.FieldsName.QuotationLineId, Id));
            _Itens = new ObservableCollection<QuotationLineItens>(itens);
            _Itens.CollectionChanged += Itens_CollectionChanged;
        }


        /// <summary>
        /// Matches on item code, using ordinal case-sensitive string equality, plus DocEntry,
        /// LineNum and ObjType. The row must contain all four columns or the DataRow indexer
        /// throws.
        /// </summary>
        public bool IsTheSameLineOfTheDataRow(DataRow row)
        {
            return (row[FieldsName.ItemCode].ToString() == ItemCode
                && row[FieldsName.DocEntry].To<int>() == DocEntry
                && row[FieldsName.LineNum].To<int>() == LineNum
                && row[FieldsName.ObjType].To<int>() == ObjType
                );
        }
    }
}
