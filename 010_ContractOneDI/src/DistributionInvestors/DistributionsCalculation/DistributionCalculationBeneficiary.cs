/*
 * Maps one row of the per-beneficiary distribution calculation table onto typed properties. Each
 * property is backed by a TableAdapterField that pairs a column name from FieldsName with a
 * caption from FieldsDescription and a DbType or a number. Callers read and write the row only
 * through these properties, which convert to and from the field's stored value. The constructor
 * attaches handlers to the base's events: SaveLines runs after a row is added or updated, and
 * FillLines runs before a row is removed. The copy constructor first builds that same event
 * wiring, then hands the source instance to CopyBy.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    /// <summary>
    /// One instance stands for one row, holding several groups of columns side by side: the owner
    /// columns prefixed Property, the beneficiary columns prefixed Beneficiary or Benef, the branch
    /// columns prefixed UndertakingBpl, the Irrf-prefixed columns, and the order and document
    /// links. Every column is a plain stored value, so any consistency between related columns has
    /// to come from whoever sets them.
    /// </summary>
    public class DistributionCalculationBeneficiary : TableAdapter
    {

        #region Nomes
        /// <summary>
        /// The base constructor receives the value computed by Prefix.DefaultTableName, not the
        /// bare literal, so code that names this table should use Definition.TableName to match
        /// what the adapter was built with.
        /// </summary>
        public struct Definition
        {
            /// <summary>
            /// Evaluated once, when the struct's statics are first initialised, and then kept for
            /// the life of the process.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DistributionCalculationBeneficiary");
        }

        /// <summary>
        /// Each string here equals the name of the property it backs, and each one is the first
        /// argument of the matching field constructor below, so this struct is the single place
        /// where column names are spelled.
        /// </summary>
        public struct FieldsName
        {
            public readonly static string Id = "Id";
            public readonly static string DistributionCalculationUnitId = "DistributionCalculationUnitId";
            public readonly static string DistributionReleaseTypeId = "DistributionReleaseTypeId";
            public readonly static string PropertyId = "PropertyId";
            public readonly static string PropertyCode = "PropertyCode";
            public readonly static string PropertyName = "PropertyName";
            public readonly static string PropertyPercent = "PropertyPercent";
            public readonly static string PropertyValue = "PropertyValue";
            public readonly static string BeneficiaryId = "BeneficiaryId";
            public readonly static string BeneficiaryCode = "BeneficiaryCode";
            public readonly static string BeneficiaryName = "BeneficiaryName";
            public readonly static string UndertakingBplId = "UndertakingBplId";
            public readonly static string UndertakingBplName = "UndertakingBplName";
            public readonly static string BenefIsPhysicalPerson = "BenefIsPhysicalPerson";
            public readonly static string BenefIsInternationalPerson = "BenefIsInternationalPerson";
            public readonly static string BeneficiaryPercent = "BeneficiaryPercent";
            public readonly static string BeneficiaryValue = "BeneficiaryValue";
            public readonly static string AccrualsValues = "AccrualsValues";
            public readonly static string FixedMinimumRent = "FixedMinimumRent";
            public readonly static string ReserveFundValue = "ReserveFundValue";
            public readonly static string AddToIrrfBase = "AddToIrrfBase";
            public readonly static string IrrfOrigin = "IrrfOrigin";
            public readonly static string IrrfExemptAmount = "IrrfExemptAmount";
            public readonly static string IrrfBaseValue = "IrrfBaseValue";
            public readonly static string IrrfRate = "IrrfRate";
            public readonly static string IrrfAmount = "IrrfAmount";
            public readonly static string DeductionsValue = "DeductionsValue";
            public readonly static string NetValue = "NetValue";
            public readonly static string OrderType = "OrderType";
            public readonly static string OrderEntry = "OrderEntry";
            public readonly static string DocType = "DocType";
            public readonly static string DocEntry = "DocEntry";
            public readonly static string DateChange = "DateChange";
            public readonly static string UserChange = "UserChange";
        }

        /// <summary>
        /// Every caption except none here goes through LanguageExtension.i18n, and because these
        /// are static readonly fields, whatever i18n returns on first use of the struct is kept
        /// from then on rather than looked up again per call.
        /// </summary>
        public struct FieldsDescription
        {
            public readonly static string Id = LanguageExtension.i18n("Código");
            public readonly static string DistributionCalculationUnitId = LanguageExtension.i18n("Cod. Lançamento por Unidade");
            public readonly static string DistributionReleaseTypeId = LanguageExtension.i18n("Cod. Tipo de Lançamento");
            public readonly static string PropertyId = LanguageExtension.i18n("Cod. Proprietário");
            public readonly static string PropertyCode = LanguageExtension.i18n("Proprietário");
            public readonly static string PropertyName = LanguageExtension.i18n("Nome do Proprietário");
            public readonly static string PropertyPercent = LanguageExtension.i18n("% Proprietário");
            public readonly static string PropertyValue = LanguageExtension.i18n("Valor do Proprietário");
            public readonly static string BeneficiaryId = LanguageExtension.i18n("Cod. Beneficiário");
            public readonly static string BeneficiaryCode = LanguageExtension.i18n("Beneficiário");
            public readonly static string BenefIsPhysicalPerson = LanguageExtension.i18n("Benef. Pessoa Física");
            public readonly static string BenefIsInternationalPerson = LanguageExtension.i18n("Benef. Pessoa Física Internacional");
            public readonly static string BeneficiaryName = LanguageExtension.i18n("Nome do Beneficiário");
            public readonly static string UndertakingBplId = LanguageExtension.i18n("Cod. Filial");
            public readonly static string UndertakingBplName = LanguageExtension.i18n("Filial");
            public readonly static string BeneficiaryPercent = LanguageExtension.i18n("% Beneficiário");
            public readonly static string BeneficiaryValue = LanguageExtension.i18n("Valor Beneficiário");
            public readonly static string AccrualsValues = LanguageExtension.i18n("Valores de Acréscimos");
            public readonly static string FixedMinimumRent = LanguageExtension.i18n("Valor Aluguel Mínimo / Fixo");
            public readonly static string ReserveFundValue = LanguageExtension.i18n("Valor Fundo Reserva");
            public readonly static string AddToIrrfBase = LanguageExtension.i18n("Adicionar na Base IRRF");
            public readonly static string IrrfOrigin = LanguageExtension.i18n("Origem IRRF");
            public readonly static string IrrfExemptAmount = LanguageExtension.i18n("Valor Isento IRRF");
            public readonly static string IrrfBaseValue = LanguageExtension.i18n("Base IRRF");
            public readonly static string IrrfRate = LanguageExtension.i18n("% IRRF");
            public readonly static string IrrfAmount = LanguageExtension.i18n("Valor do IRRF");
            public readonly static string DeductionsValue = LanguageExtension.i18n("Valor Deduções");
            public readonly static string NetValue = LanguageExtension.i18n("Valor Líquido");
            public readonly static string OrderType = LanguageExtension.i18n("Tipo Pedido");
            public readonly static string OrderEntry = LanguageExtension.i18n("Nº Pedido");
            public readonly static string DocType = LanguageExtension.i18n("Tipo Documento");
            public readonly static string DocEntry = LanguageExtension.i18n("Nº Documento");
            public readonly static string DateChange = LanguageExtension.i18n("Data Alteração");
            public readonly static string UserChange = LanguageExtension.i18n("Usuário Alteração");
        }
        #endregion

        /// <summary>
        /// Id is the only field built with the seven-argument constructor; the other Int32 fields
        /// pass just name, caption and DbType, so anything special about the key column comes from
        /// those extra arguments alone.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DistributionCalculationUnitId = new TableAdapterField(FieldsName.DistributionCalculationUnitId, FieldsDescription.DistributionCalculationUnitId, DbType.Int32);
        private readonly TableAdapterField m_DistributionReleaseTypeId = new TableAdapterField(FieldsName.DistributionReleaseTypeId, FieldsDescription.DistributionReleaseTypeId, DbType.Int32);
        private readonly TableAdapterField m_PropertyId = new TableAdapterField(FieldsName.PropertyId, FieldsDescription.PropertyId, DbType.Int32);
        /// <summary>
        /// String-valued columns use the three-argument form, with a number in place of a DbType,
        /// and that number varies by column: 30 for the codes, 150 for the names, 100 for the
        /// branch name and 50 for UserChange.
        /// </summary>
        private readonly TableAdapterField m_PropertyCode = new TableAdapterField(FieldsName.PropertyCode, FieldsDescription.PropertyCode, 30);
        private readonly TableAdapterField m_PropertyName = new TableAdapterField(FieldsName.PropertyName, FieldsDescription.PropertyName, 150);
        /// <summary>
        /// Every decimal column in this class passes the same 18 and 6 after DbType.Decimal, so a
        /// new amount column declared the same way stays in line with the others.
        /// </summary>
        private readonly TableAdapterField m_PropertyPercent = new TableAdapterField(FieldsName.PropertyPercent, FieldsDescription.PropertyPercent, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_PropertyValue = new TableAdapterField(FieldsName.PropertyValue, FieldsDescription.PropertyValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_BeneficiaryCode = new TableAdapterField(FieldsName.BeneficiaryCode, FieldsDescription.BeneficiaryCode, 30);
        private readonly TableAdapterField m_BeneficiaryId = new TableAdapterField(FieldsName.BeneficiaryId, FieldsDescription.BeneficiaryId, DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryName = new TableAdapterField(FieldsName.BeneficiaryName, FieldsDescription.BeneficiaryName, 150);
        private readonly TableAdapterField m_UndertakingBplId = new TableAdapterField(FieldsName.UndertakingBplId, FieldsDescription.UndertakingBplId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingBplName = new TableAdapterField(FieldsName.UndertakingBplName, FieldsDescription.UndertakingBplName, 100);
        /// <summary>
        /// The two Boolean person flags and AddToIrrfBase are the only DbType.Boolean fields; each
        /// is read through a bool getter in its property.
        /// </summary>
        private readonly TableAdapterField m_BenefIsPhysicalPerson = new TableAdapterField(FieldsName.BenefIsPhysicalPerson, FieldsDescription.BenefIsPhysicalPerson, DbType.Boolean);
        private readonly TableAdapterField m_BenefIsInternationalPerson = new TableAdapterField(FieldsName.BenefIsInternationalPerson, FieldsDescription.BenefIsInternationalPerson, DbType.Boolean);
        private readonly TableAdapterField m_BeneficiaryPercent = new TableAdapterField(FieldsName.BeneficiaryPercent, FieldsDescription.BeneficiaryPercent, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_BeneficiaryValue = new TableAdapterField(FieldsName.BeneficiaryValue, FieldsDescription.BeneficiaryValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_AccrualsValues = new TableAdapterField(FieldsName.AccrualsValues, FieldsDescription.AccrualsValues, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_ReserveFundValue = new TableAdapterField(FieldsName.ReserveFundValue, FieldsDescription.ReserveFundValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_AddToIrrfBase = new TableAdapterField(FieldsName.AddToIrrfBase, FieldsDescription.AddToIrrfBase, DbType.Boolean);
        private readonly TableAdapterField m_FixedMinimumRent = new TableAdapterField(FieldsName.FixedMinimumRent, FieldsDescription.FixedMinimumRent, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_IrrfOrigin = new TableAdapterField(FieldsName.IrrfOrigin, FieldsDescription.IrrfOrigin, DbType.Int32);
        private readonly TableAdapterField m_IrrfExemptAmount = new TableAdapterField(FieldsName.IrrfExemptAmount, FieldsDescription.IrrfExemptAmount, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_IrrfBaseValue = new TableAdapterField(FieldsName.IrrfBaseValue, FieldsDescription.IrrfBaseValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_IrrfRate = new TableAdapterField(FieldsName.IrrfRate, FieldsDescription.IrrfRate, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_IrrfAmount = new TableAdapterField(FieldsName.IrrfAmount, FieldsDescription.IrrfAmount, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DeductionsValue = new TableAdapterField(FieldsName.DeductionsValue, FieldsDescription.DeductionsValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_NetValue = new TableAdapterField(FieldsName.NetValue, FieldsDescription.NetValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_OrderType = new TableAdapterField(FieldsName.OrderType, FieldsDescription.OrderType, DbType.Int32);
        private readonly TableAdapterField m_OrderEntry = new TableAdapterField(FieldsName.OrderEntry, FieldsDescription.OrderEntry, DbType.Int32);
        private readonly TableAdapterField m_DocType = new TableAdapterField(FieldsName.DocType, FieldsDescription.DocType, DbType.Int32);
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private readonly TableAdapterField m_DateChange = new TableAdapterField(FieldsName.DateChange, FieldsDescription.DateChange, DbType.DateTime);
        private readonly TableAdapterField m_UserChange = new TableAdapterField(FieldsName.UserChange, FieldsDescription.UserChange, 50);

        /// <summary>
        /// The false passed with the table name goes to the TableAdapter base unchanged. The
        /// handlers are attached with +=, so each instance gets its own subscription here, and any
        /// handler another caller adds later runs in addition to these rather than replacing them.
        /// </summary>
        public DistributionCalculationBeneficiary() : base(Definition.TableName, false)
        {
            OnAfterAdd += new TableAdapterEventHandler(DistributionCalculationBeneficiary_OnAfterAdd);
            OnAfterUpdate += new TableAdapterEventHandler(DistributionCalculationBeneficiary_OnAfterUpdate);
            OnBeforeRemove += new TableAdapterEventHandler(DistributionCalculationBeneficiary_OnBeforeRemove);
        }

        /// <summary>
        /// Attached to OnAfterAdd, so SaveLines runs once the add step has happened rather than
        /// before it; the update handler below calls the same method, so added rows and updated
        /// rows go down one path.
        /// </summary>
        private void DistributionCalculationBeneficiary_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }
        /// <summary>
        /// Attached to OnAfterUpdate and sharing SaveLines with the add handler, so a change to
        /// what SaveLines does affects both operations at once.
        /// </summary>
        private void DistributionCalculationBeneficiary_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        /// <summary>
        /// Attached to OnBeforeRemove instead of an after-remove event, so FillLines runs while the
        /// row is still there; moving this to an event raised after removal would run it once the
        /// row is gone.
        /// </summary>
        private void DistributionCalculationBeneficiary_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillLines();
        }

        #region Log Change
        /// <summary>
        /// Public, unlike SaveLines, so besides being reached through the remove handler it can
        /// also be called directly by other code.
        /// </summary>
        public void FillLines()
        {
        }
        /// <summary>
        /// Private, and called only from the add and update handlers above.
        /// </summary>
        private void SaveLines()
        {
        }
        #endregion
        /// <summary>
        /// Chaining to this() first means the copy gets the table name and all three event
        /// subscriptions before CopyBy is handed the source instance, so a copied object reacts to
        /// add, update and remove the same way a new one does.
        /// </summary>
        public DistributionCalculationBeneficiary(DistributionCalculationBeneficiary pDistributionCalculationBeneficiary) : this()
        {
            CopyBy(pDistributionCalculationBeneficiary);
        }

        /// <summary>
        /// Like every property in this class, it keeps no state of its own: the getter reads the
        /// field through its typed getter and the setter assigns the field's Value, so the value
        /// lives in the TableAdapterField.
        /// </summary>
        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        /// <summary>
        /// Holds the id of the per-unit calculation entry this beneficiary row hangs from; it is
        /// stored as given, and no check in this class ties it to an existing row.
        /// </summary>
        public int DistributionCalculationUnitId
        {
            get => m_DistributionCalculationUnitId.GetInt32();
            set => m_DistributionCalculationUnitId.Value = value;
        }

        public int DistributionReleaseTypeId
        {
            get => m_DistributionReleaseTypeId.GetInt32();
            set => m_DistributionReleaseTypeId.Value = value;
        }

        public int PropertyId
        {
            get => m_PropertyId.GetInt32();
            set => m_PropertyId.Value = value;
        }

        public string PropertyCode
        {
            get => m_PropertyCode.GetString();
            set => m_PropertyCode.Value = value;
        }

        public string PropertyName
        {
            get => m_PropertyName.GetString();
            set => m_PropertyName.Value = value;
        }

        /// <summary>
        /// PropertyPercent and PropertyValue are independent columns; setting one never changes the
        /// other, and the same holds for BeneficiaryPercent and BeneficiaryValue.
        /// </summary>
        public decimal PropertyPercent
        {
            get => m_PropertyPercent.GetDecimal();
            set => m_PropertyPercent.Value = value;
        }

        public decimal PropertyValue
        {
            get => m_PropertyValue.GetDecimal();
            set => m_PropertyValue.Value = value;
        }

        public int BeneficiaryId
        {
            get => m_BeneficiaryId.GetInt32();
            set => m_BeneficiaryId.Value = value;
        }

        public string BeneficiaryCode
        {
            get => m_BeneficiaryCode.GetString();
            set => m_BeneficiaryCode.Value = value;
        }

        public string BeneficiaryName
        {
            get => m_BeneficiaryName.GetString();
            set => m_BeneficiaryName.Value = value;
        }

        public int UndertakingBplId
        {
            get => m_UndertakingBplId.GetInt32();
            set => m_UndertakingBplId.Value = value;
        }

        public string UndertakingBplName
        {
            get => m_UndertakingBplName.GetString();
            set => m_UndertakingBplName.Value = value;
        }

        /// <summary>
        /// The two person flags are separate columns, so both can be true or both false at once;
        /// this class enforces no combination between them.
        /// </summary>
        public bool BenefIsPhysicalPerson
        {
            get => m_BenefIsPhysicalPerson.GetBool();
            set => m_BenefIsPhysicalPerson.Value = value;
        }

        public bool BenefIsInternationalPerson
        {
            get => m_BenefIsInternationalPerson.GetBool();
            set => m_BenefIsInternationalPerson.Value = value;
        }

        public decimal BeneficiaryPercent
        {
            get => m_BeneficiaryPercent.GetDecimal();
            set => m_BeneficiaryPercent.Value = value;
        }

        public decimal BeneficiaryValue
        {
            get => m_BeneficiaryValue.GetDecimal();
            set => m_BeneficiaryValue.Value = value;
        }

        public decimal AccrualsValues
        {
            get => m_AccrualsValues.GetDecimal();
            set => m_AccrualsValues.Value = value;
        }

        public decimal ReserveFundValue
        {
            get => m_ReserveFundValue.GetDecimal();
            set => m_ReserveFundValue.Value = value;
        }

        public bool AddToIrrfBase
        {
            get => m_AddToIrrfBase.GetBoolean();
            set => m_AddToIrrfBase.Value = value;
        }

        public decimal FixedMinimumRent
        {
            get => m_FixedMinimumRent.GetDecimal();
            set => m_FixedMinimumRent.Value = value;
        }

        /// <summary>
        /// Stored as a plain int with no enum or range check in this class, so any value assigned
        /// is kept as is.
        /// </summary>
        public int IrrfOrigin
        {
            get => m_IrrfOrigin.GetInt32();
            set => m_IrrfOrigin.Value = value;
        }

        /// <summary>
        /// IrrfExemptAmount, IrrfBaseValue, IrrfRate and IrrfAmount are stored separately; nothing
        /// here derives the base or the amount from the others, so changing the rate leaves
        /// IrrfAmount as it was.
        /// </summary>
        public decimal IrrfExemptAmount
        {
            get => m_IrrfExemptAmount.GetDecimal();
            set => m_IrrfExemptAmount.Value = value;
        }

        public decimal IrrfBaseValue
        {
            get => m_IrrfBaseValue.GetDecimal();
            set => m_IrrfBaseValue.Value = value;
        }

        public decimal IrrfRate
        {
            get => m_IrrfRate.GetDecimal();
            set => m_IrrfRate.Value = value;
        }

        public decimal IrrfAmount
        {
            get => m_IrrfAmount.GetDecimal();
            set => m_IrrfAmount.Value = value;
        }

        public decimal DeductionsValue
        {
            get => m_DeductionsValue.GetDecimal();
            set => m_DeductionsValue.Value = value;
        }

        /// <summary>
        /// Stored exactly as assigned; it is not recomputed when BeneficiaryValue, DeductionsValue
        /// or IrrfAmount change, so whoever sets those must set this too.
        /// </summary>
        public decimal NetValue
        {
            get => m_NetValue.GetDecimal();
            set => m_NetValue.Value = value;
        }

        /// <summary>
        /// OrderType with OrderEntry, and DocType with DocEntry, form type-plus-number pairs whose
        /// halves are set separately, so a caller filling one pair sets both halves itself.
        /// </summary>
        public int OrderType
        {
            get => m_OrderType.GetInt32();
            set => m_OrderType.Value = value;
        }

        public int OrderEntry
        {
            get => m_OrderEntry.GetInt32();
            set => m_OrderEntry.Value = value;
        }

        public int DocType
        {
            get => m_DocType.GetInt32();
            set => m_DocType.Value = value;
        }

        public int DocEntry
        {
            get => m_DocEntry.GetInt32();
            set => m_DocEntry.Value = value;
        }

        /// <summary>
        /// Within this class DateChange and UserChange are only written through their setters, so
        /// the change timestamp and user are whatever the caller assigns.
        /// </summary>
        public DateTime DateChange
        {
            get => m_DateChange.GetDateTime();
            set => m_DateChange.Value = value;
        }

        public string UserChange
        {
            get => m_UserChange.GetString();
            set => m_UserChange.Value = value;
        }
    }
}
