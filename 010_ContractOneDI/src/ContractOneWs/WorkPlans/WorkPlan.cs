/*
 * Maps one WorkPlan record onto a TableAdapter, column by column. Each TableAdapterField takes its
 * name from FieldsName and its description from FieldsDescription. Each property converts through
 * GetInt32 or GetString on read and stores into Value on write. Besides the PrjCode/PrjName and
 * OcrCode/OcrName pairs it shares with BudgetWork, it carries BudgetId, BudgetName and Comments
 * columns. Its WorkPlanLine children live in the Lines list, which is separate from the columns.
 */
using System;
using System.Collections.Generic;

using Obberel.DI;

namespace ContractOne.DI.ContractOneWs.WorkPlans
{
    public class WorkPlan : TableAdapter
    {
        public struct Definition {
            /// <summary>
            /// This is evaluated once from Prefix.DefaultTableName("WorkPlan"), so the name passed
            /// to the base is that method's result, not the literal class name.
            /// </summary>
            public static String TableName = Prefix.DefaultTableName("WorkPlan");
        }
        /// <summary>
        /// The strings here are the column names. FieldsDescription below carries identical text
        /// for the description argument, so each struct must be changed separately.
        /// </summary>
        public struct FieldsName {
			public static readonly String Id = "Id";
            public static readonly String Canceled = "Canceled";
            public static readonly String BudgetId = "BudgetId";
            public static readonly String BudgetName = "BudgetName";
            public static readonly String PrjCode = "PrjCode";
            public static readonly String PrjName = "PrjName";
            public static readonly String Comments = "Comments";
            public static readonly String OcrCode = "OcrCode";
            public static readonly String OcrName = "OcrName";
            public static readonly String OcrCode2 = "OcrCode2";
            public static readonly String OcrName2 = "OcrName2";
            public static readonly String OcrCode3 = "OcrCode3";
            public static readonly String OcrName3 = "OcrName3";
            public static readonly String OcrCode4 = "OcrCode4";
            public static readonly String OcrName4 = "OcrName4";
            public static readonly String OcrCode5 = "OcrCode5";
            public static readonly String OcrName5 = "OcrName5";
        }
        public struct FieldsDescription {
			public static readonly String Id = "Id";
            public static readonly String Canceled = "Canceled";
            public static readonly String BudgetId = "BudgetId";
            public static readonly String BudgetName = "BudgetName";
            public static readonly String PrjCode = "PrjCode";
            public static readonly String PrjName = "PrjName";
            public static readonly String Comments = "Comments";
            public static readonly String OcrCode = "OcrCode";
            public static readonly String OcrName = "OcrName";
            public static readonly String OcrCode2 = "OcrCode2";
            public static readonly String OcrName2 = "OcrName2";
            public static readonly String OcrCode3 = "OcrCode3";
            public static readonly String OcrName3 = "OcrName3";
            public static readonly String OcrCode4 = "OcrCode4";
            public static readonly String OcrName4 = "OcrName4";
            public static readonly String OcrCode5 = "OcrCode5";
            public static readonly String OcrName5 = "OcrName5";
        }
        /// <summary>
        /// Id uses the same long overload as Id in BudgetWork and the line classes: DbType.Int32
        /// with 11, 0, true, true.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_Canceled = new TableAdapterField(FieldsName.Canceled, FieldsDescription.Canceled, 1);
        /// <summary>
        /// BudgetId and BudgetName are separate columns. Setting BudgetId does not look up or
        /// change BudgetName, and no BudgetWork object is held, so the two match only if both are
        /// assigned.
        /// </summary>
        private readonly TableAdapterField m_BudgetId = new TableAdapterField(FieldsName.BudgetId, FieldsDescription.BudgetId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_BudgetName = new TableAdapterField(FieldsName.BudgetName, FieldsDescription.BudgetName, 100);
        private readonly TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        private readonly TableAdapterField m_PrjName = new TableAdapterField(FieldsName.PrjName, FieldsDescription.PrjName, 100);
        /// <summary>
        /// Comments and each OcrName column pass 200, each OcrCode passes 8, and PrjCode passes 20.
        /// BudgetWork uses the same numbers for these columns.
        /// </summary>
        private readonly TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 200);
        private readonly TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 8);
        private readonly TableAdapterField m_OcrName = new TableAdapterField(FieldsName.OcrName, FieldsDescription.OcrName, 200);
        private readonly TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 8);
        private readonly TableAdapterField m_OcrName2 = new TableAdapterField(FieldsName.OcrName2, FieldsDescription.OcrName2, 200);
        private readonly TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 8);
        private readonly TableAdapterField m_OcrName3 = new TableAdapterField(FieldsName.OcrName3, FieldsDescription.OcrName3, 200);
        private readonly TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 8);
        private readonly TableAdapterField m_OcrName4 = new TableAdapterField(FieldsName.OcrName4, FieldsDescription.OcrName4, 200);
        private readonly TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 8);
        private readonly TableAdapterField m_OcrName5 = new TableAdapterField(FieldsName.OcrName5, FieldsDescription.OcrName5, 200);
        /// <summary>
        /// The m_ initializers run before this base call, so the TableAdapter constructor runs with
        /// every field already built. Lines is set only afterwards, in the body.
        /// </summary>
        public WorkPlan() : base(Definition.TableName, false)
        {
            // Lines starts as an empty list, so a new WorkPlan can take lines straight away.
            // Adding a line does not set its WorkPlanId.
            Lines = new List<WorkPlanLine>();
        }
        /// <summary>
        /// Lines is not backed by a TableAdapterField, so it is not among the columns. Its public
        /// setter allows swapping in another list or null.
        /// </summary>
        public List<WorkPlanLine> Lines { get; set; }
        /// <summary>
        /// Every property reads through its m_ field each time and stores writes straight into that
        /// field's Value, so the fields are the only state behind the columns.
        /// </summary>
        public Int32 Id {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        /// <summary>
        /// Canceled is built with the number 1 and returned as a string. This class gives no
        /// meaning to its content, and nothing here checks it.
        /// </summary>
        public string Canceled {
            get { return m_Canceled.GetString(); }
            set { m_Canceled.Value = value; }
        }
        public Int32 BudgetId {
            get { return m_BudgetId.GetInt32(); }
            set { m_BudgetId.Value = value; }
        }
        public string BudgetName {
            get { return m_BudgetName.GetString(); }
            set { m_BudgetName.Value = value; }
        }
        public string PrjCode {
            get { return m_PrjCode.GetString(); }
            set { m_PrjCode.Value = value; }
        }
        public string PrjName {
            get { return m_PrjName.GetString(); }
            set { m_PrjName.Value = value; }
        }
        public string Comments {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }
        public string OcrCode {
            get { return m_OcrCode.GetString(); }
            set { m_OcrCode.Value = value; }
        }
        public string OcrName {
            get { return m_OcrName.GetString(); }
            set { m_OcrName.Value = value; }
        }
        public string OcrCode2 {
            get { return m_OcrCode2.GetString(); }
            set { m_OcrCode2.Value = value; }
        }
        public string OcrName2 {
            get { return m_OcrName2.GetString(); }
            set { m_OcrName2.Value = value; }
        }
        public string OcrCode3 {
            get { return m_OcrCode3.GetString(); }
            set { m_OcrCode3.Value = value; }
        }
        public string OcrName3 {
            get { return m_OcrName3.GetString(); }
            set { m_OcrName3.Value = value; }
        }
        public string OcrCode4 {
            get { return m_OcrCode4.GetString(); }
            set { m_OcrCode4.Value = value; }
        }
        public string OcrName4 {
            get { return m_OcrName4.GetString(); }
            set { m_OcrName4.Value = value; }
        }
        public string OcrCode5 {
            get { return m_OcrCode5.GetString(); }
            set { m_OcrCode5.Value = value; }
        }
        public string OcrName5 {
            get { return m_OcrName5.GetString(); }
            set { m_OcrName5.Value = value; }
        }
    }
}
