/*
 * Maps one row of the contract line item table to typed properties and holds the rules for
 * validating, editing, saving and reordering the items of a contract line. Each stored value lives
 * in a TableAdapterField, and the matching property reads and writes through it. Quantity and
 * Total are plain properties whose columns are added as Computed columns only by
 * AddTableAdapterFieldColumns. Edits arrive as a separate list of items whose StateRecord marks
 * them New, Modified or Deleted, and SaveLineItemsInContractLine merges that list into the
 * contract line's own LineItems. Removal goes through ValidIfRemove, which asks
 * ContractLineItemQueries about pending measurements, and ReorderAfterRemoveItem closes the gap
 * left in Sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Additivies.ContractAdditiveItems;
using ContractOne.DI.Factory;
using ContractOne.DI.Extentions;
using ContractOne.Domain;
using Obberel.DI;

namespace ContractOne.DI.Contracts.ContractLineItems
{
    public class ContractLineItem : TableAdapter
    {
        #region LocalFields        

        /// <summary>
        /// Id is the only field built with the extra constructor arguments. The other fields pass a
        /// DbType, or a number for the string columns, and FieldsName supplies the names used to
        /// look them up in Collumns.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_Sequence = new TableAdapterField(FieldsName.Sequence, FieldsDescription.Sequence, DbType.Int32);        
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        private readonly TableAdapterField m_MeasureUnitId = new TableAdapterField(FieldsName.MeasureUnitId, FieldsDescription.MeasureUnitId, 20);
        private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
        private readonly TableAdapterField m_DaysForDelivery = new TableAdapterField(FieldsName.DaysForDelivery, FieldsDescription.DaysForDelivery, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_UseInMeasurement = new TableAdapterField(FieldsName.UseInMeasurement, FieldsDescription.UseInMeasurement, DbType.Boolean);

        private readonly TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);

        private readonly TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
        private readonly TableAdapterField m_OcrCodeName = new TableAdapterField(FieldsName.OcrCodeName, FieldsDescription.OcrCodeName, 50);

        private readonly TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10);
        private readonly TableAdapterField m_OcrCode2Name = new TableAdapterField(FieldsName.OcrCode2Name, FieldsDescription.OcrCode2Name, 50);

        private readonly TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10);
        private readonly TableAdapterField m_OcrCode3Name = new TableAdapterField(FieldsName.OcrCode3Name, FieldsDescription.OcrCode3Name, 50);

        private readonly TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10);
        private readonly TableAdapterField m_OcrCode4Name = new TableAdapterField(FieldsName.OcrCode4Name, FieldsDescription.OcrCode4Name, 50);

        private readonly TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10);
        private readonly TableAdapterField m_OcrCode5Name = new TableAdapterField(FieldsName.OcrCode5Name, FieldsDescription.OcrCode5Name, 50);

        #endregion

        #region Properties

        /// <summary>
        /// Quantity and Total have no TableAdapterField behind them, so they are held only on the
        /// object, and Total can be set only inside this class.
        /// </summary>
        public decimal Quantity { get; set; }

        public decimal Total { get; private set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }

        public int Sequence
        {
            get { return m_Sequence.GetInt32(); }
            set { m_Sequence.Value = value; }
        }

        public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }

        public string MeasureUnitId
        {
            get { return m_MeasureUnitId.GetString(); }
            set { m_MeasureUnitId.Value = value; }
        }

        public decimal PriceUnit
        {
            get { return m_PriceUnit.GetDecimal(); }
            set { m_PriceUnit.Value = value; }
        }

        public int DaysForDelivery
        {
            get { return m_DaysForDelivery.GetInt32(); }
            set { m_DaysForDelivery.Value = value; }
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

        public bool UseInMeasurement
        {
            get { return m_UseInMeasurement.GetBoolean(); }
            set { m_UseInMeasurement.Value = value; }
        }

        public string PrjCode
        {
            get { return m_PrjCode.GetString(); }
            set { m_PrjCode.Value = value; }
        }

        public string OcrCode
        {
            get { return m_OcrCode.GetString(); }
            set { m_OcrCode.Value = value; }
        }

        public string OcrCode2
        {
            get { return m_OcrCode2.GetString(); }
            set { m_OcrCode2.Value = value; }
        }

        public string OcrCode3
        {
            get { return m_OcrCode3.GetString(); }
            set { m_OcrCode3.Value = value; }
        }

        public string OcrCode4
        {
            get { return m_OcrCode4.GetString(); }
            set { m_OcrCode4.Value = value; }
        }

        public string OcrCode5
        {
            get { return m_OcrCode5.GetString(); }
            set { m_OcrCode5.Value = value; }
        }

        public string OcrCodeName
        {
            get { return m_OcrCodeName.GetString(); }
            set { m_OcrCodeName.Value = value; }
        }

        public string OcrCode2Name
        {
            get { return m_OcrCode2Name.GetString(); }
            set { m_OcrCode2Name.Value = value; }
        }

        public string OcrCode3Name
        {
            get { return m_OcrCode3Name.GetString(); }
            set { m_OcrCode3Name.Value = value; }
        }

        public string OcrCode4Name
        {
            get { return m_OcrCode4Name.GetString(); }
            set { m_OcrCode4Name.Value = value; }
        }

        public string OcrCode5Name
        {
            get { return m_OcrCode5Name.GetString(); }
            set { m_OcrCode5Name.Value = value; }
        }

        #endregion

        #region Methods                

        public ContractLineItem() : base(Definition.TableName, false)
        {            
        }

        /// <summary>
        /// Starts from an empty item and then fills it from the given one through CopyBy in the
        /// base class.
        /// </summary>
        public ContractLineItem(ContractLineItem pContractLineItem) : this()
        {
            CopyBy(pContractLineItem);
        }

        /// <summary>
        /// Adds Quantity and Total to Collumns as decimal Computed columns. They are not among the
        /// fields declared above and are added only when this method is called, not by the
        /// constructor.
        /// </summary>
        public void AddTableAdapterFieldColumns()
        {
            var quantityColumn = GetQuantityColumn();
            var totalColumn = GetTotalColumn();

            Collumns.Add(quantityColumn);
            Collumns.Add(totalColumn);
        }

        private  TableAdapterField GetQuantityColumn()
        {
            return new TableAdapterField
            {
                Name = FieldsName.Quantity,
                Description = FieldsDescription.Quantity,
                DbType = DbType.Decimal,
                FieldType = eFieldType.Computed
            };
        }

        private TableAdapterField GetTotalColumn()
        {
            return new TableAdapterField
            {
                Name = FieldsName.Total,
                Description = FieldsDescription.Total,
                DbType = DbType.Decimal,
                FieldType = eFieldType.Computed
            };
        }

        /// <summary>
        /// The checks run in order, and the first failure throws with a localized message: a null
        /// or empty unit first, then a price of exactly zero, then a negative price. For example, a
        /// PriceUnit of 0 reports a missing price, -1.5 passes the zero test and reports an invalid
        /// price, and 0.01 passes every check.
        /// </summary>
        public void Validate()
        {
            if(string.IsNullOrEmpty(MeasureUnitId)) throw new Exception("Unidade de medida não informada".i18n());
            if (decimal.Zero.Equals(PriceUnit)) throw new Exception("Preço unitário não informado".i18n());
            if (decimal.Zero > PriceUnit) throw new Exception("Preço unitário inválido".i18n());
        }

        /// <summary>
        /// The unit price may be edited when the contract is editable or approved. It may also be
        /// edited, whatever state the contract is in, when this item is still New.
        /// </summary>
        public bool EditPriceUnit(Contract contract)
        {
            return contract.IsEditbale() || contract.IsApproved() || eState.New.Equals(StateRecord);
        }

        /// <summary>
        /// Copies every stored value except Id and ContractLineId from the edited item, so this
        /// item keeps its identity and its parent line, and then marks itself Modified. A null
        /// argument leaves both the values and the state untouched.
        /// </summary>
        private void UpdateLineItemBy(ContractLineItem lineItem)
        {
            if (lineItem == null) return;
            
            Sequence = lineItem.Sequence;
            Description = lineItem.Description;
            MeasureUnitId = lineItem.MeasureUnitId;
            PriceUnit = lineItem.PriceUnit;
            DaysForDelivery = lineItem.DaysForDelivery;
            ItemCode = lineItem.ItemCode;
            ItemName = lineItem.ItemName;
            PrjCode = lineItem.PrjCode;
            OcrCode = lineItem.OcrCode;
            OcrCode2 = lineItem.OcrCode2;
            OcrCode3 = lineItem.OcrCode3;
            OcrCode4 = lineItem.OcrCode4;
            OcrCode5 = lineItem.OcrCode5;
            OcrCodeName = lineItem.OcrCodeName;
            OcrCode2Name = lineItem.OcrCode2Name;
            OcrCode3Name = lineItem.OcrCode3Name;
            OcrCode4Name = lineItem.OcrCode4Name;
            OcrCode5Name = lineItem.OcrCode5Name;
            UseInMeasurement = lineItem.UseInMeasurement;
            
            StateRecord = eState.Modified;
        }

        /// <summary>
        /// Merges an edited list into the contract line. Every entry is validated first, so one bad
        /// entry throws before the line is touched. Line items whose Id matches a Modified entry
        /// take its values, and those matching a Deleted entry are marked Deleted. Line items still
        /// in New state are dropped and replaced by the list's New entries, which are appended at
        /// the end. Entries in any other state are ignored, and no state of the instance this is
        /// called on is read.
        /// </summary>
        public void SaveLineItemsInContractLine(ContractLine contractLine, List<ContractLineItem> lineItems)
        {
            lineItems.ForEach(c => c.Validate());
            
            var newItems = lineItems.Where(c => eState.New.Equals(c.StateRecord)).ToList();
            var modifiedItems = lineItems.Where(c => eState.Modified.Equals(c.StateRecord)).ToList();
            var removedItems = lineItems.Where(c => eState.Deleted.Equals(c.StateRecord)).ToList();

            var lineItemsToRemove = new List<ContractLineItem>();
            // Example: the list [A New, B Modified with Id 5, C Deleted with Id 7] and the line
            // items [X with Id 5, Y with Id 7, Z New] end as X updated from B, Y marked Deleted, Z
            // removed and A appended.
            foreach (var item in contractLine.LineItems)
            {
                if (eState.New.Equals(item.StateRecord))
                    lineItemsToRemove.Add(item);
                                
                // If the list holds several Modified entries with the same Id, each is applied in
                // turn and the last one wins.
                modifiedItems.Where(c => c.Id.Equals(item.Id)).ToList().ForEach(( x => item.UpdateLineItemBy(x)));
                removedItems.Where(c => c.Id.Equals(item.Id)).ToList().ForEach( (x => item.StateRecord = eState.Deleted));
            }

            // The contract line is flagged modified whenever any entry is New, Modified or
            // Deleted, even when no existing item matched it.
            if (0 < newItems.Count || 0 < modifiedItems.Count || 0 < removedItems.Count)
                contractLine.SetModifyState();

            // Removing and adding wait until after the loop, so LineItems is not changed while it
            // is being enumerated.
            lineItemsToRemove.ForEach(c => contractLine.LineItems.Remove(c));
            contractLine.LineItems.AddRange(newItems);
        }

        /// <summary>
        /// Called on the item being removed. Every other item with a higher Sequence that is not
        /// marked Deleted moves down by one and is marked modified. For example, removing Sequence
        /// 2 from items 1, 2, 3 and 4 turns the old 3 and 4 into 2 and 3. The removed item is never
        /// matched itself, because its Sequence is not greater than its own.
        /// </summary>
        public void ReorderAfterRemoveItem(IEnumerable<ContractLineItem> lineItemsToReorder)
        {
            var itemsToReorder = lineItemsToReorder.Where(c => c.Sequence > Sequence 
                                                            && ! eState.Deleted.Equals(c.StateRecord))
                                                            .OrderBy(c => c.Sequence);
            
            foreach (var item in itemsToReorder)
            {
                item.Sequence = item.Sequence = (item.Sequence - 1);
                item.SetModifyState();
            }
        }

        /// <summary>
        /// Throws when a line of a measurement pending approval or pending correction points at
        /// this item. An item with Id 0 is never blocked, because the query returns false for it
        /// without reading the database.
        /// </summary>
        public void ValidIfRemove()
        {
            IContractLineItemQueries lineItemQueries = new ContractLineItemQueries();
            if (lineItemQueries.HasMeasurementLineLinked(Id)) throw new Exception("Não é possível remover item pois o mesmo possui vínculo com medição pendente de aprovação/correção.".i18n());
        }

        /// <summary>
        /// Copies the same values as UpdateLineItemBy, but from an additive line item. It leaves
        /// Id, ContractLineId and StateRecord as they are and has no null check.
        /// </summary>
        public void FillByAdditiviLineItem(ContractAdditiveLineItem lineItem)
        {
            Sequence = lineItem.Sequence;
            Description = lineItem.Description;
            MeasureUnitId = lineItem.MeasureUnitId;
            PriceUnit = lineItem.PriceUnit;
            DaysForDelivery = lineItem.DaysForDelivery;
            ItemCode = lineItem.ItemCode;
            ItemName = lineItem.ItemName;
            PrjCode = lineItem.PrjCode;
            OcrCode = lineItem.OcrCode;
            OcrCode2 = lineItem.OcrCode2;
            OcrCode3 = lineItem.OcrCode3;
            OcrCode4 = lineItem.OcrCode4;
            OcrCode5 = lineItem.OcrCode5;
            OcrCodeName = lineItem.OcrCodeName;
            OcrCode2Name = lineItem.OcrCode2Name;
            OcrCode3Name = lineItem.OcrCode3Name;
            OcrCode4Name = lineItem.OcrCode4Name;
            OcrCode5Name = lineItem.OcrCode5Name;
            UseInMeasurement = lineItem.UseInMeasurement;
        }

        /// <summary>
        /// Returns early when the flag is unchanged, so an untouched item is not marked modified. A
        /// Deleted item takes the new value but keeps its Deleted state.
        /// </summary>
        public void SetFieldUseInMeasurement(bool useInMeasurement)
        {
            if(UseInMeasurement.Equals(useInMeasurement)) return;

            UseInMeasurement = useInMeasurement;                      
            if(!eState.Deleted.Equals(StateRecord)) SetModifyState();
        }

        #endregion

        #region Field Properties

        public struct Definition
        {
            /// <summary>
            /// The table name is derived from the class name through Prefix.DefaultTableName and is
            /// passed to the base class by the constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(ContractLineItem));
        }

        /// <summary>
        /// Column names, used as keys into Collumns, as in the ContractLineId filter in
        /// ContractLineItemQueries.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string Sequence = "Sequence";            
            public static readonly string Description = "Description";
            public static readonly string MeasureUnitId = "MeasureUnitId";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string DaysForDelivery = "DaysForDelivery";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string Quantity = "Quantity";
            public static readonly string Total = "Total";
            public static readonly string UseInMeasurement = "UseInMeasurement";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCodeName = "OcrCodeName";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode2Name = "OcrCode2Name";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode3Name = "OcrCode3Name";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode4Name = "OcrCode4Name";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string OcrCode5Name = "OcrCode5Name";
        }

        /// <summary>
        /// Column labels passed through i18n when the struct is first used. Description and
        /// ItemName share the same label text.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Id".i18n();
            public static readonly string ContractLineId = "Cód. Linha".i18n();
            public static readonly string Sequence = "Nº".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string MeasureUnitId = "Unidade".i18n();
            public static readonly string PriceUnit = "Preço Unitário".i18n();
            public static readonly string DaysForDelivery = "Dias Prev. Entrega".i18n();
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string Quantity = "Quantidade".i18n();
            public static readonly string Total = "Total".i18n();
            public static readonly string UseInMeasurement = "Usar na Medição".i18n();
            public static readonly string PrjCode = "Projeto".i18n();
            public static readonly string OcrCode = "Centro de Lucro 1".i18n();
            public static readonly string OcrCodeName = "Nome Centro de Lucro 1".i18n();

            public static readonly string OcrCode2 = "Centro de Lucro 2".i18n();
            public static readonly string OcrCode2Name = "Nome Centro de Lucro 2".i18n();

            public static readonly string OcrCode3 = "Centro de Lucro 3".i18n();
            public static readonly string OcrCode3Name = "Nome Centro de Lucro 3".i18n();

            public static readonly string OcrCode4 = "Centro de Lucro 4".i18n();
            public static readonly string OcrCode4Name = "Nome Centro de Lucro 4".i18n();

            public static readonly string OcrCode5 = "Centro de Lucro 5".i18n();
            public static readonly string OcrCode5Name = "Nome Centro de Lucro 5".i18n();
        }

        #endregion
    }

}
