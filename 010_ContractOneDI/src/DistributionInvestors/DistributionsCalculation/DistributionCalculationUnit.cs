/*
 * Maps one distribution calculation unit row onto a table adapter and owns the list of
 * DistributionCalculationBeneficiary records that belong to it. Reading and writing go through
 * TableAdapterField objects exposed as typed properties. After the unit is added or updated,
 * SaveLines copies the unit's Id onto every beneficiary, passes the list to the base SaveLines and
 * marks each beneficiary with eState.None. Before the unit is removed, FillLines reloads the
 * beneficiaries from the database by that Id, replacing whatever the list held in memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    /// <summary>
    /// Besides the after-add and after-update hooks, this class also hooks removal, so its child
    /// list is refreshed from storage just before a delete.
    /// </summary>
    public class DistributionCalculationUnit : TableAdapter
    {
        #region Bases

        public struct Definition
        {
            /// <summary>
            /// Built by passing the bare name to Prefix.DefaultTableName and handed to the base
            /// constructor, so changing it changes the table this class reads and writes.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DistributionCalculationUnit");
        }

        /// <summary>
        /// Column names for the fields below. Next to its ids, the row also stores names and codes
        /// as their own columns: ReleaseTypeDescription, UndertakingName, UndertakingBplName and
        /// UndertakingProductCode.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DistributionCalculationReleaseId = "DistributionCalculationReleaseId";
            public static readonly string DistributionReleaseTypeId = "DistributionReleaseTypeId";
            public static readonly string ReleaseTypeDescription = "ReleaseTypeDescription";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UndertakingName = "UndertakingName";
            public static readonly string UndertakingBplId = "UndertakingBplId";
            public static readonly string UndertakingBplName = "UndertakingBplName";
            public static readonly string UndertakingProductId = "UndertakingProductId";
            public static readonly string UndertakingProductCode = "UndertakingProductCode";
            public static readonly string CalculationWeight = "CalculationWeight";
            public static readonly string WeightValue = "WeightValue";
            public static readonly string DistributionValue = "DistributionValue";
            public static readonly string AccrualsValues = "AccrualsValues";
            public static readonly string AddToIrrfBase = "AddToIrrfBase";
            public static readonly string IrrfExemptAmount = "IrrfExemptAmount";
            public static readonly string DistributionTaxBase = "DistributionTaxBase";
            public static readonly string DistributionTaxAmount = "DistributionTaxAmount";
            public static readonly string DistributionNetValue = "DistributionNetValue";
            public static readonly string DateChange = "DateChange";
            public static readonly string UserChange = "UserChange";
        }

        /// <summary>
        /// Display labels for the same columns. Each i18n call runs once, when these statics are
        /// first initialized, so a label keeps the text returned at that moment.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string DistributionCalculationReleaseId = "Cod. Lançamento da Distribuição".i18n();
            public static readonly string DistributionReleaseTypeId = "Cod. Tipo de Lançamento".i18n();
            public static readonly string ReleaseTypeDescription = "Tipo de Lançamento".i18n();
            public static readonly string UndertakingId = "Cod. Empreendimento".i18n();
            public static readonly string UndertakingName = "Empreendimento".i18n();
            public static readonly string UndertakingBplId = "Cod. Filial".i18n();
            public static readonly string UndertakingBplName = "Filial".i18n();
            public static readonly string UndertakingProductId = "Unidade Id".i18n();
            public static readonly string UndertakingProductCode = "Cod. Unidade".i18n();
            public static readonly string CalculationWeight = "Peso da Distribuição".i18n();
            public static readonly string WeightValue = "Valor Por Peso".i18n();
            public static readonly string DistributionValue = "Valor Distribuição".i18n();
            public static readonly string AccrualsValues = "Valores de Acréscimos".i18n();
            public static readonly string AddToIrrfBase = "Adicionar na Base IRRF".i18n();
            public static readonly string IrrfExemptAmount = "Valor Isento IRRF".i18n();
            public static readonly string DistributionTaxBase = "Base IRRF".i18n();
            public static readonly string DistributionTaxAmount = "Valor IRRF".i18n();
            public static readonly string DistributionNetValue = "Valor Liq. Distribuição".i18n();
            public static readonly string DateChange = "Data Alteração".i18n();
            public static readonly string UserChange = "Usuário Alteração".i18n();
        }

        #endregion

        /// <summary>
        /// Id is the only field declared with the extra arguments 11, 0 and two true flags,
        /// matching the Id declaration in the event class.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DistributionCalculationReleaseId = new TableAdapterField(FieldsName.DistributionCalculationReleaseId, FieldsDescription.DistributionCalculationReleaseId, DbType.Int32);
        private readonly TableAdapterField m_DistributionReleaseTypeId = new TableAdapterField(FieldsName.DistributionReleaseTypeId, FieldsDescription.DistributionReleaseTypeId, DbType.Int32);
        private readonly TableAdapterField m_ReleaseTypeDescription = new TableAdapterField(FieldsName.ReleaseTypeDescription, FieldsDescription.ReleaseTypeDescription, 100);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingName = new TableAdapterField(FieldsName.UndertakingName, FieldsDescription.UndertakingName, 150);
        private readonly TableAdapterField m_UndertakingBplId = new TableAdapterField(FieldsName.UndertakingBplId, FieldsDescription.UndertakingBplId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingBplName = new TableAdapterField(FieldsName.UndertakingBplName, FieldsDescription.UndertakingBplName, 100);
        private readonly TableAdapterField m_UndertakingProductId = new TableAdapterField(FieldsName.UndertakingProductId, FieldsDescription.UndertakingProductId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingProductCode = new TableAdapterField(FieldsName.UndertakingProductCode, FieldsDescription.UndertakingProductCode, 30);
        /// <summary>
        /// Every decimal column in this class, from CalculationWeight down to DistributionNetValue,
        /// is declared with 18 and 6.
        /// </summary>
        private readonly TableAdapterField m_CalculationWeight = new TableAdapterField(FieldsName.CalculationWeight, FieldsDescription.CalculationWeight, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_WeightValue = new TableAdapterField(FieldsName.WeightValue, FieldsDescription.WeightValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DistributionValue = new TableAdapterField(FieldsName.DistributionValue, FieldsDescription.DistributionValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_AccrualsValues = new TableAdapterField(FieldsName.AccrualsValues, FieldsDescription.AccrualsValues, DbType.Decimal, 18, 6);
        /// <summary>
        /// The only Boolean column; the AddToIrrfBase property reads it back through GetBool.
        /// </summary>
        private readonly TableAdapterField m_AddToIrrfBase = new TableAdapterField(FieldsName.AddToIrrfBase, FieldsDescription.AddToIrrfBase, DbType.Boolean);
        private readonly TableAdapterField m_IrrfExemptAmount = new TableAdapterField(FieldsName.IrrfExemptAmount, FieldsDescription.IrrfExemptAmount, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DistributionTaxBase = new TableAdapterField(FieldsName.DistributionTaxBase, FieldsDescription.DistributionTaxBase, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DistributionTaxAmount = new TableAdapterField(FieldsName.DistributionTaxAmount, FieldsDescription.DistributionTaxAmount, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DistributionNetValue = new TableAdapterField(FieldsName.DistributionNetValue, FieldsDescription.DistributionNetValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DateChange = new TableAdapterField(FieldsName.DateChange, FieldsDescription.DateChange, DbType.DateTime);
        private readonly TableAdapterField m_UserChange = new TableAdapterField(FieldsName.UserChange, FieldsDescription.UserChange, 50);

        /// <summary>
        /// The constructor initializes this list empty. It must stay non-null whenever the unit is
        /// added or updated, since SaveLines iterates it, and FillLines replaces it with a new
        /// list.
        /// </summary>
        public List<DistributionCalculationBeneficiary> DistributionCalculationsBeneficiary { get; set; }

        /// <summary>
        /// Three handlers are wired here. After-add and after-update both save the beneficiaries,
        /// and before-remove reloads them from storage. Any constructor that skips this one would
        /// leave the list null and the handlers unattached.
        /// </summary>
        public DistributionCalculationUnit() : base(Definition.TableName, false)
        {
            DistributionCalculationsBeneficiary = new List<DistributionCalculationBeneficiary>();

            OnAfterAdd += DistributionCalculationUnit_OnAfterAdd;
            OnAfterUpdate += DistributionCalculationUnit_OnAfterUpdate;
            OnBeforeRemove += DistributionCalculationUnit_OnBeforeRemove;
        }

        /// <summary>
        /// Reached through OnAfterAdd, so beneficiaries are saved only after the unit's own add has
        /// run.
        /// </summary>
        private void DistributionCalculationUnit_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        /// <summary>
        /// Reached through OnAfterUpdate, so an update of the unit also rewrites its beneficiaries.
        /// </summary>
        private void DistributionCalculationUnit_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        /// <summary>
        /// Loads the stored beneficiaries before the base remove proceeds. During removal the list
        /// therefore matches the database, not any edits made in memory since the last load.
        /// </summary>
        private void DistributionCalculationUnit_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillLines();
        }

        /// <summary>
        /// Public entry point for loading the children. Callers must have set Id first, since the
        /// lookup keys on it.
        /// </summary>
        public void FillLines()
        {
            FillDistributionCalculationsBeneficiary();
        }

        /// <summary>
        /// Queries with a single key/value pair and assigns the result as the new list. For
        /// example, a unit with Id 7 ends up holding every beneficiary stored with
        /// DistributionCalculationUnitId 7, and the previous list object is dropped.
        /// </summary>
        private void FillDistributionCalculationsBeneficiary()
        {
            DistributionCalculationsBeneficiary = Factory.DBContractOne.GetAll<DistributionCalculationBeneficiary>
                (
                    new KeyValuePair<string, object>(DistributionCalculationBeneficiary.FieldsName.DistributionCalculationUnitId, this.Id)
                );
        }

        /// <summary>
        /// Example: a unit with Id 7 and two beneficiaries sets DistributionCalculationUnitId to 7
        /// on both, so each row points at its unit. It then saves them through the base class and
        /// marks both with eState.None.
        /// </summary>
        private void SaveLines()
        {
            DistributionCalculationsBeneficiary.ForEach(c =>
            {
                c.DistributionCalculationUnitId = Id;
            });

            // The Id stamp has to come before this call; otherwise beneficiaries would be saved
            // with whatever unit id they carried before.
            base.SaveLines(DistributionCalculationsBeneficiary);

            // Reached only if the base save returns normally. If it throws, the beneficiaries keep
            // their previous StateRecord values.
            DistributionCalculationsBeneficiary.ForEach(c => c.StateRecord = eState.None);
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the empty beneficiary list and the three
        /// handlers exist before CopyBy fills the fields from the source unit.
        /// </summary>
        public DistributionCalculationUnit(DistributionCalculationUnit pDistributionCalculationUnit) : this()
        {
            CopyBy(pDistributionCalculationUnit);
        }

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }

        public int DistributionCalculationReleaseId { get { return m_DistributionCalculationReleaseId.GetInt32(); } set { m_DistributionCalculationReleaseId.Value = value; } }

        public int DistributionReleaseTypeId { get { return m_DistributionReleaseTypeId.GetInt32(); } set { m_DistributionReleaseTypeId.Value = value; } }

        public string ReleaseTypeDescription { get { return m_ReleaseTypeDescription.GetString(); } set { m_ReleaseTypeDescription.Value = value; } }

        public int UndertakingId { get { return m_UndertakingId.GetInt32(); } set { m_UndertakingId.Value = value; } }

        public string UndertakingName { get { return m_UndertakingName.GetString(); } set { m_UndertakingName.Value = value; } }

        public int UndertakingBplId { get { return m_UndertakingBplId.GetInt32(); } set { m_UndertakingBplId.Value = value; } }

        public string UndertakingBplName { get { return m_UndertakingBplName.GetString(); } set { m_UndertakingBplName.Value = value; } }

        public int UndertakingProductId { get { return m_UndertakingProductId.GetInt32(); } set { m_UndertakingProductId.Value = value; } }

        public string UndertakingProductCode { get { return m_UndertakingProductCode.GetString(); } set { m_UndertakingProductCode.Value = value; } }

        public decimal CalculationWeight { get { return m_CalculationWeight.GetDecimal(); } set { m_CalculationWeight.Value = value; } }

        public decimal WeightValue { get { return m_WeightValue.GetDecimal(); } set { m_WeightValue.Value = value; } }

        public decimal DistributionValue { get { return m_DistributionValue.GetDecimal(); } set { m_DistributionValue.Value = value; } }

        public decimal AccrualsValues { get { return m_AccrualsValues.GetDecimal(); } set { m_AccrualsValues.Value = value; } }

        /// <summary>
        /// The only boolean property in the class; it reads through GetBool and writes the bool
        /// straight into the field.
        /// </summary>
        public bool AddToIrrfBase { get { return m_AddToIrrfBase.GetBool(); } set { m_AddToIrrfBase.Value = value; } }

        public decimal DistributionTaxBase { get { return m_DistributionTaxBase.GetDecimal(); } set { m_DistributionTaxBase.Value = value; } }
        
        public decimal IrrfExemptAmount { get { return m_IrrfExemptAmount.GetDecimal(); } set { m_IrrfExemptAmount.Value = value; } }

        public decimal DistributionTaxAmount { get { return m_DistributionTaxAmount.GetDecimal(); } set { m_DistributionTaxAmount.Value = value; } }

        public decimal DistributionNetValue { get { return m_DistributionNetValue.GetDecimal(); } set { m_DistributionNetValue.Value = value; } }

        public DateTime DateChange { get { return m_DateChange.GetDateTime(); } set { m_DateChange.Value = value; } }

        public string UserChange { get { return m_UserChange.GetString(); } set { m_UserChange.Value = value; } }


    }
}
