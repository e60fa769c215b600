/*
 * Maps one BudgetWork record onto a TableAdapter. Each column is a TableAdapterField built from a
 * name in FieldsName, the matching text in FieldsDescription, and either a DbType or a number.
 * Each public property reads its field through a typed getter and writes through the field's
 * Value. The constructor passes Definition.TableName to the base class. The Lines list holds
 * BudgetWorkLine objects next to the columns but is not itself a column.
 */
using System;
using System.Collections.Generic;

using Obberel.DI;

namespace ContractOne.DI.ContractOneWs.WorkPlans
{
    public class BudgetWork : TableAdapter
    {
        /// <summary>
        /// The table name is built by Prefix.DefaultTableName, so the stored name is not
        /// literally "BudgetWork"; look it up through Definition.TableName.
        /// </summary>
        public struct Definition {
            /// <summary>
            /// Unlike the names in FieldsName, this static field is not readonly. It is evaluated
            /// once when Definition's statics initialize, and every constructor call reads whatever
            /// value it holds at that moment.
            /// </summary>
            public static String TableName = Prefix.DefaultTableName("BudgetWork");
        }
        /// <summary>
        /// These are the column names passed as the first argument of each TableAdapterField below.
        /// FieldsDescription repeats the same strings for the second argument, so renaming a column
        /// here leaves its description unchanged.
        /// </summary>
        public struct FieldsName {
			public static readonly String Id = "Id";
            public static readonly String Name = "Name";
            public static readonly String Canceled = "Canceled";
            public static readonly String PrjCode = "PrjCode";
            public static readonly String PrjName = "PrjName";
            public static readonly String OcrCode = "OcrCode";
            public static readonly String CreatedDate = "CreatedDate";
            public static readonly String ApprovalDate = "ApprovalDate";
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
            public static readonly String Name = "Name";
            public static readonly String Canceled = "Canceled";
            public static readonly String PrjCode = "PrjCode";
            public static readonly String PrjName = "PrjName";
            public static readonly String OcrCode = "OcrCode";
            public static readonly String CreatedDate = "CreatedDate";
            public static readonly String ApprovalDate = "ApprovalDate";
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
        /// The key column is the only one here built through the longer overload with DbType.Int32,
        /// 11, 0, true, true. Id uses the same arguments in BudgetWorkLine, WorkPlan, WorkPlanLine
        /// and WorkPlanLineItem.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// Fields built with only a number, such as 100 here, are read back with GetString. The
        /// number varies by column: 1 for Canceled, 20 for PrjCode, 8 for each OcrCode, and 100 or
        /// 200 for the name columns.
        /// </summary>
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 100);
        private readonly TableAdapterField m_Canceled = new TableAdapterField(FieldsName.Canceled, FieldsDescription.Canceled, 1);
        private readonly TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        private readonly TableAdapterField m_PrjName = new TableAdapterField(FieldsName.PrjName, FieldsDescription.PrjName, 100);
        private readonly TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 8);
        /// <summary>
        /// The two date columns use the DbType overload instead of a number and are read with
        /// GetDateTime.
        /// </summary>
        private readonly TableAdapterField m_CreatedDate = new TableAdapterField(FieldsName.CreatedDate, FieldsDescription.CreatedDate, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_ApprovalDate = new TableAdapterField(FieldsName.ApprovalDate, FieldsDescription.ApprovalDate, System.Data.DbType.DateTime);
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
        /// C# runs the m_ field initializers above before this base call, so every
        /// TableAdapterField already exists when the TableAdapter constructor runs. Lines is
        /// assigned afterwards, in the body.
        /// </summary>
        public BudgetWork() : base(Definition.TableName, false)
        {
            // Starting Lines empty rather than null lets callers Add to a new instance directly.
            // The public setter can still replace it, including with null.
            Lines = new List<BudgetWorkLine>();
        }
        /// <summary>
        /// Lines is a plain auto-property, not a TableAdapterField, so it is outside the column
        /// set. Adding a BudgetWorkLine here does not set that line's BudgetId, and nothing in this
        /// class reads or writes Id on the lines.
        /// </summary>
        public List<BudgetWorkLine> Lines { get; set; }
        public Int32 Id {
            // No property keeps a copy of its own. The getter converts the field's current content
            // on every read, and the setter stores the value in the field's Value.
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public string Name {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }
        public string Canceled {
            get { return m_Canceled.GetString(); }
            set { m_Canceled.Value = value; }
        }
        public string PrjCode {
            get { return m_PrjCode.GetString(); }
            set { m_PrjCode.Value = value; }
        }
        public string PrjName {
            get { return m_PrjName.GetString(); }
            set { m_PrjName.Value = value; }
        }
        public string OcrCode {
            get { return m_OcrCode.GetString(); }
            set { m_OcrCode.Value = value; }
        }
        /// <summary>
        /// DateTime is not nullable, so this property never returns null. What it yields for a
        /// record with no date depends on GetDateTime.
        /// </summary>
        public DateTime CreatedDate {
            get { return m_CreatedDate.GetDateTime(); }
            set { m_CreatedDate.Value = value; }
        }
        public DateTime ApprovalDate {
            get { return m_ApprovalDate.GetDateTime(); }
            set { m_ApprovalDate.Value = value; }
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
