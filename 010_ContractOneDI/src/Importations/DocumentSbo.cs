/*
 * Extends Document with a fixed set of extra header columns and with user-defined fields loaded at
 * run time. Fixed columns are TableAdapterFields behind typed properties. Header-level definitions
 * flagged OnSap are loaded lazily from UserFieldHelper, and each gets a column in Collumns and an
 * entry in the UserFieldItems bag under its prefixed name. Around each select the columns are
 * ensured first and the bag is refilled afterwards, and column edits are mirrored into the bag.
 * Line-level definitions are loaded into a separate list that creates no columns.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using static ContractOne.DI.Sbo.QueryUserService;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Importations
{
    public class DocumentSbo : Document
    {
        #region Constructors

        /// <summary>
        /// Set by the two-argument constructor, which the copy constructor also runs. Every
        /// user-field load and fill goes through it.
        /// </summary>
        private readonly UserFieldHelper _userFieldHelper;

        /// <summary>
        /// Wires the helper, an empty bag and the select handlers, which keep user-field columns
        /// and values in step with each select.
        /// </summary>
        public DocumentSbo(string pCompanyDb, eDocumentObjectType pDocumentObjectType)
            : base(pCompanyDb, pDocumentObjectType)
        {
            _userFieldHelper = new UserFieldHelper();
            UserFieldItems = new System.Dynamic.ExpandoObject();

            OnBeforeSelect += DocumentImport_OnBeforeSelect;
            OnAfterSelect += DocumentImport_OnAfterSelect;
        }

        /// <summary>
        /// Leaves the helper, the bag and the select handlers unset, so the user-field members need
        /// one of the other constructors.
        /// </summary>
        public DocumentSbo()
        {
        }

        /// <summary>
        /// Chains to the two-argument constructor first, so the helper and handlers exist before
        /// any copying. Header values come through CopyBy. Lines, down payments and expenses are
        /// each passed to a new object's constructor, and the tax extension is replaced the same
        /// way, so the collections receive new instances rather than pDoc's own. Lines are built as
        /// base Line objects, not DocumentLineSbo, so they carry no line user-field members.
        /// </summary>
        public DocumentSbo(Document pDoc) : this(pDoc.DBName, pDoc.ObjType)
        {
            CopyBy(pDoc);

            pDoc.Lines.ForEach(l => Lines.Add(new Line(l)));

            TaxExtension = new DocumentTaxExtension(pDoc.TaxExtension);

            pDoc.DownPaymentsToDraw.ForEach(l => DownPaymentsToDraw.Add(new DocumentDownPaymentsToDraw(l)));

            pDoc.Expenses.ForEach(l => Expenses.Add(new DocumentAdditionalExpenses(l)));
        }

        #endregion

        #region Fields DataBase

        /// <summary>
        /// Column names of the fixed header columns. Header and Footer have no U_ prefix, unlike
        /// the others.
        /// </summary>
        public struct FieldName
        {
            public static readonly string Classification = "U_Classification";
            public static readonly string ContractId = "U_ContractId";
            public static readonly string ContractOriginId = "U_ContractOriginId";
            public static readonly string ProBonoRelation = "U_ProBonoRelation";
            public static readonly string ExpensesRefund = "U_ExpensesRefund";
            public static readonly string ObjectContract = "U_ObjectContract";
            public static readonly string Fine = "U_Fine";
            public static readonly string AllowAdvance = "U_AllowAdvance";
            public static readonly string Royalties = "U_Royalties";
            public static readonly string RoyaltiesDesc = "U_RoyaltiesDesc";
            public static readonly string Header = "Header";
            public static readonly string Footer = "Footer";
        }

        /// <summary>
        /// Captions for the fixed columns, computed once at type initialization. Header and Footer
        /// have no entry here and use their column name as caption.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Classification = "Classificação".i18n();
            public static readonly string ContractId = "Codigo do Contrato";
            public static readonly string ContractOriginId = "Nº de Origem do Contrato".i18n();
            public static readonly string ProBonoRelation = "Relação Pro Bono".i18n();
            public static readonly string ExpensesRefund = "Permitir Reembolso de Despesas".i18n();
            public static readonly string ObjectContract = "Objeto do contrato".i18n();
            public static readonly string Fine = "Multa".i18n();
            public static readonly string AllowAdvance = "Permitir Adiantamento".i18n();
            public static readonly string Royalties = "Royalties".i18n();
            public static readonly string RoyaltiesDesc = "Royalties Descrição".i18n();
        }

        #endregion

        #region Tables DataBase

        /// <summary>
        /// One adapter field per fixed column. The properties below keep no value of their own:
        /// they read through the typed Get methods and write to Value.
        /// </summary>
        private TableAdapterField m_Classification = new TableAdapterField(FieldName.Classification, FieldsDescription.Classification, System.Data.DbType.Int32);
        private TableAdapterField m_ContractId = new TableAdapterField(FieldName.ContractId, FieldsDescription.ContractId, System.Data.DbType.Int32);
        private TableAdapterField m_ContractOriginId = new TableAdapterField(FieldName.ContractOriginId, FieldsDescription.ContractOriginId, 100);
        private TableAdapterField m_ProBonoRelation = new TableAdapterField(FieldName.ProBonoRelation, FieldsDescription.ProBonoRelation, 1);
        private TableAdapterField m_ExpensesRefund = new TableAdapterField(FieldName.ExpensesRefund, FieldsDescription.ExpensesRefund, 1);
        private TableAdapterField m_ObjectContract = new TableAdapterField(FieldName.ObjectContract, FieldsDescription.ObjectContract, 4000);
        private TableAdapterField m_Fine = new TableAdapterField(FieldName.Fine, FieldsDescription.Fine, 4000);
        private TableAdapterField m_AllowAdvance = new TableAdapterField(FieldName.AllowAdvance, FieldsDescription.AllowAdvance, 1);
        private TableAdapterField m_Royalties = new TableAdapterField(FieldName.Royalties, FieldsDescription.Royalties, 1);
        private TableAdapterField m_RoyaltiesDesc = new TableAdapterField(FieldName.RoyaltiesDesc, FieldsDescription.RoyaltiesDesc, 4000);
        private TableAdapterField m_Header = new TableAdapterField(FieldName.Header, FieldName.Header, System.Data.DbType.String);
        private TableAdapterField m_Footer = new TableAdapterField(FieldName.Footer, FieldName.Footer, System.Data.DbType.String);

        #endregion

        #region Fields

        /// <summary>
        /// Classificação do contrato
        /// </summary>
        public int Classification
        {
            get { return m_Classification.GetInt32(); }
            set { m_Classification.Value = value; }
        }

        /// <summary>
        /// Código do Contrato
        /// </summary>
        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        /// <summary>
        /// Nº de Origem do Contrato
        /// </summary>
        public string ContractOriginId
        {
            get { return m_ContractOriginId.GetString(); }
            set { m_ContractOriginId.Value = value; }
        }

        /// <summary>
        /// Relação Pro Bono
        /// </summary>
        public string ProBonoRelation
        {
            get { return m_ProBonoRelation.GetString(); }
            set { m_ProBonoRelation.Value = value; }
        }

        /// <summary>
        /// Permitir Reembolso de Despesas
        /// </summary>
        public string ExpensesRefund
        {
            get { return m_ExpensesRefund.GetString(); }
            set { m_ExpensesRefund.Value = value; }
        }

        /// <summary>
        /// Objeto do contrato
        /// </summary>
        public string ObjectContract
        {
            get { return m_ObjectContract.GetString(); }
            set { m_ObjectContract.Value = value; }
        }

        /// <summary>
        /// Multa
        /// </summary>
        public string Fine
        {
            get { return m_Fine.GetString(); }
            set { m_Fine.Value = value; }
        }

        /// <summary>
        /// Permitir o adiantamento
        /// </summary>
        public string AllowAdvance
        {
            get { return m_AllowAdvance.GetString(); }
            set { m_AllowAdvance.Value = value; }
        }

        /// <summary>
        /// Royalties
        /// </summary>
        public string Royalties
        {
            get { return m_Royalties.GetString(); }
            set { m_Royalties.Value = value; }
        }

        /// <summary>
        /// Royalties Descrição
        /// </summary>
        public string RoyaltiesDesc
        {
            get { return m_RoyaltiesDesc.GetString(); }
            set { m_RoyaltiesDesc.Value = value; }
        }

        /// <summary>
        /// Opening remarks of the document
        /// </summary>
        public string Header
        {
            get { return m_Header.GetString(); }
            set { m_Header.Value = value; }
        }

        /// <summary>
        /// Closing remarks of the document
        /// </summary>
        public string Footer
        {
            get { return m_Footer.GetString(); }
            set { m_Footer.Value = value; }
        }

        #endregion

        #region User Fields

        /// <summary>
        /// Header user-field values keyed by prefixed column name. It is seeded from each
        /// definition's Value and kept current by the PropertyChanged handler and the after-select
        /// fill.
        /// </summary>
        public System.Dynamic.ExpandoObject UserFieldItems { get; set; }

        /// <summary>
        /// Lazy: the first read, or the first read after null is assigned, loads the header
        /// definitions and creates their columns, and later reads return the cached list. A list
        /// set through the setter is used without adding columns.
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
        /// Lazy list of the line-level definitions flagged OnSap. Unlike UserFields, loading it
        /// adds no columns and no bag entries to this document.
        /// </summary>
        public List<UserFieldD> LinesUserFields
        {
            get
            {
                if (_linesUserFields == null)
                    SetLinesUserFields();

                return _linesUserFields;
            }
            set { _linesUserFields = value; }
        }
        private List<UserFieldD> _linesUserFields;

        /// <summary>
        /// Ensures every header user-field column is in Collumns before the select. Existing
        /// columns are skipped, so repeats are harmless.
        /// </summary>
        private void DocumentImport_OnBeforeSelect(object sender, TableAdapterEventArgs e)
        {
            AddUserFieldsToColumns();
        }

        /// <summary>
        /// Copies the selected column values into UserFieldItems through the helper.
        /// </summary>
        private void DocumentImport_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            FillUserFieldsByColumns();
        }

        /// <summary>
        /// The list is stored before AddUserFieldsToColumns runs, because that method reads
        /// UserFields and a still-null field would send the getter back into here without end.
        /// </summary>
        private void SetUserFields()
        {
            UserFields = _userFieldHelper.GetUserFieldsDBy(Approvals.ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header)
                .Where(c => c.OnSap)
                .ToList();

            AddUserFieldsToColumns();
        }

        private void SetLinesUserFields()
        {
            LinesUserFields = _userFieldHelper.GetUserFieldsDBy(Approvals.ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line)
                .Where(c => c.OnSap)
                .ToList();
        }

        /// <summary>
        /// Copies an edited user-field column's value into the bag, using the event's PropertyName
        /// as the column name. Columns that match no header definition are ignored.
        /// </summary>
        private void TableAdapterField_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (UserFields.Exists(c => Prefix.UserFieldName(c.FieldName) == e.PropertyName))
                ((IDictionary<string, object>)UserFieldItems)[e.PropertyName] = Collumns[e.PropertyName].Value;
        }

        /// <summary>
        /// Public, so callers can add the columns without a select. For each OnSap definition it
        /// adds a bag entry and a column only when that prefixed name is absent, so repeated calls
        /// change nothing. The change handler is attached once per new column, and the All check
        /// keeps IDictionary.Add from throwing on an existing key.
        /// </summary>
        public void AddUserFieldsToColumns()
        {
            // Filtered again because the public setter accepts lists that were never filtered on
            // OnSap.
            var userFields = UserFields.Where(c => c.OnSap);
            foreach (UserFieldD field in userFields)
            {
                if (UserFieldItems.All(c => c.Key != Prefix.UserFieldName(field.FieldName)))
                    ((IDictionary<string, object>)UserFieldItems).Add(Prefix.UserFieldName(field.FieldName), field.Value);

                if (!Collumns.Exists(c => c.Name == Prefix.UserFieldName(field.FieldName)))
                {
                    // Built from the definition's prefixed name, description and type, with the
                    // fixed arguments 19 and 6 and this document as owner; Size comes from
                    // EditSize.
                    TableAdapterField column = new TableAdapterField(Prefix.UserFieldName(field.FieldName), field.FieldDescription, field.Type, 19, 6, this)
                    {
                        Size = field.EditSize
                    };
                    Collumns.Add(column);
                    column.PropertyChanged += TableAdapterField_PropertyChanged;
                }
            }
        }

        private void FillColumnsbyUserFields()
        {
            _userFieldHelper.FillColumnsbyUserFields(UserFields, Collumns);
        }

        /// <summary>
        /// Passes the definitions, columns and bag to the helper. Reading UserFields here triggers
        /// the lazy load if it has not run yet.
        /// </summary>
        private void FillUserFieldsByColumns()
        {
            _userFieldHelper.FillUserFieldsByColumns(UserFields, Collumns, UserFieldItems);
        }

        #endregion
    }
}
