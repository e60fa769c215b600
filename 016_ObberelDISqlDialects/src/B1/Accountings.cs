/*
 * Describes two accounting tables of the company database, the journal entry header and its lines,
 * as TableAdapter subclasses. Each class names its table in Definition, lists its column names in
 * FieldsName with matching labels in Description, and builds one TableAdapterField per column from
 * those pairs. The typed properties read and write through these fields, so an instance holds the
 * values of one row. The parameterless constructors bind to the company database of the shared
 * Connection instance, while the other constructors take the database name. Lines belong to a
 * header through TransId.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Accountings
{
    /// <summary>
    /// A journal entry (OJDT). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class JournalEntries : TableAdapter
    {
        /// <summary>
        /// Definition.TableName is what the constructor passes to TableAdapter, so changing it
        /// retargets the class to another table.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = "OJDT";
        }

        /// <summary>
        /// These strings are the column names; each field below is built from the entry here and
        /// its twin in Description, so a new column needs an entry in both structs.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string TransId = "TransId";
            public static readonly string Number = "Number";
            public static readonly string TransType = "TransType";
            public static readonly string BaseRef = "BaseRef";
            public static readonly string Ref1 = "Ref1";
            public static readonly string RefDate = "RefDate";
            public static readonly string TaxDate = "TaxDate";
            public static readonly string BtfStatus = "BtfStatus";
        }

        /// <summary>
        /// The labels repeat the column names one for one.
        /// </summary>
        public struct Description
        {
            public static readonly string TransId = "TransId";
            public static readonly string Number = "Number";
            public static readonly string TransType = "TransType";
            public static readonly string BaseRef = "BaseRef";
            public static readonly string Ref1 = "Ref1";
            public static readonly string RefDate = "RefDate";
            public static readonly string TaxDate = "TaxDate";
            public static readonly string BtfStatus = "BtfStatus";
        }

        /// <summary>
        /// TransId is the only field marked as key, so it alone identifies a header row.
        /// </summary>
        private readonly TableAdapterField m_TransId = new TableAdapterField(FieldsName.TransId, Description.TransId, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_Number = new TableAdapterField(FieldsName.Number, Description.Number, DbType.Int32);
        /// <summary>
        /// Fields built with a number instead of a DbType are the ones the properties read back
        /// with GetString.
        /// </summary>
        private readonly TableAdapterField m_TransType = new TableAdapterField(FieldsName.TransType, Description.TransType, 20);
        private readonly TableAdapterField m_BaseRef = new TableAdapterField(FieldsName.BaseRef, Description.BaseRef, 11);
        private readonly TableAdapterField m_Ref1 = new TableAdapterField(FieldsName.Ref1, Description.Ref1, 100);
        private readonly TableAdapterField m_RefDate = new TableAdapterField(FieldsName.RefDate, Description.RefDate, DbType.DateTime);
        private readonly TableAdapterField m_TaxDate = new TableAdapterField(FieldsName.TaxDate, Description.TaxDate, DbType.DateTime);
        private readonly TableAdapterField m_BtfStatus = new TableAdapterField(FieldsName.BtfStatus, Description.BtfStatus, 1);

        /// <summary>
        /// Without an argument, the company database is taken from Connection.Instance, so that
        /// connection must be set up before the object is built.
        /// </summary>
        public JournalEntries() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public JournalEntries(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Left empty so that the table is never created from this class.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// Each getter converts the field's stored Value through the typed Get method, and each
        /// setter stores the raw value in the field for the adapter to use.
        /// </summary>
        public int TransId { get { return m_TransId.GetInt32(); } set { m_TransId.Value = value; } }
        public int Number { get { return m_Number.GetInt32(); } set { m_Number.Value = value; } }
        public string TransType { get { return m_TransType.GetString(); } set { m_TransType.Value = value; } }
        public string BaseRef { get { return m_BaseRef.GetString(); } set { m_BaseRef.Value = value; } }
        public string Ref1 { get { return m_Ref1.GetString(); } set { m_Ref1.Value = value; } }
        public DateTime RefDate { get { return m_RefDate.GetDateTime(); } set { m_RefDate.Value = value; } }
        public DateTime TaxDate { get { return m_TaxDate.GetDateTime(); } set { m_TaxDate.Value = value; } }
        public string BtfStatus { get { return m_BtfStatus.GetString(); } set { m_BtfStatus.Value = value; } }
    }

    /// <summary>
    /// A line of a journal entry (JDT1). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class JournalEntryLine : TableAdapter
    {
        /// <summary>
        /// JDT1 rows belong to an OJDT header through TransId.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = "JDT1";
        }

        /// <summary>
        /// The column names of each line, used with Description to build the fields below.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string TransId = "TransId";
            public static readonly string Line_ID = "Line_ID";
            public static readonly string ShortName = "ShortName";
            public static readonly string Debit = "Debit";
            public static readonly string Credit = "Credit";
            public static readonly string BalDueDeb = "BalDueDeb";
            public static readonly string BalDueCred = "BalDueCred";
            public static readonly string DueDate = "DueDate";
            public static readonly string LineMemo = "LineMemo";
            public static readonly string Closed = "Closed";
        }

        /// <summary>
        /// Labels identical to the column names, kept one for one with FieldsName.
        /// </summary>
        public struct Description
        {
            public static readonly string TransId = "TransId";
            public static readonly string Line_ID = "Line_ID";
            public static readonly string ShortName = "ShortName";
            public static readonly string Debit = "Debit";
            public static readonly string Credit = "Credit";
            public static readonly string BalDueDeb = "BalDueDeb";
            public static readonly string BalDueCred = "BalDueCred";
            public static readonly string DueDate = "DueDate";
            public static readonly string LineMemo = "LineMemo";
            public static readonly string Closed = "Closed";
        }

        /// <summary>
        /// TransId and Line_ID are both marked as key, so a line is identified by the pair: TransId
        /// 10 with Line_ID 0 and TransId 10 with Line_ID 1 are two lines of the same entry.
        /// </summary>
        private readonly TableAdapterField m_TransId = new TableAdapterField(FieldsName.TransId, Description.TransId, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_Line_ID = new TableAdapterField(FieldsName.Line_ID, Description.Line_ID, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_ShortName = new TableAdapterField(FieldsName.ShortName, Description.ShortName, 15);
        /// <summary>
        /// Debit, Credit and the two due balances are decimal columns and are read back with
        /// GetDecimal.
        /// </summary>
        private readonly TableAdapterField m_Debit = new TableAdapterField(FieldsName.Debit, Description.Debit, DbType.Decimal);
        private readonly TableAdapterField m_Credit = new TableAdapterField(FieldsName.Credit, Description.Credit, DbType.Decimal);
        private readonly TableAdapterField m_BalDueDeb = new TableAdapterField(FieldsName.BalDueDeb, Description.BalDueDeb, DbType.Decimal);
        private readonly TableAdapterField m_BalDueCred = new TableAdapterField(FieldsName.BalDueCred, Description.BalDueCred, DbType.Decimal);
        /// <summary>
        /// DueDate is read back with GetDateTime.
        /// </summary>
        private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, Description.DueDate, DbType.DateTime);
        private readonly TableAdapterField m_LineMemo = new TableAdapterField(FieldsName.LineMemo, Description.LineMemo, 50);
        private readonly TableAdapterField m_Closed = new TableAdapterField(FieldsName.Closed, Description.Closed, 1);

        /// <summary>
        /// Like the header class, this binds to the company database of Connection.Instance.
        /// </summary>
        public JournalEntryLine() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public JournalEntryLine(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty for the same reason as in JournalEntries: the line table is never created here.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// The properties mirror the fields one for one; setting TransId and Line_ID fills both key
        /// fields of the line.
        /// </summary>
        public int TransId { get { return m_TransId.GetInt32(); } set { m_TransId.Value = value; } }
        public int Line_ID { get { return m_Line_ID.GetInt32(); } set { m_Line_ID.Value = value; } }
        public string ShortName { get { return m_ShortName.GetString(); } set { m_ShortName.Value = value; } }
        public decimal Debit { get { return m_Debit.GetDecimal(); } set { m_Debit.Value = value; } }
        public decimal Credit { get { return m_Credit.GetDecimal(); } set { m_Credit.Value = value; } }
        public decimal BalDueDeb { get { return m_BalDueDeb.GetDecimal(); } set { m_BalDueDeb.Value = value; } }
        public decimal BalDueCred { get { return m_BalDueCred.GetDecimal(); } set { m_BalDueCred.Value = value; } }
        public DateTime DueDate { get { return m_DueDate.GetDateTime(); } set { m_DueDate.Value = value; } }
        public string LineMemo { get { return m_LineMemo.GetString(); } set { m_LineMemo.Value = value; } }
        public string Closed { get { return m_Closed.GetString(); } set { m_Closed.Value = value; } }
    }
}
