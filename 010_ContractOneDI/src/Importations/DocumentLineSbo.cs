/*
 * Extends the Obberel.DI.B1.Documents Line with a fixed set of extra columns and with user-defined
 * fields loaded at run time. Each fixed column is a TableAdapterField held in a private field and
 * exposed through a typed property. Line-level definitions flagged OnSap are loaded lazily from
 * UserFieldHelper. Each one gets a column in Collumns and an entry in the UserFieldItems bag,
 * keyed by its prefixed name. Before a select the columns are ensured, after it the helper copies
 * column values into the bag, and edits to a user-field column are mirrored into the bag through
 * PropertyChanged.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings;
using static ContractOne.DI.Sbo.QueryUserService;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Importations
{

    public class DocumentLineSbo : Obberel.DI.B1.Documents.Line
    {
        #region Constructors

        /// <summary>
        /// Set only by the two-argument constructor; SetUserFields and FillUserFieldsByColumns both
        /// call through it.
        /// </summary>
        private readonly UserFieldHelper _userFieldHelper;

        /// <summary>
        /// Sets up everything the user-field members rely on: the helper, an empty bag and the two
        /// select handlers. Because the handlers are subscribed here, each instance adds its
        /// user-field columns before every select and refreshes the bag after it.
        /// </summary>
        public DocumentLineSbo(string pCompanyDb, eDocumentObjectType pDocumentObjectType)
            : base(pCompanyDb, pDocumentObjectType)
        {
            _userFieldHelper = new UserFieldHelper();
            UserFieldItems = new System.Dynamic.ExpandoObject();

            OnBeforeSelect += DocumentImportLine_OnBeforeSelect;
            OnAfterSelect += DocumentImportLine_OnAfterSelect;
        }

        /// <summary>
        /// Leaves the helper, UserFieldItems and the select handlers unset, so the user-field
        /// members depend on the two-argument constructor having been used.
        /// </summary>
        public DocumentLineSbo()
        {
        }

        #endregion

        #region Fields DataBase

        /// <summary>
        /// Column names for the fixed line columns. Most are literal strings. ReadjustmentValueType
        /// is built from UserFieldsName. ContractLineId goes through Prefix.UserFieldName, the same
        /// call that names the dynamic user-field columns.
        /// </summary>
        public struct FieldName
        {
            public static readonly string UnitMeasureHired = "U_UnitMeasureHired";
            public static readonly string QtdHired = "U_QtdHired";
            public static readonly string SegRecDLO = "U_SegRecDLO";
            public static readonly string FinancialIndexId = "U_FinancialIndexId";
            public static readonly string MeasurementById = "U_MeasurementById";
            public static readonly string BillingType = "U_BillingType";
            public static readonly string RecurrenceType = "U_RecurrenceType";
            public static readonly string InstallmentsTotal = "U_InstallmentsTotal";
            public static readonly string DueDateBase = "U_DueDateBase";
            public static readonly string BirthdayDate = "U_BirthdayDate";
            public static readonly string InicialBalance = "U_InicialBalance";
            public static readonly string SlpCode = "SlpCode";
            public static readonly string ReadjustmentValueType = "U_" + UserFieldsName.ReadjustmentValueType;
            public static readonly string BillingDay = "U_BillingDay";
            public static readonly string BillingMonth = "U_BillingMonth";
            public static readonly string ContractLineId = Prefix.UserFieldName(UserFieldsName.ContractLineId);
        }

        /// <summary>
        /// Display captions passed to each column. Being static readonly, each i18n() call runs
        /// once when the type is initialized, so the captions keep the translation in effect at
        /// that moment.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string UnitMeasureHired = "Unidade de medida da locação".i18n();
            public static readonly string QtdHired = "Quantidade Contratada".i18n();
            public static readonly string SegRecDLO = "Segmento".i18n();
            public static readonly string FinancialIndexId = "Índice Financeiro".i18n();
            public static readonly string MeasurementById = "Tipo de Medição".i18n();
            public static readonly string BillingType = "Faturamento".i18n();
            public static readonly string RecurrenceType = "Recorrência".i18n();
            public static readonly string InstallmentsTotal = "Parcelas".i18n();
            public static readonly string DueDateBase = "Vencimento Base".i18n();
            public static readonly string BirthdayDate = "Aniversário da Linha".i18n();
            public static readonly string InicialBalance = "Medição Inicial".i18n();
            public static readonly string SlpCode = "Vendedor".i18n();
            public static readonly string ReadjustmentValueType = "Tipo do valor do reajuste".i18n();
            public static readonly string BillingDay = "Dia para Faturamento".i18n();
            public static readonly string BillingMonth = "Mês para Faturamento".i18n();
            public static readonly string ContractLineId = "Nº da Linha do Contrato".i18n();
        }

        #endregion

        #region Tables DataBase

        /// <summary>
        /// One adapter field per fixed column. The public properties below keep no value of their
        /// own: they read through the typed Get methods and write to Value, so every read and write
        /// goes through these adapter fields.
        /// </summary>
        private TableAdapterField m_UnitMeasureHired = new TableAdapterField(FieldName.UnitMeasureHired, FieldsDescription.UnitMeasureHired, 20);
        private TableAdapterField m_QtdHired = new TableAdapterField(FieldName.QtdHired, DocumentImportLine.FieldsDescription.QtdHired, System.Data.DbType.Decimal);
        private TableAdapterField m_SegRecDLO = new TableAdapterField(FieldName.SegRecDLO, FieldsDescription.SegRecDLO, 12);
        private TableAdapterField m_FinancialIndexId = new TableAdapterField(FieldName.FinancialIndexId, FieldsDescription.FinancialIndexId, System.Data.DbType.Int32);
        private TableAdapterField m_MeasurementById = new TableAdapterField(FieldName.MeasurementById, FieldsDescription.MeasurementById, System.Data.DbType.Int32);
        private TableAdapterField m_BillingType = new TableAdapterField(FieldName.BillingType, FieldsDescription.BillingType, System.Data.DbType.Int32);
        private TableAdapterField m_RecurrenceType = new TableAdapterField(FieldName.RecurrenceType, FieldsDescription.RecurrenceType, System.Data.DbType.Int32);
        private TableAdapterField m_InstallmentsTotal = new TableAdapterField(FieldName.InstallmentsTotal, FieldsDescription.InstallmentsTotal, System.Data.DbType.Int32);
        private TableAdapterField m_DueDateBase = new TableAdapterField(FieldName.DueDateBase, FieldsDescription.DueDateBase, System.Data.DbType.Date);
        private TableAdapterField m_BirthdayDate = new TableAdapterField(FieldName.BirthdayDate, FieldsDescription.BirthdayDate, System.Data.DbType.Date);
        private TableAdapterField m_InicialBalance = new TableAdapterField(FieldName.InicialBalance, FieldsDescription.InicialBalance, System.Data.DbType.Decimal);
        private TableAdapterField m_SlpCode = new TableAdapterField(FieldName.SlpCode, FieldsDescription.SlpCode, System.Data.DbType.Int32);
        private TableAdapterField m_ReadjustmentValueType = new TableAdapterField(FieldName.ReadjustmentValueType, FieldsDescription.ReadjustmentValueType, System.Data.DbType.Int32);
        private TableAdapterField m_BillingDay = new TableAdapterField(FieldName.BillingDay, FieldsDescription.BillingDay, System.Data.DbType.Int32);
        private TableAdapterField m_BillingMonth = new TableAdapterField(FieldName.BillingMonth, FieldsDescription.BillingMonth, System.Data.DbType.Int32);
        private TableAdapterField m_ContractLineId = new TableAdapterField(FieldName.ContractLineId, FieldsDescription.ContractLineId, System.Data.DbType.Int32);

        #endregion

        #region Fields

        /// <summary>
        /// Unidade de medida da locação
        /// </summary>
        public string UnitMeasureHired
        {
            get { return m_UnitMeasureHired.GetString(); }
            set { m_UnitMeasureHired.Value = value; }
        }

        /// <summary>
        /// Quantidade Contratada
        /// </summary>
        public decimal QtdHired
        {
            get { return m_QtdHired.GetDecimal(); }
            set { m_QtdHired.Value = value; }
        }

        /// <summary>
        /// Segmento
        /// </summary>
        public string SegRecDLO
        {
            get { return m_SegRecDLO.GetString(); }
            set { m_SegRecDLO.Value = value; }
        }

        public int FinancialIndexId
        {
            get { return m_FinancialIndexId.GetInt32(); }
            set { m_FinancialIndexId.Value = value; }
        }

        public int MeasurementById
        {
            get { return m_MeasurementById.GetInt32(); }
            set { m_MeasurementById.Value = value; }
        }

        public int BillingType
        {
            get { return m_BillingType.GetInt32(); }
            set { m_BillingType.Value = value; }
        }

        public int RecurrenceType
        {
            get { return m_RecurrenceType.GetInt32(); }
            set { m_RecurrenceType.Value = value; }
        }

        /// <summary>
        /// Quantidade de Parcelas
        /// </summary>
        public int InstallmentsTotal
        {
            get { return m_InstallmentsTotal.GetInt32(); }
            set { m_InstallmentsTotal.Value = value; }
        }

        /// <summary>
        /// Vencimento Base
        /// </summary>
        public DateTime DueDateBase
        {
            get { return m_DueDateBase.GetDateTime(); }
            set { m_DueDateBase.Value = value; }
        }

        /// <summary>
        /// Aniversario da Linha
        /// </summary>
        public DateTime BirthdayDate
        {
            get { return m_BirthdayDate.GetDateTime(); }
            set { m_BirthdayDate.Value = value; }
        }

        /// <summary>
        /// Medição Inicial
        /// </summary>
        public decimal InicialBalance
        {
            get { return m_InicialBalance.GetDecimal(); }
            set { m_InicialBalance.Value = value; }
        }

        /// <summary>
        /// Código do Vendedor
        /// </summary>
        public int SlpCode
        {
            get { return m_SlpCode.GetInt32(); }
            set { m_SlpCode.Value = value; }
        }

        /// <summary>
        /// Tipo do valor do reajuste
        /// </summary>
        public int ReadjustmentValueType
        {
            get { return m_ReadjustmentValueType.GetInt32(); }
            set { m_ReadjustmentValueType.Value = value; }
        }

        public int BillingDay
        {
            get { return m_BillingDay.GetInt32(); }
            set { m_BillingDay.Value = value; }
        }

        public int BillingMonth
        {
            get { return m_BillingMonth.GetInt32(); }
            set { m_BillingMonth.Value = value; }
        }

        /// <summary>
        /// Typed view over BillingMonth. The casts do no range check: a stored 13 reads back as
        /// (BillingMonthEnum)13, and any enum value is written as its underlying int.
        /// </summary>
        public BillingMonthEnum BillingMonthEnum
        {
            get { return (BillingMonthEnum)BillingMonth; }
            set { BillingMonth = (int)value; }
        }

        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }

        #endregion

        #region User Fields

        /// <summary>
        /// Bag of user-field values keyed by the prefixed column name. AddUserFieldsToColumns seeds
        /// it with each definition's Value, and it is kept current by the PropertyChanged handler
        /// and by FillUserFieldsByColumns after a select.
        /// </summary>
        public System.Dynamic.ExpandoObject UserFieldItems { get; set; }

        /// <summary>
        /// Lazy: the first read, or the first read after null is assigned, loads the definitions
        /// and creates their columns, and later reads return the cached list. A list assigned
        /// through the setter is used as is, with no columns added until AddUserFieldsToColumns
        /// runs.
        /// </summary>
        public List<UserFieldD> UserFields
        {
            get
            {
                if (_userFields == null)
                    SetUserFields();

                return _userFields;
            }
            set { _userFields = value; }
        }
        private List<UserFieldD> _userFields;

        /// <summary>
        /// Runs before each select so that every user-field column is already in Collumns. Columns
        /// already present are skipped, so running it on every select is harmless.
        /// </summary>
        private void DocumentImportLine_OnBeforeSelect(object sender, TableAdapterEventArgs e)
        {
            AddUserFieldsToColumns();
        }

        /// <summary>
        /// After each select the helper copies the loaded column values into UserFieldItems.
        /// </summary>
        private void DocumentImportLine_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            FillUserFieldsByColumns();
        }

        /// <summary>
        /// The list is assigned before AddUserFieldsToColumns runs. That method reads UserFields,
        /// and with the backing field still null the getter would call back into SetUserFields
        /// without end.
        /// </summary>
        private void SetUserFields()
        {
            UserFields = _userFieldHelper.GetUserFieldsDBy(Approvals.ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line)
                .Where(c => c.OnSap)
                .ToList();

            AddUserFieldsToColumns();
        }

        private void AddUserFieldsToColumns()
        {
            // Filtered again because the public setter can supply definitions that were never
            // filtered on OnSap.
            var userFields = UserFields.Where(c => c.OnSap);
            foreach (UserFieldD field in userFields)
            {
                // Adds the key only when it is absent, since IDictionary.Add on an ExpandoObject
                // throws for an existing key, and an existing value is left untouched. Two
                // definitions with the same FieldName therefore share one key and one column.
                if (UserFieldItems.All(c => c.Key != Prefix.UserFieldName(field.FieldName)))
                    ((IDictionary<string, object>)UserFieldItems).Add(Prefix.UserFieldName(field.FieldName), field.Value);

                // Creates a column only once per prefixed name. The handler is attached only to a
                // newly created column, so a change raises into it a single time.
                if (!Collumns.Exists(c => c.Name == Prefix.UserFieldName(field.FieldName)))
                {
                    // The column takes the prefixed name, description and type from the
                    // definition, the fixed arguments 19 and 6, and this line as owner; Size is
                    // then taken from EditSize.
                    TableAdapterField column = new TableAdapterField(Prefix.UserFieldName(field.FieldName), field.FieldDescription, field.Type, 19, 6, this)
                    {
                        Size = field.EditSize
                    };
                    Collumns.Add(column);
                    column.PropertyChanged += TableAdapterField_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Mirrors an edit of a user-field column into UserFieldItems. The event's PropertyName is
        /// used as the column name to index Collumns. Only names that match a current definition
        /// are copied, so changes to other columns are ignored.
        /// </summary>
        private void TableAdapterField_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (UserFields.Exists(c => Prefix.UserFieldName(c.FieldName) == e.PropertyName))
                ((IDictionary<string, object>)UserFieldItems)[e.PropertyName] = Collumns[e.PropertyName].Value;
        }

        /// <summary>
        /// Delegates to the helper with the definitions, the columns and the bag. Reading
        /// UserFields here loads the definitions if that has not happened yet.
        /// </summary>
        private void FillUserFieldsByColumns()
        {
            _userFieldHelper.FillUserFieldsByColumns(UserFields, Collumns, UserFieldItems);
        }

        #endregion
    }
}
