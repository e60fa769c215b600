/*
 * Maps one row of the budget table onto typed properties, each reading or writing the Value of a
 * private TableAdapterField. Each field is built from a FieldsName column name, a
 * FieldsDescription label and either a DbType or a length. The table name comes from
 * Prefix.DefaultTableName and goes to the TableAdapter base in the constructor. The constructor
 * also attaches Validate to both the before-add and before-update events, so a save with required
 * data missing throws ArgumentException. StatusTypeEnum and BudgetTypeEnum hold no state of their
 * own; they reinterpret the integer Status and BudgetTypeId columns. ReferenceDate starts at the
 * database server's date.
 */
using ContractOne.Common;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Data;

namespace ContractOne.DI.Budget
{
    /// <summary>
    /// Objeto que representa uma estrutura de Orçamento.
    /// </summary>
    public class Budget : TableAdapter
    {
        #region Proprieties

        /// <summary>
        /// Backed by m_Id, the one field in this class declared with the extra 11, 0, true, true
        /// arguments; the other int columns pass only a DbType.
        /// </summary>
        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set { m_Id.Value = value; }
        }
        /// <summary>
        /// A non-zero ParentId relaxes Validate: project, pattern and mask are then not required,
        /// only a non-blank description.
        /// </summary>
        public int ParentId
        {
            get
            {
                return m_ParentId.GetInt32();
            }
            set { m_ParentId.Value = value; }
        }
        public string Version
        {
            get
            {
                return m_Version.GetString();
            }
            set { m_Version.Value = value; }
        }
        public string BudgetCode
        {
            get
            {
                return m_BudgetCode.GetString();
            }
            set { m_BudgetCode.Value = value; }
        }
        public string Mask
        {
            get
            {
                return m_Mask.GetString();
            }
            set { m_Mask.Value = value; }
        }
        public string PrjCode
        {
            get
            {
                return m_PrjCode.GetString();
            }
            set { m_PrjCode.Value = value; }
        }
        public string Description
        {
            get
            {
                return m_Description.GetString();
            }
            set { m_Description.Value = value; }
        }
        /// <summary>
        /// Stored in the column named "DoctTotal" (FieldsName.DoctTotal), with its label taken from
        /// FieldsDescription.DocTotal; code addressing the column by name must use the FieldsName
        /// entry, not the property name.
        /// </summary>
        public decimal DocTotal
        {
            get
            {
                return m_DocTotal.GetDecimal();
            }
            set { m_DocTotal.Value = value; }
        }
        public decimal BDI
        {
            get
            {
                return m_BDI.GetDecimal();
            }
            set { m_BDI.Value = value; }
        }
        public decimal SocialLaws
        {
            get
            {
                return m_SocialLaws.GetDecimal();
            }
            set { m_SocialLaws.Value = value; }
        }

        /// <summary>
        /// Column name, label and field all use the AdittionalRate spelling, so name-based lookups
        /// go through FieldsName.AdittionalRate as it stands.
        /// </summary>
        public decimal AdittionalRate
        {
            get
            {
                return m_AdittionalRate.GetDecimal();
            }
            set { m_AdittionalRate.Value = value; }
        }
        /// <summary>
        /// The property name and the column differ: m_ListPriceId is bound to the column "ListNum",
        /// which is the name queries and Collumns lookups must use.
        /// </summary>
        public int ListPriceId
        {
            get
            {
                return m_ListPriceId.GetInt32();
            }
            set { m_ListPriceId.Value = value; }
        }
        public decimal IndexCorrection
        {
            get
            {
                return m_IndexCorrection.GetDecimal();
            }
            set { m_IndexCorrection.Value = value; }
        }
        /// <summary>
        /// Reads and writes m_Status, stored in the column "Status"; StatusTypeEnum below is a
        /// second view of the same value.
        /// </summary>
        public int StatusId
        {
            get
            {
                return m_Status.GetInt32();
            }
            set { m_Status.Value = value; }
        }
        /// <summary>
        /// The getter casts the stored integer straight to StatusTypeEnum, so a number with no
        /// matching enum member comes back as is rather than raising an error. The setter converts
        /// the enum with To&lt;int&gt;() into StatusId, so both properties share m_Status.
        /// </summary>
        public StatusTypeEnum StatusTypeEnum
        {
            get
            {
                return (StatusTypeEnum)StatusId;
            }
            set
            {
                StatusId = value.To<int>();
            }
        }
        public int PatternId
        {
            get
            {
                return m_PatternId.GetInt32();
            }
            set { m_PatternId.Value = value; }
        }
        /// <summary>
        /// Bound to the column literally named "RegstrationDate" (FieldsName.RegistrationDate) with
        /// DbType.Date; refer to the column through the FieldsName entry.
        /// </summary>
        public DateTime RegistrationDate
        {
            get
            {
                return m_RegistrationDate.GetDateTime();
            }
            set { m_RegistrationDate.Value = value; }
        }
        /// <summary>
        /// Set from DataBaseAdapter.GetServerDate() in the constructor, so a new Budget has a
        /// reference date without the caller assigning one; m_ReferenceDate is declared with
        /// DbType.Date.
        /// </summary>
        public DateTime ReferenceDate
        {
            get
            {
                return m_ReferenceDate.GetDateTime();
            }
            set { m_ReferenceDate.Value = value; }
        }
        public int CompanyId
        {
            get
            {
                return m_CompanyId.GetInt32();
            }
            set { m_CompanyId.Value = value; }
        }
        public decimal UnitPrice
        {
            get
            {
                return m_UnitPrice.GetDecimal();
            }
            set { m_UnitPrice.Value = value; }
        }
        public int OriginBudgetId
        {
            get
            {
                return m_OriginBudgetId.GetInt32();
            }
            set { m_OriginBudgetId.Value = value; }
        }
        public int OriginTaskId
        {
            get
            {
                return m_OriginTaskId.GetInt32();
            }
            set { m_OriginTaskId.Value = value; }
        }
        public int BudgetTypeId
        {
            get
            {
                return m_BudgetTypeId.GetInt32();
            }
            set { m_BudgetTypeId.Value = value; }
        }
        /// <summary>
        /// Same pattern as StatusTypeEnum: a cast view over BudgetTypeId with no field of its own,
        /// so setting either property changes the other.
        /// </summary>
        public BudgetTypeEnum BudgetTypeEnum
        {
            get
            {
                return (BudgetTypeEnum)this.BudgetTypeId;
            }
            set
            {
                this.BudgetTypeId = value.To<int>();
            }
        }
        /// <summary>
        /// Named UseDBI but reads and writes m_UseBDI, the "UseBDI" column.
        /// </summary>
        public bool UseDBI
        {
            get
            {
                return m_UseBDI.GetBool();
            }
            set { m_UseBDI.Value = value; }
        }
        public bool UseLS
        {
            get
            {
                return m_UseLS.GetBool();
            }
            set { m_UseLS.Value = value; }
        }
        public decimal TotalPrice
        {
            get
            {
                return m_TotalPrice.GetDecimal();
            }
            set { m_TotalPrice.Value = value; }
        }
        /// <summary>
        /// Uses m_DocTotalTax, column "DoctTotalTax"; nothing in this class derives it from
        /// DocTotal or the rates.
        /// </summary>
        public decimal DocTotalTax
        {
            get
            {
                return m_DocTotalTax.GetDecimal();
            }
            set { m_DocTotalTax.Value = value; }
        }
        public decimal Coefficient
        {
            get
            {
                return m_Coefficient.GetDecimal();
            }
            set { m_Coefficient.Value = value; }
        }
        public decimal Quantity
        {
            get
            {
                return m_Quantity.GetDecimal();
            }
            set { m_Quantity.Value = value; }
        }
        /// <summary>
        /// Stored in the "ValueBDI" column through m_ValueBdi, separately from the BDI percentage;
        /// nothing in this class computes one from the other.
        /// </summary>
        public decimal ValueBDI
        {
            get
            {
                return m_ValueBdi.GetDecimal();
            }
            set { m_ValueBdi.Value = value; }
        }
        public decimal ValueSocialLaws
        {
            get
            {
                return m_ValueSocialLaws.GetDecimal();
            }
            set { m_ValueSocialLaws.Value = value; }
        }

        /// <summary>
        /// Plain integer column; nothing in this class links it to BudgetColor's LevelId.
        /// </summary>
        public int Level
        {
            get
            {
                return m_Level.GetInt32();
            }
            set { m_Level.Value = value; }
        }
        public string UnitMeasures
        {
            get
            {
                return m_UnitMeasures.GetString();
            }
            set { m_UnitMeasures.Value = value; }
        }
        public string UserName
        {
            get
            {
                return m_UserName.GetString();
            }
            set { m_UserName.Value = value; }
        }
        /// <summary>
        /// Mapped to the column "DateInc", and DataAlterLog to "DateAlter", both DbType.DateTime;
        /// unlike in BudgetLineConfig, no handler in this class assigns them.
        /// </summary>
        public DateTime DataIncLog
        {
            get
            {
                return m_DataIncLog.GetDateTime();
            }
            set { m_DataIncLog.Value = value; }
        }
        public DateTime DataAlterLog
        {
            get
            {
                return m_DataAlterLog.GetDateTime();
            }
            set { m_DataAlterLog.Value = value; }
        }
        /// <summary>
        /// Boolean column "WasDeleted"; Validate does not look at it, so a row flagged as deleted
        /// is validated like any other.
        /// </summary>
        public bool WasDeleted
        {
            get
            {
                return m_WasDeleted.GetBool();
            }
            set
            {
                m_WasDeleted.Value = value;
            }
        }

        #endregion

        #region Constructors and Method

        /// <summary>
        /// Table Definition
        /// </summary>
        public struct Definition
        {
            /// <summary>
            /// Initialized once with the struct's static fields and passed to the TableAdapter base
            /// by the constructor; Prefix.DefaultTableName produces the final table name from
            /// "Budget".
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("Budget");
        }

        /// <summary>
        /// Each field pairs a FieldsName column name with a FieldsDescription label; the fields are
        /// readonly, so properties only ever change their Value and never replace the field.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ParentId = new TableAdapterField(FieldsName.ParentId, FieldsDescription.ParentId, DbType.Int32);
        /// <summary>
        /// String columns use the overload that takes a length instead of a DbType: 20 for Version,
        /// 40 for BudgetCode, 20 for Mask and PrjCode, 120 for Description.
        /// </summary>
        private readonly TableAdapterField m_Version = new TableAdapterField(FieldsName.Version, FieldsDescription.Version, 20);
        private readonly TableAdapterField m_BudgetCode = new TableAdapterField(FieldsName.BudgetCode, FieldsDescription.BudgetCode, 40);
        private readonly TableAdapterField m_Mask = new TableAdapterField(FieldsName.Mask, FieldsDescription.Mask, 20);
        private readonly TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 120);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DoctTotal, FieldsDescription.DocTotal, DbType.Decimal);
        private readonly TableAdapterField m_DocTotalTax = new TableAdapterField(FieldsName.DoctTotalTax, FieldsDescription.DoctTotalTax, DbType.Decimal);
        private readonly TableAdapterField m_TotalPrice = new TableAdapterField(FieldsName.TotalPrice, FieldsDescription.TotalPrice, DbType.Decimal);
        private readonly TableAdapterField m_Coefficient = new TableAdapterField(FieldsName.Coefficient,FieldsDescription.Coefficient,DbType.Decimal);
        private readonly TableAdapterField m_BDI = new TableAdapterField(FieldsName.BDI, FieldsDescription.BDI, DbType.Decimal);
        private readonly TableAdapterField m_SocialLaws = new TableAdapterField(FieldsName.SocialLaws, FieldsDescription.SocialLaws, DbType.Decimal);
        private readonly TableAdapterField m_AdittionalRate = new TableAdapterField(FieldsName.AdittionalRate, FieldsDescription.AdittionalRate, DbType.Decimal);
        private readonly TableAdapterField m_ListPriceId = new TableAdapterField(FieldsName.ListPriceId, FieldsDescription.ListPriceId, DbType.Int32);
        private readonly TableAdapterField m_IndexCorrection = new TableAdapterField(FieldsName.IndexCorrection, FieldsDescription.IndexCorrection, DbType.Decimal);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        private readonly TableAdapterField m_PatternId = new TableAdapterField(FieldsName.PatternId, FieldsDescription.PatternId, DbType.Int32);
        /// <summary>
        /// Both ReferenceDate and RegistrationDate are declared DbType.Date, while the log dates
        /// further down use DbType.DateTime.
        /// </summary>
        private readonly TableAdapterField m_ReferenceDate = new TableAdapterField(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.Date);
        private readonly TableAdapterField m_RegistrationDate = new TableAdapterField(FieldsName.RegistrationDate, FieldsDescription.RegistrationDate, DbType.Date);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private readonly TableAdapterField m_BudgetTypeId = new TableAdapterField(FieldsName.BudgetTypeId, FieldsDescription.BudgetTypeId, DbType.Int32);
        private readonly TableAdapterField m_UnitPrice = new TableAdapterField(FieldsName.UnitPrice, FieldsDescription.UnitPrice, DbType.Decimal);
        private readonly TableAdapterField m_OriginTaskId = new TableAdapterField(FieldsName.OriginTaskId, FieldsDescription.OriginTaskId, DbType.Int32);
        private readonly TableAdapterField m_OriginBudgetId = new TableAdapterField(FieldsName.OriginBudgetId, FieldsDescription.OriginBudgetId, DbType.Int32);
        private readonly TableAdapterField m_UseLS = new TableAdapterField(FieldsName.UseLS, FieldsDescription.UseLS, DbType.Boolean);
        private readonly TableAdapterField m_UseBDI = new TableAdapterField(FieldsName.UseBDI, FieldsDescription.UseBDI, DbType.Boolean);
        private readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        private readonly TableAdapterField m_ValueBdi = new TableAdapterField(FieldsName.ValueBDI, FieldsDescription.ValueBDI, DbType.Decimal);
        private readonly TableAdapterField m_ValueSocialLaws = new TableAdapterField(FieldsName.ValueSocialLaws, FieldsDescription.ValueSocialLaws, DbType.Decimal);
        private readonly TableAdapterField m_Level = new TableAdapterField(FieldsName.Level, FieldsDescription.Level, DbType.Int32);
        private readonly TableAdapterField m_UnitMeasures = new TableAdapterField(FieldsName.UnitMeasures, FieldsDescription.UnitMeasures, 20);
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 200);
        private readonly TableAdapterField m_DataIncLog = new TableAdapterField(FieldsName.DateIncLog, FieldsDescription.DateIncLog, DbType.DateTime);
        private readonly TableAdapterField m_DataAlterLog = new TableAdapterField(FieldsName.DateAlterLog, FieldsDescription.DateAlterLog, DbType.DateTime);
        /// <summary>
        /// The description argument is FieldsDescription.WasDeleted.
        /// </summary>
        private readonly TableAdapterField m_WasDeleted = new TableAdapterField(FieldsName.WasDeleted, FieldsDescription.WasDeleted, DbType.Boolean);

        /// <summary>
        /// Fields Name.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Actual column names, used as the first TableAdapterField argument and as keys into
            /// Collumns. A few differ from their member names: ListPriceId is "ListNum",
            /// RegistrationDate is "RegstrationDate", DateIncLog is "DateInc", DateAlterLog is
            /// "DateAlter", and DocTotal's entry is DoctTotal.
            /// </summary>
            public static readonly string Id = "Id";
            public static readonly string ParentId = "ParentId";
            public static readonly string Version = "Version";
            public static readonly string BudgetCode = "BudgetCode";
            public static readonly string Mask = "Mask";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string Description = "Description";
            public static readonly string TotalPrice = "TotalPrice";
            public static readonly string DoctTotal = "DoctTotal";
            public static readonly string DoctTotalTax = "DoctTotalTax";
            public static readonly string BDI = "BDI";
            public static readonly string SocialLaws = "SocialLaws";
            public static readonly string AdittionalRate = "AdittionalRate";
            public static readonly string ListPriceId = "ListNum";
            public static readonly string IndexCorrection = "IndexCorrection";
            public static readonly string Status = "Status";
            public static readonly string PatternId = "PatternId";
            public static readonly string ReferenceDate = "ReferenceDate";
            public static readonly string RegistrationDate = "RegstrationDate";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string BudgetTypeId = "BudgetTypeId";
            public static readonly string UnitPrice = "UnitPrice";
            public static readonly string OriginBudgetId = "OriginBudgetId";
            public static readonly string OriginTaskId = "OriginTaskId";
            public static readonly string UseBDI = "UseBDI";
            public static readonly string UseLS = "UseLS";
            public static readonly string Coefficient = "Coefficient";
            public static readonly string Quantity = "Quantity";
            public static readonly string ValueBDI = "ValueBDI";
            public static readonly string ValueSocialLaws = "ValueSocialLaws";
            public static readonly string Level = "Level";
            public static readonly string UnitMeasures = "UnitMeasures";
            public static readonly string UserName = "UserName";
            public static readonly string DateIncLog = "DateInc";
            public static readonly string DateAlterLog = "DateAlter";
            public static readonly string WasDeleted = "WasDeleted";
        }

        /// <summary>
        /// Fields Description.
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Display labels passed as the second TableAdapterField argument; some, such as
            /// UseBDI, UseLS, UserName and WasDeleted, repeat the column name.
            /// </summary>
            public static readonly string Id = "Id";
            public static readonly string BudgetCode = "Código";
            public static readonly string ParentId = "Orçamento Pai";
            public static readonly string Version = "Version";
            public static readonly string Mask = "Máscara";
            public static readonly string PrjCode = "Projeto";
            public static readonly string Description = "Descrição";
            public static readonly string TotalPrice = "Total";
            public static readonly string DocTotal = "Total documento";
            public static readonly string DoctTotalTax = "Total document C/ taxas";
            public static readonly string BDI = "% BDI";
            public static readonly string SocialLaws = "% Leis Sociais";
            public static readonly string AdittionalRate = "Taxa adicional";
            public static readonly string ListPriceId = "Lista de Preços";
            public static readonly string IndexCorrection = "Índice de correção";
            public static readonly string Status = "Status";
            public static readonly string PatternId = "Padrão";
            public static readonly string ReferenceDate = "Data Referência";
            public static readonly string RegistrationDate = "Data Cadastro";
            public static readonly string CompanyId = "Empresa";
            public static readonly string BudgetTypeId = "Tipo";
            public static readonly string UnitPrice = "Preço Unitário";
            public static readonly string OriginBudgetId = "Orçamento Origem";
            public static readonly string OriginTaskId = "Tarefa Origem";
            public static readonly string UseBDI = "UseBDI";
            public static readonly string UseLS = "UseLS";
            public static readonly string Coefficient = "Coeficiente";
            public static readonly string Quantity = "Quantidade";
            public static readonly string ValueBDI = "Vlr. BDI";
            public static readonly string ValueSocialLaws = "Vlr. Leis Sociais";
            public static readonly string Level = "Nível";
            public static readonly string UnitMeasures = "UN";
            public static readonly string UserName = "UserName";
            public static readonly string DateIncLog = "Data Inclusão";
            public static readonly string DateAlterLog = "Data Alteração";
            public static readonly string WasDeleted = "WasDeleted";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Budget"/> class.
        /// </summary>
        public Budget()
            : base(Definition.TableName, true)
        {
            // Attached in the constructor, so every Budget instance validates on both add and
            // update without the caller opting in.
            OnBeforeAdd += Budget_OnBeforeAdd;
            OnBeforeUpdate += Budget_OnBeforeUpdate;
            // Makes a database call on every construction; the value is only a default the caller
            // can overwrite.
            ReferenceDate = DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        /// Update and add share the same Validate, so the same rules hold whether the row is new or
        /// existing; the event arguments are not used.
        /// </summary>
        private void Budget_OnBeforeUpdate(object Sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Identical to the update handler, so any rule added to Validate applies to inserts too.
        /// </summary>
        private void Budget_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Checks run in order and the first failure throws, so the caller sees one message at a
        /// time. Description is always required; the other three are required only for a root
        /// budget (ParentId 0). Example: ParentId 5, blank PrjCode, PatternId 0, blank Mask and
        /// Description "Fundação" passes; the same values with ParentId 0 fail with "Selecione um
        /// Projeto."
        /// </summary>
        private void Validate()
        {
            if (string.IsNullOrWhiteSpace(Description))
                throw new ArgumentException("A Descrição não pode ser vazia.");

            // Uses IsNullOrEmpty, so a PrjCode of only spaces passes this check, while Description
            // and Mask are tested with IsNullOrWhiteSpace.
            if (string.IsNullOrEmpty(PrjCode) && ParentId == 0)
                throw new ArgumentException("Selecione um Projeto.");

            // PatternId 0 counts as no pattern selected.
            if (PatternId == 0 && ParentId == 0)
                throw new ArgumentException("Selecione um Padrão.");

            if (string.IsNullOrWhiteSpace(Mask) && ParentId == 0)
                throw new ArgumentException("A Máscara não pode ser vazio.");
        }

        #endregion
    }
}
