/*
 * Maps one line of a condominium measurement onto a table adapter and carries the child
 * CondominiumMeasurementUndertaking records that split the line's MeasurementValue. Before an
 * insert the line runs Validate and then ValidDistributionValue; before an update only Validate
 * runs. After the line is saved, the after-save handlers copy its keys onto the children, pass the
 * whole list to SaveLines and reset each child's StateRecord to sr_UNKNOWN. FillUndertakings
 * reloads the children by this line's Id. Integer columns for index type, source and extra-cost
 * type are also exposed as enums with Is checks.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.ProductExtraCosts;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements
{
    public class CondominiumMeasurementLine : TableAdapter
    {
        #region TableDefinitions
        /// <summary>
        /// The children live only in this list, not in a TableAdapterField. They reach the database
        /// through the after-save handlers and come back through FillUndertakings.
        /// </summary>
        public List<CondominiumMeasurementUndertaking> Undertakings { get; set; }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("CondominiumMeasurementLine");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CondominiumMeasurementId = "CondominiumMeasurementId";
            public static readonly string DocLineId = "DocLineId";
            public static readonly string MeasurementDocLineId = "MeasurementDocLineId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string MeasurementValue = "MeasurementValue";
            public static readonly string CondominiumIndexTypeId = "CondominiumIndexTypeId";
            public static readonly string SourceId = "SourceId";
            public static readonly string ExtraCostType = "ExtraCostType";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string AllowSumOfOwnersSmallerThanTotalToRelease = "AllowSumOfOwnersSmallerThanTotalToRelease";
            public static readonly string DocTotalAllowed = "DocTotalAllowed";
        }
        public struct FieldsDescription
        {
            /// <summary>
            /// Unlike the invoice table's labels, these pass through LanguageExtension.i18n, once,
            /// when the struct's static fields are initialised.
            /// </summary>
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string CondominiumMeasurementId = LanguageExtension.i18n("Medição da Distribuição");
            public static readonly string DocLineId = LanguageExtension.i18n("Linha de Origem");
            public static readonly string MeasurementDocLineId = LanguageExtension.i18n("Linha Medição");
            public static readonly string ItemCode = LanguageExtension.i18n("Código Item");
            public static readonly string ItemName = LanguageExtension.i18n("Nome Item");
            public static readonly string PriceUnit = LanguageExtension.i18n("Preço Unitário");
            public static readonly string MeasurementValue = LanguageExtension.i18n("Valor da Medição");
            public static readonly string CondominiumIndexTypeId = LanguageExtension.i18n("Índice de Cál. do Condomínio");
            public static readonly string SourceId = LanguageExtension.i18n("Origem");
            public static readonly string ExtraCostType = LanguageExtension.i18n("Tipo de Cobrança Extra");
            public static readonly string ReferenceDateInitial = LanguageExtension.i18n("Referência Inicial");
            public static readonly string ReferenceDateFinal = LanguageExtension.i18n("Referência Final");
            public static readonly string AllowSumOfOwnersSmallerThanTotalToRelease = LanguageExtension.i18n("Permitir que a soma dos valores dos prop. seja menor que o total a liberar");
            public static readonly string DocTotalAllowed = LanguageExtension.i18n("Total Liberado");
        }
        #endregion

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_CondominiumMeasurementId = new TableAdapterField(FieldsName.CondominiumMeasurementId, FieldsDescription.CondominiumMeasurementId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_DocLineId = new TableAdapterField(FieldsName.DocLineId, FieldsDescription.DocLineId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_MeasurementDocLineId = new TableAdapterField(FieldsName.MeasurementDocLineId, FieldsDescription.MeasurementDocLineId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_MeasurementValue = new TableAdapterField(FieldsName.MeasurementValue, FieldsDescription.MeasurementValue, System.Data.DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_CondominiumIndexTypeId = new TableAdapterField(FieldsName.CondominiumIndexTypeId, FieldsDescription.CondominiumIndexTypeId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_SourceId = new TableAdapterField(FieldsName.SourceId, FieldsDescription.SourceId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ExtraCostType = new TableAdapterField(FieldsName.ExtraCostType, FieldsDescription.ExtraCostType, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_AllowSumOfOwnersSmallerThanTotalToRelease = new TableAdapterField(FieldsName.AllowSumOfOwnersSmallerThanTotalToRelease, FieldsDescription.AllowSumOfOwnersSmallerThanTotalToRelease, System.Data.DbType.Boolean);
        private readonly TableAdapterField m_DocTotalAllowed = new TableAdapterField(FieldsName.DocTotalAllowed, FieldsDescription.DocTotalAllowed, System.Data.DbType.Decimal, 18, 6);

        /// <summary>
        /// Starts with an empty Undertakings list, so ValidDistributionValue and the after-save
        /// handlers find a list unless a caller assigns null to the property.
        /// </summary>
        public CondominiumMeasurementLine() : base(Definition.TableName, false)
        {
            OnBeforeAdd += RentMeasurementLine_OnBeforeAdd;
            OnBeforeUpdate += RentMeasurementLine_OnBeforeUpdate;

            OnAfterAdd += CondominiumMeasurementLine_OnAfterAdd;
            OnAfterUpdate += CondominiumMeasurementLine_OnAfterUpdate;

            Undertakings = new List<CondominiumMeasurementUndertaking>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the handlers and an empty Undertakings
        /// list are in place before CopyBy takes the source's values.
        /// </summary>
        public CondominiumMeasurementLine(CondominiumMeasurementLine condominiumMeasurementLine) : this()
        {
            CopyBy(condominiumMeasurementLine);
        }

        /// <summary>
        /// Validate runs before ValidDistributionValue, so missing required data is reported before
        /// any mismatch in the distribution sum.
        /// </summary>
        private void RentMeasurementLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidDistributionValue();
        }

        /// <summary>
        /// Only Validate runs on update. The distribution sum is not compared again here, even if
        /// MeasurementValue or the children changed after the insert.
        /// </summary>
        private void RentMeasurementLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Runs after the line row is inserted. It copies the line's current Id and
        /// CondominiumMeasurementId onto every child before handing the list to SaveLines.
        /// </summary>
        private void CondominiumMeasurementLine_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Undertakings.ForEach(c =>
            {
                c.CondominiumMeasurementId = CondominiumMeasurementId;
                c.CondominiumMeasurementLineId = Id;
            });

            SaveLines<CondominiumMeasurementUndertaking>(Undertakings);

            // Resetting each child to sr_UNKNOWN keeps the sr_ADD filter in the update handler
            // from treating these children as new on the next save of this line.
            Undertakings.ForEach(c => c.StateRecord = eState.sr_UNKNOWN);
        }

        private void CondominiumMeasurementLine_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // Only children still marked sr_ADD receive the parent keys here, and existing
            // children keep the keys they already hold. The whole list, not just the new children,
            // is still passed to SaveLines.
            Undertakings.Where(c => c.StateRecord == eState.sr_ADD).ToList().ForEach(c =>
            {
                c.CondominiumMeasurementId = CondominiumMeasurementId;
                c.CondominiumMeasurementLineId = Id;
            });

            SaveLines<CondominiumMeasurementUndertaking>(Undertakings);

            Undertakings.ForEach(c => c.StateRecord = eState.sr_UNKNOWN);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int CondominiumMeasurementId
        {
            get { return m_CondominiumMeasurementId.GetInt32(); }
            set { m_CondominiumMeasurementId.Value = value; }
        }

        public int DocLineId
        {
            get { return m_DocLineId.GetInt32(); }
            set { m_DocLineId.Value = value; }
        }

        public int MeasurementDocLineId
        {
            get { return m_MeasurementDocLineId.GetInt32(); }
            set { m_MeasurementDocLineId.Value = value; }
        }

        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }

        public decimal PriceUnit
        {
            get { return m_PriceUnit.GetDecimal(); }
            set { m_PriceUnit.Value = value; }
        }

        public decimal MeasurementValue
        {
            get { return m_MeasurementValue.GetDecimal(); }
            set { m_MeasurementValue.Value = value; }
        }

        public int CondominiumIndexTypeId
        {
            get { return m_CondominiumIndexTypeId.GetInt32(); }
            set { m_CondominiumIndexTypeId.Value = value; }
        }

        /// <summary>
        /// Casts the stored integer without a range check, and setting the enum writes its integer
        /// value back through CondominiumIndexTypeId.
        /// </summary>
        public CondominiumIndexTypeEnum CondominiumIndexTypeEnum
        {
            get
            {
                return (CondominiumIndexTypeEnum)CondominiumIndexTypeId;
            }
            set
            {
                CondominiumIndexTypeId = (int)value;
            }
        }

        public int SourceId
        {
            get { return m_SourceId.GetInt32(); }
            set { m_SourceId.Value = value; }
        }

        /// <summary>
        /// Validate reads SourceEnum through IsSourceNone, so a line cannot be saved while its
        /// source is still None.
        /// </summary>
        public CondominiumMeasurementLineSourceEnum SourceEnum
        {
            get
            {
                return (CondominiumMeasurementLineSourceEnum)SourceId;
            }
            set
            {
                SourceId = (int)value;
            }
        }

        public int ExtraCostType
        {
            get { return m_ExtraCostType.GetInt32(); }
            set { m_ExtraCostType.Value = value; }
        }

        public ProductExtraCostTypeEnum ExtraCostTypeEnum
        {
            get
            {
                return (ProductExtraCostTypeEnum)ExtraCostType;
            }
            set
            {
                ExtraCostType = (int)value;
            }
        }

        public DateTime ReferenceDateInitial
        {
            get { return m_ReferenceDateInitial.GetDateTime(); }
            set { m_ReferenceDateInitial.Value = value; }
        }

        public DateTime ReferenceDateFinal
        {
            get { return m_ReferenceDateFinal.GetDateTime(); }
            set { m_ReferenceDateFinal.Value = value; }
        }

        public bool AllowSumOfOwnersSmallerThanTotalToRelease
        {
            get { return m_AllowSumOfOwnersSmallerThanTotalToRelease.GetBoolean(); }
            set { m_AllowSumOfOwnersSmallerThanTotalToRelease.Value = value; }
        }

        public decimal DocTotalAllowed
        {
            get { return m_DocTotalAllowed.GetDecimal(); }
            set { m_DocTotalAllowed.Value = value; }
        }

        /// <summary>
        /// Both before-save handlers call this method. Each failed rule throws an Exception whose
        /// Portuguese message is passed through LanguageExtension.i18n.
        /// </summary>
        public void Validate()
        {
            if (decimal.Zero.Equals(CondominiumMeasurementId))
                throw new Exception(LanguageExtension.i18n("Código da medição da distribuição não informado"));

            if (decimal.Zero.Equals(DocLineId))
                throw new Exception(LanguageExtension.i18n("Linha do contrato não informada"));

            if (decimal.Zero.Equals(MeasurementDocLineId))
                throw new Exception(LanguageExtension.i18n("Linha/Custo extra da medição não informada"));

            // Rejects a null or empty ItemCode.
            if (string.IsNullOrEmpty(ItemCode))
                throw new Exception(LanguageExtension.i18n("Código do item não informado"));

            if (IsSourceNone())
                throw new Exception(LanguageExtension.i18n("Origem da linha da medição da distribuição não informada"));
        }

        /// <summary>
        /// Sums DistributionValue over Undertakings and requires exact decimal equality with
        /// MeasurementValue, with no tolerance. With MeasurementValue 100, children of 60 and 40
        /// pass, while 60 and 39.99 throw. An empty list sums to 0, so it passes only when
        /// MeasurementValue is 0.
        /// </summary>
        public void ValidDistributionValue()
        {
            var sum = Undertakings.Sum(u => u.DistributionValue);

            if (MeasurementValue != sum)
                throw new Exception(LanguageExtension.i18n("Somatório dos valores para distribuição é diferente do total do documento."));
        }

        /// <summary>
        /// Replaces the list with every CondominiumMeasurementUndertaking whose
        /// CondominiumMeasurementLineId equals this line's Id, so Id must be set first. Any unsaved
        /// children in the previous list are dropped.
        /// </summary>
        public void FillUndertakings()
        {
            Undertakings = Factory.DBContractOne.GetAll<CondominiumMeasurementUndertaking>
                (new KeyValuePair<string, object>(CondominiumMeasurementUndertaking.FieldsName.CondominiumMeasurementLineId, Id));
        }

        /// <summary>
        /// Each index-type check compares the enum view of CondominiumIndexTypeId. A stored value
        /// matching none of the named members makes all three checks return false.
        /// </summary>
        public bool IsCondominiumIndexTypeNone()
        {
            return CondominiumIndexTypeEnum.None.Equals(CondominiumIndexTypeEnum);
        }

        public bool IsCondominiumIndexTypeCommonCharges()
        {
            return CondominiumIndexTypeEnum.CommonCharges.Equals(CondominiumIndexTypeEnum);
        }

        public bool IsCondominiumIndexTypeCondominiumFee()
        {
            return CondominiumIndexTypeEnum.CondominiumFee.Equals(CondominiumIndexTypeEnum);
        }

        #region SourceMeasurementDocumentType

        public bool IsSourceNone()
        {
            return CondominiumMeasurementLineSourceEnum.None.Equals(SourceEnum);
        }

        public bool IsSourceContractLine()
        {
            return CondominiumMeasurementLineSourceEnum.ContractLine.Equals(SourceEnum);
        }

        public bool IsSourceExtraCost()
        {
            return CondominiumMeasurementLineSourceEnum.ExtraCost.Equals(SourceEnum);
        }
        #endregion
    }
}
