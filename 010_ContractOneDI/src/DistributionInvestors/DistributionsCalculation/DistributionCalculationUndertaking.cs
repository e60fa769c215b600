/*
 * Maps one row of the per-undertaking distribution calculation table: the parent release id, the
 * undertaking, its calculation base, percent and value, the IRRF base flag, deductions, tax, net
 * value, and the last change date and user. Each column is a private TableAdapterField. Each
 * public property reads through that field's typed getter and writes to its Value, so the base
 * TableAdapter holds every assigned value. The constructor hooks the add, update and remove events
 * to line-handling methods. The copy constructor runs that wiring before copying values.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Text;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationUndertaking : TableAdapter
    {
        #region Campos.........: 
        /// <summary>
        /// This is the only field declared primary key and unique. It also takes the 11, 0
        /// arguments, which the other Int32 columns omit.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, isPrimaryKey: true, isUnique: true);
        private readonly TableAdapterField m_DistributionCalculationReleaseId = new TableAdapterField(FieldsName.DistributionCalculationReleaseId, FieldsDescription.DistributionCalculationReleaseId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, System.Data.DbType.Int32);
        /// <summary>
        /// This string column uses the overload that takes a size instead of a DbType; UserChange
        /// uses the same overload with 50.
        /// </summary>
        private readonly TableAdapterField m_UndertakingName = new TableAdapterField(FieldsName.UndertakingName, FieldsDescription.UndertakingName, 150);
        /// <summary>
        /// All six decimal columns take the same 18, 6 arguments, so the percent column is declared
        /// with the same shape as the amount columns.
        /// </summary>
        private readonly TableAdapterField m_CalculationBase = new TableAdapterField(FieldsName.CalculationBase, FieldsDescription.CalculationBase, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DistributionPercent = new TableAdapterField(FieldsName.DistributionPercent, FieldsDescription.DistributionPercent, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DistributionValue = new TableAdapterField(FieldsName.DistributionValue, FieldsDescription.DistributionValue, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_AddToIrrfBase = new TableAdapterField(FieldsName.AddToIrrfBase, FieldsDescription.AddToIrrfBase, System.Data.DbType.Boolean);
        private readonly TableAdapterField m_DeductionValue = new TableAdapterField(FieldsName.DeductionValue, FieldsDescription.DeductionValue, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_TaxValue = new TableAdapterField(FieldsName.TaxValue, FieldsDescription.TaxValue, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_NetValue = new TableAdapterField(FieldsName.NetValue, FieldsDescription.NetValue, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DateChange = new TableAdapterField(FieldsName.DateChange, FieldsDescription.DateChange, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_UserChange = new TableAdapterField(FieldsName.UserChange, FieldsDescription.UserChange, 50);
        #endregion

        #region Definições....:
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DistributionCalculationUndertaking");
        }

        /// <summary>
        /// These are the column keys given to each TableAdapterField. Changing a value here changes
        /// the name the field is built with, while the C# property names stay the same.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DistributionCalculationReleaseId = "DistributionCalculationReleaseId";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UndertakingName = "UndertakingName";
            public static readonly string CalculationBase = "CalculationBase";
            public static readonly string DistributionPercent = "DistributionPercent";
            public static readonly string DistributionValue = "DistributionValue";
            public static readonly string AddToIrrfBase = "AddToIrrfBase";
            public static readonly string DeductionValue = "DeductionValue";
            public static readonly string TaxValue = "TaxValue";
            public static readonly string NetValue = "NetValue";
            public static readonly string DateChange = "DateChange";
            public static readonly string UserChange = "UserChange";
        }

        /// <summary>
        /// Each label passes through i18n beside its key. Because the labels are static readonly,
        /// i18n runs once, when the struct is first used, and the stored text does not follow a
        /// later language change.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = i18n("Código");
            public static readonly string DistributionCalculationReleaseId = i18n("Apuração Lançamento");
            public static readonly string UndertakingId = i18n("Empreendimento");
            public static readonly string UndertakingName = i18n("Nome do Empreendimento");
            public static readonly string CalculationBase = i18n("Base de Cálculo");
            public static readonly string DistributionPercent = i18n("% Distribuição");
            public static readonly string DistributionValue = i18n("Valor a Distribuir");
            public static readonly string AddToIrrfBase = i18n("Adicionar na Base IRRF");
            public static readonly string DeductionValue = i18n("Deduções");
            public static readonly string TaxValue = i18n("Valor IRRF");
            public static readonly string NetValue = i18n("Líquido a Distribuir");
            public static readonly string DateChange = i18n("Data Alteração");
            public static readonly string UserChange = i18n("Usuário Alteração");
        }
        #endregion

        #region Construtores..: 
        /// <summary>
        /// The copy constructor chains here, so field initializers and event subscriptions are in
        /// place before any value is copied in.
        /// </summary>
        public DistributionCalculationUndertaking() : base(Definition.TableName, false)
        {
            // SaveLines runs after both inserts and updates, so both paths share one follow-up
            // step. FillLines is hooked to run before a removal, while the row still exists.
            OnAfterAdd += DistributionCalculationUndertaking_OnAfterAdd;
            OnAfterUpdate += DistributionCalculationUndertaking_OnAfterUpdate;
            OnBeforeRemove += DistributionCalculationUndertaking_OnBeforeRemove;
        }

        private void DistributionCalculationUndertaking_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        private void DistributionCalculationUndertaking_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        private void DistributionCalculationUndertaking_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillLines();
        }

        public void FillLines()
        {
        }

        private void SaveLines()
        {
        }

        /// <summary>
        /// this() runs first, so the new instance has its own event handlers subscribed before
        /// CopyBy copies values from the given instance.
        /// </summary>
        public DistributionCalculationUndertaking(DistributionCalculationUndertaking pDistributionCalculationUndertaking) : this()
        {
            CopyBy(pDistributionCalculationUndertaking);
        }
        #endregion

        #region Propriedades...:  
        /// <summary>
        /// The properties keep no state of their own. Reads go through the matching field's typed
        /// getter and writes set its Value, so the TableAdapterField is the single store for each
        /// column.
        /// </summary>
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int DistributionCalculationReleaseId { get => m_DistributionCalculationReleaseId.GetInt32(); set => m_DistributionCalculationReleaseId.Value = value; }
        public int UndertakingId { get => m_UndertakingId.GetInt32(); set => m_UndertakingId.Value = value; }
        public string UndertakingName { get => m_UndertakingName.GetString(); set => m_UndertakingName.Value = value; }
        public decimal CalculationBase { get => m_CalculationBase.GetDecimal(); set => m_CalculationBase.Value = value; }
        public decimal DistributionPercent { get => m_DistributionPercent.GetDecimal(); set => m_DistributionPercent.Value = value; }
        public decimal DistributionValue { get => m_DistributionValue.GetDecimal(); set => m_DistributionValue.Value = value; }
        public bool AddToIrrfBase { get => (bool)m_AddToIrrfBase.GetBoolean(); set => m_AddToIrrfBase.Value = value; }
        public decimal DeductionValue { get => m_DeductionValue.GetDecimal(); set => m_DeductionValue.Value = value; }
        public decimal TaxValue { get => m_TaxValue.GetDecimal(); set => m_TaxValue.Value = value; }
        public decimal NetValue { get => m_NetValue.GetDecimal(); set => m_NetValue.Value = value; }
        public DateTime DateChange { get => m_DateChange.GetDateTime(); set => m_DateChange.Value = value; }
        public string UserChange { get => m_UserChange.GetString(); set => m_UserChange.Value = value; }
        #endregion

        #region Métodos.......: 
        #endregion
    }
}
