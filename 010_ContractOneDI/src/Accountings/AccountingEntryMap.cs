/*
 * Maps one row of the journal-line query built in
 * AccountingEntryService.GetAccountingEntryForDistributionEvent into typed properties. Each
 * property wraps a TableAdapterField whose name in FieldsName lines up with a column or alias in
 * that query, and whose label in FieldsDescription is display text. Most names are taken from the
 * JournalEntries, JournalEntryLine and BusinessPartner adapters, so they follow those adapters.
 * LineId, LongName and AcctName are literals because the query produces them as an alias or a
 * joined column. Create is empty, so no further setup runs.
 */
using Obberel.DI;
using Obberel.DI.B1.Accountings;
using Obberel.DI.B1.BusinessPartners;
using System.Data;

namespace ContractOne.DI.Accountings
{
    public class AccountingEntryMap : TableAdapter
    {
        #region Fields      

        /// <summary>
        /// Marked primaryKey and readOnly. Together with LineId it identifies a returned row, and
        /// the query orders its results by that pair.
        /// </summary>
        private readonly TableAdapterField m_TransId = new(FieldsName.TransId, FieldsDescription.TransId, DbType.Int32, 11, 0, primaryKey: true, readOnly: true);
        private readonly TableAdapterField m_TransType = new(FieldsName.TransType, FieldsDescription.TransType, DbType.Int32);
        /// <summary>
        /// Filled from JDT1's Line_ID column, which the query renames to LineId.
        /// </summary>
        private readonly TableAdapterField m_LineId = new(FieldsName.LineId, FieldsDescription.LineId, DbType.Int32);
        private readonly TableAdapterField m_Number = new(FieldsName.Number, FieldsDescription.Number, DbType.Int32);
        private readonly TableAdapterField m_Ref1 = new(FieldsName.Ref1, FieldsDescription.Ref1, 30);
        private readonly TableAdapterField m_BaseRef = new(FieldsName.BaseRef, FieldsDescription.BaseRef, 30);
        /// <summary>
        /// BtfStatus and Closed are two-character text fields. The query keeps only rows whose
        /// Closed value is 'N', so Closed reads 'N' on every mapped row.
        /// </summary>
        private readonly TableAdapterField m_BtfStatus = new(FieldsName.BtfStatus, FieldsDescription.BtfStatus, 2);
        private readonly TableAdapterField m_Closed = new(FieldsName.Closed, FieldsDescription.Closed, 2);
        /// <summary>
        /// Date columns use DbType.DateTime and are read back through GetDateTime as non-nullable
        /// DateTime.
        /// </summary>
        private readonly TableAdapterField m_RefDate = new(FieldsName.RefDate, FieldsDescription.RefDate, DbType.DateTime);
        private readonly TableAdapterField m_TaxDate = new(FieldsName.TaxDate, FieldsDescription.TaxDate, DbType.DateTime);
        private readonly TableAdapterField m_DueDate = new(FieldsName.DueDate, FieldsDescription.DueDate, DbType.DateTime);
        private readonly TableAdapterField m_ShortName = new(FieldsName.ShortName, FieldsDescription.ShortName, 30);
        /// <summary>
        /// Holds the query's computed column: the partner name when the line's ShortName matched a
        /// row in OCRD, otherwise the account name from OACT.
        /// </summary>
        private readonly TableAdapterField m_LongName = new(FieldsName.LongName, FieldsDescription.LongName, 100);
        private readonly TableAdapterField m_CardName = new(FieldsName.CardName, FieldsDescription.CardName, 100);
        private readonly TableAdapterField m_AcctName = new(FieldsName.AcctName, FieldsDescription.AcctName, 100);

        /// <summary>
        /// Amount columns use DbType.Decimal with the arguments 18 and 2 and are read through
        /// GetDecimal. BalDueDeb and BalDueCred are the open balances of JDT1.
        /// </summary>
        private readonly TableAdapterField m_Debit = new(FieldsName.Debit, FieldsDescription.Debit, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_Credit = new(FieldsName.Credit, FieldsDescription.Credit, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_BalDueDeb = new(FieldsName.BalDueDeb, FieldsDescription.BalDueDeb, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_BalDueCred = new(FieldsName.BalDueCred, FieldsDescription.BalDueCred, DbType.Decimal, 18, 2);
        /// <summary>
        /// Free-text memo with length 254, filled from JDT1.LineMemo.
        /// </summary>
        private readonly TableAdapterField m_LineMemo = new(FieldsName.LineMemo, FieldsDescription.LineMemo, 254);

        #endregion Fields


        #region Structs

        /// <summary>
        /// Column names used to bind query results. Delegated entries change whenever the
        /// referenced adapter's names change, and the query aliases must still match them.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string TransId = JournalEntries.FieldsName.TransId;
            public static readonly string TransType = JournalEntries.FieldsName.TransType;
            /// <summary>
            /// Literal because the query exposes JDT1.Line_ID under the alias LineId.
            /// </summary>
            public static readonly string LineId = "LineId";
            public static readonly string Number = JournalEntries.FieldsName.Number;
            public static readonly string Ref1 = JournalEntries.FieldsName.Ref1;
            public static readonly string BaseRef = JournalEntries.FieldsName.BaseRef;
            public static readonly string BtfStatus = JournalEntries.FieldsName.BtfStatus;
            public static readonly string Closed = JournalEntryLine.FieldsName.Closed;
            public static readonly string RefDate = JournalEntries.FieldsName.RefDate;
            public static readonly string TaxDate = JournalEntries.FieldsName.TaxDate;
            public static readonly string DueDate = JournalEntryLine.FieldsName.DueDate;
            public static readonly string ShortName = JournalEntryLine.FieldsName.ShortName;
            /// <summary>
            /// LongName exists only as the query's CASE alias, and AcctName comes from the joined
            /// account table, so neither is taken from another adapter.
            /// </summary>
            public static readonly string LongName = "LongName";
            public static readonly string CardName = BusinessPartner.FieldsName.CardName;
            public static readonly string AcctName = "AcctName";
            public static readonly string Debit = JournalEntryLine.FieldsName.Debit;
            public static readonly string Credit = JournalEntryLine.FieldsName.Credit;
            public static readonly string BalDueDeb = JournalEntryLine.FieldsName.BalDueDeb;
            public static readonly string BalDueCred = JournalEntryLine.FieldsName.BalDueCred;
            public static readonly string LineMemo = JournalEntryLine.FieldsName.LineMemo;
        }

        /// <summary>
        /// Portuguese display labels, paired with FieldsName by member name.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string TransId = "Nº Transação";
            public static readonly string TransType = "Tipo";
            public static readonly string LineId = "Linha";
            public static readonly string Number = "Número";
            public static readonly string Ref1 = "Ref.1";
            public static readonly string BaseRef = "Nº Origem";
            public static readonly string BtfStatus = "Status";
            public static readonly string Closed = "Fechado";
            public static readonly string RefDate = "Data Lançamento";
            public static readonly string TaxDate = "Data Documento";
            public static readonly string DueDate = "Data Vencimento";
            public static readonly string ShortName = "Nº Conta / Nº PN";
            public static readonly string LongName = "Nome Conta / Nome PN";
            public static readonly string CardName = "Nome PN";
            public static readonly string AcctName = "Nome Conta";
            public static readonly string Debit = "Débito";
            public static readonly string Credit = "Crédito";
            public static readonly string BalDueDeb = "Saldo Débito";
            public static readonly string BalDueCred = "Saldo Crédito";
            public static readonly string LineMemo = "Observação";
        }

        #endregion Structs

        #region Public Attributes

        /// <summary>
        /// Every property follows one pattern: the getter converts the stored value with GetInt32,
        /// GetString, GetDateTime or GetDecimal, and the setter assigns the raw value to the field.
        /// </summary>
        public int TransId
        {
            get => m_TransId.GetInt32();
            set => m_TransId.Value = value;
        }

        public int TransType
        {
            get => m_TransType.GetInt32();
            set => m_TransType.Value = value;
        }

        public int LineId
        {
            get => m_LineId.GetInt32();
            set => m_LineId.Value = value;
        }

        public int Number
        {
            get => m_Number.GetInt32();
            set => m_Number.Value = value;
        }

        public string Ref1
        {
            get => m_Ref1.GetString();
            set => m_Ref1.Value = value;
        }

        public string BaseRef
        {
            get => m_BaseRef.GetString();
            set => m_BaseRef.Value = value;
        }

        public string BtfStatus
        {
            get => m_BtfStatus.GetString();
            set => m_BtfStatus.Value = value;
        }

        public string Closed
        {
            get => m_Closed.GetString();
            set => m_Closed.Value = value;
        }

        public DateTime RefDate
        {
            get => m_RefDate.GetDateTime();
            set => m_RefDate.Value = value;
        }

        public DateTime TaxDate
        {
            get => m_TaxDate.GetDateTime();
            set => m_TaxDate.Value = value;
        }

        public DateTime DueDate
        {
            get => m_DueDate.GetDateTime();
            set => m_DueDate.Value = value;
        }

        public string ShortName
        {
            get => m_ShortName.GetString();
            set => m_ShortName.Value = value;
        }

        public string LongName
        {
            get => m_LongName.GetString();
            set => m_LongName.Value = value;
        }

        public string CardName
        {
            get => m_CardName.GetString();
            set => m_CardName.Value = value;
        }

        public string AcctName
        {
            get => m_AcctName.GetString();
            set => m_AcctName.Value = value;
        }

        public decimal Debit
        {
            get => m_Debit.GetDecimal();
            set => m_Debit.Value = value;
        }

        public decimal Credit
        {
            get => m_Credit.GetDecimal();
            set => m_Credit.Value = value;
        }

        public decimal BalDueDeb
        {
            get => m_BalDueDeb.GetDecimal();
            set => m_BalDueDeb.Value = value;
        }

        public decimal BalDueCred
        {
            get => m_BalDueCred.GetDecimal();
            set => m_BalDueCred.Value = value;
        }

        public string LineMemo
        {
            get => m_LineMemo.GetString();
            set => m_LineMemo.Value = value;
        }


        #endregion Public Attributes

        #region Public Methods

        /// <summary>
        /// Create is left empty. Within this code the type is only populated from query rows
        /// through FillCollection.
        /// </summary>
        public override void Create() { }

        #endregion Public Methods
    }
}
