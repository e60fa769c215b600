/*
 * Maps one distribution calculation record onto the table named by Definition.TableName. Each
 * column is a private readonly TableAdapterField, and each public property reads or writes that
 * field's Value, so the fields hold the data rather than the properties. The record owns a list of
 * DistributionCalculationRelease children whose lifecycle is tied to the parent by handlers
 * registered in the constructor. After an add or update, the children receive the parent's Id and
 * are saved through the base SaveLines. Before a remove, they are reloaded from the database.
 * FillLines can also be called directly to load them.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Text;
using ContractOne.Common;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculation : TableAdapter
    {
        #region Campos
        /// <summary>
        /// Id is the only field in this class passed the trailing arguments 11, 0, true, true;
        /// DocumentMap's DocEntry is declared with the same set.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, System.Data.DbType.Int32);
        /// <summary>
        /// String columns use the overload that takes one number after the description (100 here,
        /// 20 for CardCode, 50 for CalculationUser), while numeric and date columns pass a DbType
        /// instead.
        /// </summary>
        private readonly TableAdapterField m_ContractNumber = new TableAdapterField(FieldsName.ContractNumber, FieldsDescription.ContractNumber, 100);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 100);
        private readonly TableAdapterField m_ClassificationId = new TableAdapterField(FieldsName.ClassificationId, FieldsDescription.ClassificationId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ReferenceDate = new TableAdapterField(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, System.Data.DbType.DateTime);
        /// <summary>
        /// Every decimal column in this class passes DbType.Decimal followed by 18 and 6.
        /// </summary>
        private readonly TableAdapterField m_CalculationBase = new TableAdapterField(FieldsName.CalculationBase, FieldsDescription.CalculationBase, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DistributionPercent = new TableAdapterField(FieldsName.DistributionPercent, FieldsDescription.DistributionPercent, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DistributionBase = new TableAdapterField(FieldsName.DistributionBase, FieldsDescription.DistributionBase, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_FixedMinimumRent = new TableAdapterField(FieldsName.FixedMinimumRent, FieldsDescription.FixedMinimumRent, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_ReserveFundValue = new TableAdapterField(FieldsName.ReserveFundValue, FieldsDescription.ReserveFundValue, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DeductionValue = new TableAdapterField(FieldsName.DeductionValue, FieldsDescription.DeductionValue, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_TaxBaseValue = new TableAdapterField(FieldsName.TaxBaseValue, FieldsDescription.TaxBaseValue, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_TaxValue = new TableAdapterField(FieldsName.TaxValue, FieldsDescription.TaxValue, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_NetValue = new TableAdapterField(FieldsName.NetValue, FieldsDescription.NetValue, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_TransactionId = new TableAdapterField(FieldsName.TransactionId, FieldsDescription.TransactionId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CalculationDate = new TableAdapterField(FieldsName.CalculationDate, FieldsDescription.CalculationDate, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_CalculationUser = new TableAdapterField(FieldsName.CalculationUser, FieldsDescription.CalculationUser, 50);
        #endregion

        #region Construtor
        /// <summary>
        /// The release list is created before any handler is attached, so SaveLines and the ForEach
        /// calls in it find a list unless a caller later assigns null to
        /// DistributionCalculationsRelease.
        /// </summary>
        public DistributionCalculation() : base(Definition.TableName, false)
        {
            DistributionCalculationsRelease = new List<DistributionCalculationRelease>();

            // Add and update both route to SaveLines, so the children are written after every
            // parent save, whether the parent row was new or already existed.
            this.OnAfterAdd += new TableAdapterEventHandler(this.DistributionCalculation_OnAfterAdd);
            this.OnAfterUpdate += new TableAdapterEventHandler(this.DistributionCalculation_OnAfterUpdate);
            // Removal instead reloads the children first, so the list reflects the stored rows for
            // this Id rather than whatever in-memory list was assigned before the remove.
            this.OnBeforeRemove += new TableAdapterEventHandler(this.DistributionCalculation_OnBeforeRemove);
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Runs FillLines, which replaces DistributionCalculationsRelease with the rows currently
        /// stored for this Id.
        /// </summary>
        private void DistributionCalculation_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            this.FillLines();
        }
        private void DistributionCalculation_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        private void DistributionCalculation_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }
        #endregion

        #region Métodos e Funções
        /// <summary>
        /// Queries DistributionCalculationRelease rows whose DistributionCalculationId equals
        /// this.Id and replaces the whole list with the result, dropping any unsaved items. For
        /// example, with Id 7 the list becomes exactly the stored rows linked to 7.
        /// </summary>
        public void FillDistributionCalculationsRelease()
        {
            DistributionCalculationsRelease = DBContractOne.GetAll<DistributionCalculationRelease>(new KeyValuePair<string, object>(DistributionCalculationRelease.FieldsName.DistributionCalculationId, this.Id));
        }
        /// <summary>
        /// Carregar Todas as linhas
        /// </summary>
        public void FillLines()
        {
            this.FillDistributionCalculationsRelease();
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so the empty release list and the three
        /// event handlers exist on the copy before CopyBy runs.
        /// </summary>
        public DistributionCalculation(DistributionCalculation pDistributionCalculation) : this()
        {
            this.CopyBy(pDistributionCalculation);
        }
        /// <summary>
        /// Called only from the after-add and after-update handlers, so the Id copied below is the
        /// one the parent holds once its own save has run.
        /// </summary>
        private void SaveLines()
        {
            // Stamps every child with the parent's Id before saving. For example, if the add
            // leaves Id at 12, three new children that held 0 are all set to 12, so they are saved
            // linked to this record.
            this.DistributionCalculationsRelease.ForEach(c => c.DistributionCalculationId = this.Id);
            // The base overload receives the list and persists it; it is distinct from this
            // private parameterless SaveLines.
            base.SaveLines(this.DistributionCalculationsRelease);
            // Resets each child's StateRecord to Unchanged after the base save, so their state no
            // longer shows the changes that were just written.
            this.DistributionCalculationsRelease.ForEach(c => c.StateRecord = Obberel.DI.eState.Unchanged);
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Unlike the other properties, it has no TableAdapterField behind it and is a plain
        /// auto-property on the object.
        /// </summary>
        public int ExistErrorHist { get; set; }
        /// <summary>
        /// Id Primário da tabela
        /// </summary>
        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }
        public int ContractId
        {
            get => m_ContractId.GetInt32();
            set => m_ContractId.Value = value;
        }
        public string ContractNumber
        {
            get => m_ContractNumber.GetString();
            set => m_ContractNumber.Value = value;
        }
        public int ContractLineId
        {
            get => m_ContractLineId.GetInt32();
            set => m_ContractLineId.Value = value;
        }
        public int Status
        {
            get => m_Status.GetInt32();
            set => m_Status.Value = value;
        }
        /// <summary>
        /// Shares m_Status with Status. Setting StatusEnum stores (int)value, and Status then
        /// returns that same integer. Reading casts the stored integer back without checking that
        /// the enum defines it.
        /// </summary>
        public DistributionCalculationStatusEnum StatusEnum
        {
            get => (DistributionCalculationStatusEnum)m_Status.GetInt32();
            set => m_Status.Value = (int)value;
        }
        public string CardCode
        {
            get => m_CardCode.GetString();
            set => m_CardCode.Value = value;
        }
        public string CardName
        {
            get => m_CardName.GetString();
            set => m_CardName.Value = value;
        }
        public int ClassificationId
        {
            get => m_ClassificationId.GetInt32();
            set => m_ClassificationId.Value = value;
        }
        public DateTime ReferenceDate
        {
            get => m_ReferenceDate.GetDateTime();
            set => m_ReferenceDate.Value = value;
        }
        public decimal CalculationBase
        {
            get => m_CalculationBase.GetDecimal();
            set => m_CalculationBase.Value = value;
        }
        public decimal DistributionPercent
        {
            get => m_DistributionPercent.GetDecimal();
            set => m_DistributionPercent.Value = value;
        }
        public decimal DistributionBase
        {
            get => m_DistributionBase.GetDecimal();
            set => m_DistributionBase.Value = value;
        }
        public decimal FixedMinimumRent
        {
            get => m_FixedMinimumRent.GetDecimal();
            set => m_FixedMinimumRent.Value = value;
        }
        public decimal ReserveFundValue
        {
            get => m_ReserveFundValue.GetDecimal();
            set => m_ReserveFundValue.Value = value;
        }
        public decimal DeductionValue
        {
            get => m_DeductionValue.GetDecimal();
            set => m_DeductionValue.Value = value;
        }
        public decimal TaxBaseValue
        {
            get => m_TaxBaseValue.GetDecimal();
            set => m_TaxBaseValue.Value = value;
        }
        public decimal TaxValue
        {
            get => m_TaxValue.GetDecimal();
            set => m_TaxValue.Value = value;
        }
        public decimal NetValue
        {
            get => m_NetValue.GetDecimal();
            set => m_NetValue.Value = value;
        }
        public int TransactionId
        {
            get => m_TransactionId.GetInt32();
            set => m_TransactionId.Value = value;
        }
        public DateTime CalculationDate
        {
            get => m_CalculationDate.GetDateTime();
            set => m_CalculationDate.Value = value;
        }
        public string CalculationUser
        {
            get => m_CalculationUser.GetString();
            set => m_CalculationUser.Value = value;
        }
        /// <summary>
        /// Linhas da tabela
        /// </summary>
        public List<DistributionCalculationRelease> DistributionCalculationsRelease { get; set; }
        #endregion

        #region  Nomes e Descrições
        /// <summary>
        /// TableName is computed once through Prefix.DefaultTableName when the struct's statics
        /// first initialize, and the constructor passes it to the base.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DistributionCalculation");
        }
        /// <summary>
        /// Column names used when declaring the fields above; the release filter in
        /// FillDistributionCalculationsRelease uses DistributionCalculationRelease's own FieldsName
        /// instead.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string ContractNumber = "ContractNumber";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string Status = "Status";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string ClassificationId = "ClassificationId";
            public static readonly string ReferenceDate = "ReferenceDate";
            public static readonly string CalculationBase = "CalculationBase";
            public static readonly string DistributionPercent = "DistributionPercent";
            public static readonly string DistributionBase = "DistributionBase";
            public static readonly string FixedMinimumRent = "FixedMinimumRent";
            public static readonly string ReserveFundValue = "ReserveFundValue";
            public static readonly string DeductionValue = "DeductionValue";
            public static readonly string TaxBaseValue = "TaxBaseValue";
            public static readonly string TaxValue = "TaxValue";
            public static readonly string NetValue = "NetValue";
            public static readonly string TransactionId = "TransactionId";
            public static readonly string CalculationDate = "CalculationDate";
            public static readonly string CalculationUser = "CalculationUser";
        }
        /// <summary>
        /// Labels pass through LanguageExtension.i18n once, when these static readonly fields
        /// initialize; later reads return the stored strings.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string ContractId = LanguageExtension.i18n("Contrato");
            public static readonly string ContractNumber = LanguageExtension.i18n("Nº Contrato");
            public static readonly string ContractLineId = LanguageExtension.i18n("Contrato Linha");
            public static readonly string Status = LanguageExtension.i18n("Status");
            /// <summary>
            /// CardCode is the one description here assigned as a literal instead of going through
            /// LanguageExtension.i18n.
            /// </summary>
            public static readonly string CardCode = "Nº PN";
            public static readonly string CardName = LanguageExtension.i18n("Nome do PN");
            public static readonly string ClassificationId = LanguageExtension.i18n("Classificação");
            public static readonly string ReferenceDate = LanguageExtension.i18n("Data Referência");
            public static readonly string CalculationBase = LanguageExtension.i18n("Base de Cálculo");
            public static readonly string DistributionPercent = LanguageExtension.i18n("% Distribuição");
            public static readonly string DistributionBase = LanguageExtension.i18n("Base a Distribuir");
            public static readonly string FixedMinimumRent = LanguageExtension.i18n("Aluguel Mínimo / Fixo");
            public static readonly string ReserveFundValue = LanguageExtension.i18n("Fundo de Reserva");
            public static readonly string DeductionValue = LanguageExtension.i18n("Deduções");
            public static readonly string TaxBaseValue = LanguageExtension.i18n("Base IRRF");
            public static readonly string TaxValue = LanguageExtension.i18n("Valor IRRF");
            public static readonly string NetValue = LanguageExtension.i18n("Líquido a Distribuir");
            public static readonly string TransactionId = LanguageExtension.i18n("Nº Lançamento");
            public static readonly string CalculationDate = LanguageExtension.i18n("Data de Apuração");
            public static readonly string CalculationUser = LanguageExtension.i18n("Usuário");
        }
        #endregion
    }
}
