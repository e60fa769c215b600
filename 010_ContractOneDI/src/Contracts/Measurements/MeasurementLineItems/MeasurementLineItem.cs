/*
 * Maps one row of the MeasurementLineItem table. Each row is a priced, quantified line under a
 * measurement line, carrying item, project and five profit-centre codes, plus a Source value that
 * records how the row was created. A row is filled in one of three ways: from a contract list item
 * (Source set to ContractItemList), from the parent measurement line (Source set to NewItem), or
 * as a copy of another MeasurementLineItem. Total is not kept in step with its inputs; it equals
 * Quantity times PriceUnit only after CalcTotal, SetQtdFromMsrLine or FillByContractLineItem runs.
 * Validation rejects rows with a non-positive quantity or no item code.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.ContractLineItems;
using ContractOne.DI.Measurements;
using Obberel.DI;
using System;
using System.Data;
using System.Text;
using ContractOne.Common;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Measurements.MeasurementLineItems
{
    public class MeasurementLineItem : TableAdapter
    {
        #region Definition

        public MeasurementLineItem() : base(Definition.TableName, AddFriendlyName: false)
        {
        }
        public MeasurementLineItem(MeasurementLineItem pMeasurementLineItem) : this()
        {
            base.CopyBy(pMeasurementLineItem);
        }

        /// <summary>
        /// Has no TableAdapterField behind it. It is set only by FillByMsrLineItemBy, and
        /// FillByMeasurementLineItem does not copy it.
        /// </summary>
        public ContractOne.DI.Measurements.MeasurementLine MeasurementLineRef { get; set; }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineItem");
        }

        #endregion Definition

        #region Fields

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
        private readonly TableAdapterField m_ContractLineItemId = new TableAdapterField(FieldsName.ContractLineItemId, FieldsDescription.ContractLineItemId, DbType.Int32);
        private readonly TableAdapterField m_Sequence = new TableAdapterField(FieldsName.Sequence, FieldsDescription.Sequence, DbType.Int32);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        private readonly TableAdapterField m_MeasureUnitId = new TableAdapterField(FieldsName.MeasureUnitId, FieldsDescription.MeasureUnitId, 20);
        private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
        private readonly TableAdapterField m_DaysForDelivery = new TableAdapterField(FieldsName.DaysForDelivery, FieldsDescription.DaysForDelivery, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        private readonly TableAdapterField m_Total = new TableAdapterField(FieldsName.Total, FieldsDescription.Total, DbType.Decimal, 18, 6);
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
        /// <summary>
        /// Source holds the integer value of MeasurementLineItemSourceEnum; SourceEnum below is the
        /// typed view over it.
        /// </summary>
        private readonly TableAdapterField m_Source = new TableAdapterField(FieldsName.Source, FieldsDescription.Source, DbType.Int32);

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int MeasurementLineId { get => m_MeasurementLineId.GetInt32(); set => m_MeasurementLineId.Value = value; }
        public int ContractLineItemId { get => m_ContractLineItemId.GetInt32(); set => m_ContractLineItemId.Value = value; }
        public int Sequence { get => m_Sequence.GetInt32(); set => m_Sequence.Value = value; }
        public string Description { get => m_Description.GetString(); set => m_Description.Value = value; }
        public string MeasureUnitId { get => m_MeasureUnitId.GetString(); set => m_MeasureUnitId.Value = value; }
        public decimal PriceUnit { get => m_PriceUnit.GetDecimal(); set => m_PriceUnit.Value = value; }
        public int DaysForDelivery { get => m_DaysForDelivery.GetInt32(); set => m_DaysForDelivery.Value = value; }
        public string ItemCode { get => m_ItemCode.GetString(); set => m_ItemCode.Value = value; }
        public string ItemName { get => m_ItemName.GetString(); set => m_ItemName.Value = value; }
        public decimal Quantity { get => m_Quantity.GetDecimal(); set => m_Quantity.Value = value; }
        public decimal Total { get => m_Total.GetDecimal(); set => m_Total.Value = value; }
        public string PrjCode { get => m_PrjCode.GetString(); set => m_PrjCode.Value = value; }
        public string OcrCode { get => m_OcrCode.GetString(); set => m_OcrCode.Value = value; }
        public string OcrCode2 { get => m_OcrCode2.GetString(); set => m_OcrCode2.Value = value; }
        public string OcrCode3 { get => m_OcrCode3.GetString(); set => m_OcrCode3.Value = value; }
        public string OcrCode4 { get => m_OcrCode4.GetString(); set => m_OcrCode4.Value = value; }
        public string OcrCode5 { get => m_OcrCode5.GetString(); set => m_OcrCode5.Value = value; }
        public string OcrCodeName { get => m_OcrCodeName.GetString(); set => m_OcrCodeName.Value = value; }
        public string OcrCode2Name { get => m_OcrCode2Name.GetString(); set => m_OcrCode2Name.Value = value; }
        public string OcrCode3Name { get => m_OcrCode3Name.GetString(); set => m_OcrCode3Name.Value = value; }
        public string OcrCode4Name { get => m_OcrCode4Name.GetString(); set => m_OcrCode4Name.Value = value; }
        public string OcrCode5Name { get => m_OcrCode5Name.GetString(); set => m_OcrCode5Name.Value = value; }
        public int Source { get => m_Source.GetInt32(); set => m_Source.Value = value; }


        /// <summary>
        /// A plain cast in both directions. An integer in Source that matches no enum member still
        /// converts without error, and in that case all three Is* checks return false.
        /// </summary>
        public MeasurementLineItemSourceEnum SourceEnum { get => (MeasurementLineItemSourceEnum)Source; set => Source = (int)value; }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementLineId = "MeasurementLineId";
            public static readonly string ContractLineItemId = "ContractLineItemId";
            public static readonly string Sequence = "Sequence";
            public static readonly string Description = "Description";
            public static readonly string MeasureUnitId = "MeasureUnitId";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string DaysForDelivery = "DaysForDelivery";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string Quantity = "Quantity";
            public static readonly string Total = "Total";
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
            public static readonly string Source = "Source";

        }
        /// <summary>
        /// Unlike the expense apportionment classes, every label here goes through i18n, Id
        /// included.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = i18n("Id");
            public static readonly string MeasurementLineId = i18n("Cód. Linha");
            public static readonly string ContractLineItemId = i18n("Cód. Item da Lista");
            public static readonly string Sequence = i18n("Nº");
            public static readonly string Description = i18n("Descrição");
            public static readonly string MeasureUnitId = i18n("Unidade");
            public static readonly string PriceUnit = i18n("Preço Unitário");
            public static readonly string DaysForDelivery = i18n("Dias Prev. Entrega");
            public static readonly string ItemCode = i18n("Nº do Item");
            public static readonly string ItemName = i18n("Descrição");
            public static readonly string Quantity = i18n("Quantidade");
            public static readonly string Total = i18n("Total");
            public static readonly string PrjCode = i18n("Projeto");
            public static readonly string OcrCode = i18n("Centro de Lucro 1");
            public static readonly string OcrCodeName = i18n("Nome Centro de Lucro 1");
            public static readonly string OcrCode2 = i18n("Centro de Lucro 2");
            public static readonly string OcrCode2Name = i18n("Nome Centro de Lucro 2");
            public static readonly string OcrCode3 = i18n("Centro de Lucro 3");
            public static readonly string OcrCode3Name = i18n("Nome Centro de Lucro 3");
            public static readonly string OcrCode4 = i18n("Centro de Lucro 4");
            public static readonly string OcrCode4Name = i18n("Nome Centro de Lucro 4");
            public static readonly string OcrCode5 = i18n("Centro de Lucro 5");
            public static readonly string OcrCode5Name = i18n("Nome Centro de Lucro 5");
            public static readonly string Source = i18n("Origem");

        }

        #endregion

        #region Functions

        /// <summary>
        /// Throws on the first rule that fails, naming the row by Description. The quantity is
        /// checked before the item code, so a row failing both reports only the quantity.
        /// </summary>
        public void Validation()
        {
            var zero = decimal.Zero;
            // Together the two tests reject any Quantity at or below zero: 0 and -1 throw, while
            // 0.5 passes.
            if (zero.Equals(Quantity) || decimal.Zero > Quantity)
                throw new Exception(i18n("Quantidade inválida no item [{0}]", Description));
            // Rejects both a null and an empty ItemCode. A code made only of spaces passes.
            if (string.IsNullOrEmpty(ItemCode))
                throw new Exception(i18n("Não há Item SAP vinculado ao item [{0}]", Description));
        }

        /// <summary>
        /// Copies the unit, item, project and profit-centre codes from the measurement line. It
        /// does not copy PriceUnit, Quantity, Total, Description or the profit-centre names, so
        /// those keep whatever they held before.
        /// </summary>
        public void FillByMsrLineItemBy(ContractOne.DI.Measurements.MeasurementLine measurementLine)
        {
            MeasureUnitId = measurementLine.UnitMeasureId;
            ItemCode = measurementLine.ItemCode;
            ItemName = measurementLine.ItemName;
            PrjCode = measurementLine.PrjCode;
            OcrCode = measurementLine.OcrCode;
            OcrCode2 = measurementLine.OcrCode2;
            OcrCode3 = measurementLine.OcrCode3;
            OcrCode4 = measurementLine.OcrCode4;
            OcrCode5 = measurementLine.OcrCode5;

            // A row built from the measurement line rather than from the contract list is marked
            // NewItem, so IsSourceNewItem returns true afterwards.
            SetSourceNewItem();

            // This is the only place the reference is assigned.
            MeasurementLineRef = measurementLine;
        }

        /// <summary>
        /// Copies every descriptive, pricing and profit-centre field of the contract list item and
        /// records its Id as ContractLineItemId. This row's own Id and MeasurementLineId are left
        /// untouched.
        /// </summary>
        public void FillByContractLineItem(ContractLineItem item)
        {
            ContractLineItemId = item.Id;
            Sequence = item.Sequence;
            Description = item.Description;
            MeasureUnitId = item.MeasureUnitId;
            PriceUnit = item.PriceUnit;
            DaysForDelivery = item.DaysForDelivery;
            ItemCode = item.ItemCode;
            ItemName = item.ItemName;
            Quantity = item.Quantity;
            PrjCode = item.PrjCode;
            OcrCode = item.OcrCode;
            OcrCode2 = item.OcrCode2;
            OcrCode3 = item.OcrCode3;
            OcrCode4 = item.OcrCode4;
            OcrCode5 = item.OcrCode5;
            OcrCodeName = item.OcrCodeName;
            OcrCode2Name = item.OcrCode2Name;
            OcrCode3Name = item.OcrCode3Name;
            OcrCode4Name = item.OcrCode4Name;
            OcrCode5Name = item.OcrCode5Name;


            // Total is recomputed here, not copied from the contract item. For example, Quantity 2
            // and PriceUnit 15.50 give 31.00, the same product CalcTotal uses.
            Total = Quantity * PriceUnit;

            // Marks the row as coming from the contract item list, so IsSourceContractItemList
            // returns true afterwards.
            SetSourceContractItemList();
        }

        /// <summary>
        /// Copies all business fields of another item except Id, MeasurementLineId and
        /// MeasurementLineRef, so the copy keeps its own keys and parent.
        /// </summary>
        public void FillByMeasurementLineItem(MeasurementLineItem item)
        {
            ContractLineItemId = item.ContractLineItemId;
            Sequence = item.Sequence;
            Description = item.Description;
            MeasureUnitId = item.MeasureUnitId;
            PriceUnit = item.PriceUnit;
            DaysForDelivery = item.DaysForDelivery;
            ItemCode = item.ItemCode;
            ItemName = item.ItemName;
            Quantity = item.Quantity;
            PrjCode = item.PrjCode;
            OcrCode = item.OcrCode;
            OcrCode2 = item.OcrCode2;
            OcrCode3 = item.OcrCode3;
            OcrCode4 = item.OcrCode4;
            OcrCode5 = item.OcrCode5;
            OcrCodeName = item.OcrCodeName;
            OcrCode2Name = item.OcrCode2Name;
            OcrCode3Name = item.OcrCode3Name;
            OcrCode4Name = item.OcrCode4Name;
            OcrCode5Name = item.OcrCode5Name;
            // Total is taken as stored, not recomputed. A copy therefore keeps the source's total
            // even when it differs from Quantity times PriceUnit.
            Total =  item.Total;
            // Source is copied as well, so a copy of a contract-list row stays ContractItemList
            // and a copy of a new item stays NewItem.
            SourceEnum = item.SourceEnum;
        }

        /// <summary>
        /// Only this method, SetQtdFromMsrLine and FillByContractLineItem refresh Total. Setting
        /// Quantity or PriceUnit directly leaves Total unchanged until this is called.
        /// </summary>
        public void CalcTotal()
        {
            Total = PriceUnit * Quantity;
        }

        /// <summary>
        /// Back-computes the quantity so that Total matches the measurement line's MeasurementTotal
        /// at this row's unit price. For example, MeasurementTotal 1000 and PriceUnit 250 give
        /// Quantity 4 and Total 1000.
        /// </summary>
        public void SetQtdFromMsrLine(ContractOne.DI.Measurements.MeasurementLine msrLine)
        {
            var zero = decimal.Zero;
            // A zero PriceUnit yields Quantity 0 instead of a division by zero. CalcTotal then
            // sets Total to 0, and such a row fails Validation.
            Quantity = zero.Equals(PriceUnit) ? decimal.Zero : msrLine.MeasurementTotal / PriceUnit;
            CalcTotal();
        }

        /// <summary>
        /// Replaces only ItemCode and ItemName; the unit, project and profit-centre codes stay as
        /// they were.
        /// </summary>
        public void SetItemSapByMsrLine(ContractOne.DI.Measurements.MeasurementLine line)
        {
            ItemCode = line.ItemCode;
            ItemName = line.ItemName;
        }
        public void SetSourceContractItemList()
        {
            SourceEnum = MeasurementLineItemSourceEnum.ContractItemList;
        }

        public void SetSourceNewItem()
        {
            SourceEnum = MeasurementLineItemSourceEnum.NewItem;
        }

        /// <summary>
        /// Each check compares SourceEnum with a single member, so at most one of the three is true
        /// for any row.
        /// </summary>
        public bool IsSourceNone() => MeasurementLineItemSourceEnum.None.Equals(SourceEnum);
        public bool IsSourceContractItemList() => MeasurementLineItemSourceEnum.ContractItemList.Equals(SourceEnum);
        public bool IsSourceNewItem() => MeasurementLineItemSourceEnum.NewItem.Equals(SourceEnum);


        #endregion
    }
}
