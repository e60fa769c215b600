/*
 * Maps one WorkPlanLineItem record onto a TableAdapter, with each column held in a
 * TableAdapterField and exposed through a typed property. WorkPlanLineId is the only Int32 link
 * column, and this class keeps no list or object reference of its own. Qtd, PriceUnit and
 * LineTotal are stored independently of each other. The Justified flag is a Boolean column kept
 * apart from the Justification text.
 */
using System;

using Obberel.DI;

namespace ContractOne.DI.ContractOneWs.WorkPlans
{
    public class WorkPlanLineItem : TableAdapter
    {
        public struct Definition {
            public static String TableName = Prefix.DefaultTableName("WorkPlanLineItem");
        }
        /// <summary>
        /// These are the column names for the first TableAdapterField argument. FieldsDescription
        /// below holds the same strings for the second argument, so a rename must be made in both
        /// for them to stay equal.
        /// </summary>
        public struct FieldsName {
			public static readonly String Id = "Id";
            public static readonly String WorkPlanLineId = "WorkPlanLineId";
            public static readonly String ItemCode = "ItemCode";
            public static readonly String ItemName = "ItemName";
            public static readonly String ItemDescription = "ItemDescription";
            public static readonly String Qtd = "Qtd";
            public static readonly String PriceUnit = "PriceUnit";
            public static readonly String Justification = "Justification";
            public static readonly String Description = "Description";
            public static readonly String LineTotal = "LineTotal";
            public static readonly String Justified = "Justified";
        }
        public struct FieldsDescription {
			public static readonly String Id = "Id";
            public static readonly String WorkPlanLineId = "WorkPlanLineId";
            public static readonly String ItemCode = "ItemCode";
            public static readonly String ItemName = "ItemName";
            public static readonly String ItemDescription = "ItemDescription";
            public static readonly String Qtd = "Qtd";
            public static readonly String PriceUnit = "PriceUnit";
            public static readonly String Justification = "Justification";
            public static readonly String Description = "Description";
            public static readonly String LineTotal = "LineTotal";
            public static readonly String Justified = "Justified";
        }
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_WorkPlanLineId = new TableAdapterField(FieldsName.WorkPlanLineId, FieldsDescription.WorkPlanLineId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 8);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_ItemDescription = new TableAdapterField(FieldsName.ItemDescription, FieldsDescription.ItemDescription, 200);
        /// <summary>
        /// Qtd is an Int32 column, so the property accepts only whole numbers. A decimal quantity
        /// needs an explicit cast, which truncates toward zero.
        /// </summary>
        private readonly TableAdapterField m_Qtd = new TableAdapterField(FieldsName.Qtd, FieldsDescription.Qtd, System.Data.DbType.Int32);
        private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, System.Data.DbType.Decimal);
        /// <summary>
        /// Justification and Description both pass 250, the largest number among these text
        /// columns. ItemCode passes 8, and ItemName and ItemDescription pass 200.
        /// </summary>
        private readonly TableAdapterField m_Justification = new TableAdapterField(FieldsName.Justification, FieldsDescription.Justification, 250);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 250);
        /// <summary>
        /// LineTotal is its own decimal column, not derived from the others. With Qtd 3 and
        /// PriceUnit 2.50, LineTotal reads 7.50 only if a caller stores 7.50, and later changes to
        /// Qtd or PriceUnit leave it as it was.
        /// </summary>
        private readonly TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, System.Data.DbType.Decimal);
        /// <summary>
        /// Justified is read with GetBoolean and is not tied to Justification. Storing text there
        /// does not set the flag, and clearing the flag keeps the text.
        /// </summary>
        private readonly TableAdapterField m_Justified = new TableAdapterField(FieldsName.Justified, FieldsDescription.Justified, System.Data.DbType.Boolean);
        /// <summary>
        /// All eleven m_ initializers have already run when this base call executes, so every field
        /// exists while the TableAdapter constructor runs. The body adds nothing.
        /// </summary>
        public WorkPlanLineItem() : base(Definition.TableName, false)
        {
        }
        public Int32 Id {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public Int32 WorkPlanLineId {
            get { return m_WorkPlanLineId.GetInt32(); }
            set { m_WorkPlanLineId.Value = value; }
        }
        public string ItemCode {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }
        public string ItemName {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }
        public string ItemDescription {
            get { return m_ItemDescription.GetString(); }
            set { m_ItemDescription.Value = value; }
        }
        public Int32 Qtd {
            get { return m_Qtd.GetInt32(); }
            set { m_Qtd.Value = value; }
        }
        public decimal PriceUnit {
            get { return m_PriceUnit.GetDecimal(); }
            set { m_PriceUnit.Value = value; }
        }
        public string Justification {
            get { return m_Justification.GetString(); }
            set { m_Justification.Value = value; }
        }
        public string Description {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }
        public decimal LineTotal {
            get { return m_LineTotal.GetDecimal(); }
            set { m_LineTotal.Value = value; }
        }
        public bool Justified {
            get { return m_Justified.GetBoolean(); }
            set { m_Justified.Value = value; }
        }
    }
}
