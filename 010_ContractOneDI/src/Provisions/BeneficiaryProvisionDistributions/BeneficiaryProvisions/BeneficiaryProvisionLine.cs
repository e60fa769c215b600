/*
 * Represents one beneficiary provision line, tied to a contract line and a measurement line. It
 * owns a list of BeneficiaryProvisionUndertaking records that split the line's measurement value.
 * Before an add, the constructor's handlers validate the line and require the undertakings'
 * DistributionValue total to equal MeasurementValue; before an update, only the required-field
 * checks run. After an add or update, the handlers copy this line's BeneficiaryProvisionId and Id
 * into the undertakings that need them, save the whole list through SaveLines, and then set every
 * undertaking's StateRecord to None. The line must therefore carry its parent key before it is
 * saved.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    public class BeneficiaryProvisionLine : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_BeneficiaryProvisionId = new TableAdapterField(FieldsName.BeneficiaryProvisionId, FieldsDescription.BeneficiaryProvisionId, DbType.Int32);
        private readonly TableAdapterField m_DocLineId = new TableAdapterField(FieldsName.DocLineId, FieldsDescription.DocLineId, DbType.Int32);
        private readonly TableAdapterField m_MeasurementDocLineId = new TableAdapterField(FieldsName.MeasurementDocLineId, FieldsDescription.MeasurementDocLineId, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal, 18, 6);
        /// <summary>
        /// This is the amount the undertakings' DistributionValue values must add up to when the
        /// line is first added.
        /// </summary>
        private readonly TableAdapterField m_MeasurementValue = new TableAdapterField(FieldsName.MeasurementValue, FieldsDescription.MeasurementValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        private readonly TableAdapterField m_DocTotalAllowed = new TableAdapterField(FieldsName.DocTotalAllowed, FieldsDescription.DocTotalAllowed, DbType.Decimal, 18, 6);

        /// <summary>
        /// Subscribes the four handlers once per instance and starts Undertakings empty, so the
        /// handlers can iterate it straight away.
        /// </summary>
        public BeneficiaryProvisionLine()
            : base(Definition.TableName, false)
        {
            OnBeforeAdd += BeneficiaryProvisionLine_OnBeforeAdd;
            OnBeforeUpdate += BeneficiaryProvisionLine_OnBeforeUpdate;
            OnAfterAdd += BeneficiaryProvisionLine_OnAfterAdd;
            OnAfterUpdate += BeneficiaryProvisionLine_OnAfterUpdate;
            Undertakings = new List<BeneficiaryProvisionUndertaking>();
        }

        /// <summary>
        /// this() runs first, so the events and an empty Undertakings list exist before CopyBy
        /// copies the source values.
        /// </summary>
        public BeneficiaryProvisionLine(BeneficiaryProvisionLine beneficiaryProvisionLine)
            : this() =>
            CopyBy(beneficiaryProvisionLine);

        private void BeneficiaryProvisionLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // Validate runs first, so a missing key or item code is reported before any mismatch
            // in the distribution total. Either exception propagates out of the handler.
            Validate();
            ValidDistributionValue();
        }

        /// <summary>
        /// Updates re-check only the required fields. The distribution total is not compared again,
        /// so undertakings edited after the first add are not reconciled with MeasurementValue
        /// here.
        /// </summary>
        private void BeneficiaryProvisionLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e) =>
            Validate();

        private void BeneficiaryProvisionLine_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // Runs after the add and reads this line's Id as it stands then. Every undertaking in
            // the list gets both keys, whatever its StateRecord.
            Undertakings.ForEach(c =>
            {
                c.BeneficiaryProvisionId = BeneficiaryProvisionId;
                c.BeneficiaryProvisionLineId = Id;
            });
            // The keys must be set before this call, so the saved undertakings point at this line
            // and its parent provision.
            SaveLines(Undertakings);
            // Resetting to None means a later update's Added filter will not reassign keys on
            // these undertakings.
            Undertakings.ForEach(c => c.StateRecord = eState.None);
        }

        private void BeneficiaryProvisionLine_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // Only undertakings marked Added get the keys, and existing ones keep theirs. Example:
            // for a line with Id 7 that has two saved undertakings and one new one, only the new
            // one gets BeneficiaryProvisionLineId 7, then all three go to SaveLines.
            Undertakings
                .Where(c => c.StateRecord == eState.Added)
                .ToList()
                .ForEach(c =>
                {
                    c.BeneficiaryProvisionId = BeneficiaryProvisionId;
                    c.BeneficiaryProvisionLineId = Id;
                });
            // The whole list goes to SaveLines, with each undertaking still carrying its current
            // StateRecord.
            SaveLines(Undertakings);
            Undertakings.ForEach(c => c.StateRecord = eState.None);
        }

        /// <summary>
        /// Child records of this line. The list must not be null when any handler or
        /// ValidDistributionValue runs, since they call methods on it directly.
        /// </summary>
        public List<BeneficiaryProvisionUndertaking> Undertakings { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int BeneficiaryProvisionId
        {
            get { return m_BeneficiaryProvisionId.GetInt32(); }
            set { m_BeneficiaryProvisionId.Value = value; }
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
            get => m_MeasurementValue.GetDecimal();
            set => m_MeasurementValue.Value = value;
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

        public decimal DocTotalAllowed
        {
            get => m_DocTotalAllowed.GetDecimal();
            set => m_DocTotalAllowed.Value = value;
        }

        /// <summary>
        /// Checks run in this order: parent provision, contract line, measurement line, item code.
        /// Zero means "not given" for the three keys, and each message passes through i18n before
        /// it is thrown.
        /// </summary>
        public void Validate()
        {
            if (BeneficiaryProvisionId == 0) throw new Exception("Código da medição da distribuição não informado".i18n());
            if (DocLineId == 0) throw new Exception("Linha do contrato não informada".i18n());
            if (MeasurementDocLineId == 0) throw new Exception("Linha da medição não informada".i18n());
            if (string.IsNullOrEmpty(ItemCode)) throw new Exception("Código do item não informado".i18n());
        }

        /// <summary>
        /// Uses an exact comparison with no tolerance. Example: a MeasurementValue of 100 with
        /// distributions of 60 and 40 passes, while 60 and 30 sum to 90 and throw. An empty list
        /// sums to 0, so it passes only when MeasurementValue is 0.
        /// </summary>
        public void ValidDistributionValue()
        {
            var totalDistribution = Undertakings.Sum(u => u.DistributionValue);
            if (MeasurementValue != totalDistribution)
                throw new Exception("Somatório dos valores para distribuição é diferente do total do documento.".i18n());
        }

        public struct Definition
        {
            /// <summary>
            /// The table name comes from the class name through nameof, so renaming the class
            /// changes the mapped table.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(BeneficiaryProvisionLine));
        }

        /// <summary>
        /// Each string is the column name handed to the matching TableAdapterField above.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string BeneficiaryProvisionId = "BeneficiaryProvisionId";
            public static readonly string DocLineId = "DocLineId";
            public static readonly string MeasurementDocLineId = "MeasurementDocLineId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string MeasurementValue = "MeasurementValue";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string DocTotalAllowed = "DocTotalAllowed";
        }

        /// <summary>
        /// The i18n calls run once, when these static fields are first initialized, not on each
        /// use.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string BeneficiaryProvisionId = "Provisão do Beneficiário";
            public static readonly string DocLineId = "Linha de Origem".i18n();
            public static readonly string MeasurementDocLineId = "Linha Medição".i18n();
            public static readonly string ItemCode = "Código Item".i18n();
            public static readonly string ItemName = "Nome Item".i18n();
            public static readonly string PriceUnit = "Preço Unitário".i18n();
            public static readonly string MeasurementValue = "Valor da Medição".i18n();
            public static readonly string ReferenceDateInitial = "Referência Inicial".i18n();
            public static readonly string ReferenceDateFinal = "Referência Final".i18n();
            public static readonly string DocTotalAllowed = "Total Liberado".i18n();
        }
    }
}
