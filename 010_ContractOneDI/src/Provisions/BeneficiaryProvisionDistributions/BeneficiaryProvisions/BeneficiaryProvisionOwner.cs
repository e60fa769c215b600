/*
 * Maps one owner's share of a product provision onto a TableAdapter and carries the beneficiary
 * rows that split that share. Save events drive the work. Before an add, the row is validated and
 * its ValueParticipation must equal the summed DocTotal of Beneficiaries; before an update, only
 * Validate runs. After the owner row is written, its Id is copied into the beneficiaries that need
 * it, SaveLines receives the whole list, and every beneficiary is marked eState.None.
 * IsCentralized and Beneficiaries exist only on the object and have no TableAdapterField.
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
    public class BeneficiaryProvisionOwner : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("BeneficiaryProvisionOwner");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string BeneficiaryProvisionProductId = "BeneficiaryProvisionProductId";
            public static readonly string OwnerId = "OwnerId";
            public static readonly string OwnerCardCode = "OwnerCardCode";
            public static readonly string OwnerCardName = "OwnerCardName";
            public static readonly string PercentageParticipation = "PercentageParticipation";
            public static readonly string ValueParticipation = "ValueParticipation";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Only the Id label goes through i18n; the other labels are used as written.
            /// </summary>
            public static readonly string Id = "Código".i18n();
            public static readonly string BeneficiaryProvisionProductId = "Provisão do Benef. Produto";
            public static readonly string OwnerId = "Cód. Prop.";
            public static readonly string OwnerCardCode = "Código do Beneficiário";
            public static readonly string OwnerCardName = "Nome do Beneficiário";
            public static readonly string PercentageParticipation = "% Proprietário";
            public static readonly string ValueParticipation = "Valor por proprietário";
        }

        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, size: 11, defaultValue: 0, key: true, autoNumeric: true);
        readonly TableAdapterField m_BeneficiaryProvisionProductId = new TableAdapterField(FieldsName.BeneficiaryProvisionProductId, FieldsDescription.BeneficiaryProvisionProductId, DbType.Int32);
        readonly TableAdapterField m_OwnerId = new TableAdapterField(FieldsName.OwnerId, FieldsDescription.OwnerId, DbType.Int32);
        /// <summary>
        /// The field is named m_CardCode but maps to the OwnerCardCode column; likewise m_CardName
        /// maps to OwnerCardName.
        /// </summary>
        readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.OwnerCardCode, FieldsDescription.OwnerCardCode, size: 20);
        readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.OwnerCardName, FieldsDescription.OwnerCardName, size: 200);
        readonly TableAdapterField m_PercentageParticipation = new TableAdapterField(FieldsName.PercentageParticipation, FieldsDescription.PercentageParticipation, DbType.Decimal, size: 18, precision: 6);
        readonly TableAdapterField m_ValueParticipation = new TableAdapterField(FieldsName.ValueParticipation, FieldsDescription.ValueParticipation, DbType.Decimal, size: 18, precision: 6);

        /// <summary>
        /// The four handlers are attached once per instance. Beneficiaries starts empty, so an
        /// owner added without beneficiaries passes the sum check only if ValueParticipation is 0.
        /// </summary>
        public BeneficiaryProvisionOwner() : base(Definition.TableName, false)
        {
            OnBeforeAdd += BeneficiaryProvisionOwner_OnBeforeAdd;
            OnBeforeUpdate += BeneficiaryProvisionOwner_OnBeforeUpdate;
            OnAfterAdd += BeneficiaryProvisionOwner_OnAfterAdd;
            OnAfterUpdate += BeneficiaryProvisionOwner_OnAfterUpdate;

            Beneficiaries = new List<BeneficiaryProvisionBenef>();
        }

        /// <summary>
        /// this() runs first, so the copy already has its handlers and an empty Beneficiaries list
        /// when CopyBy runs on it.
        /// </summary>
        public BeneficiaryProvisionOwner(BeneficiaryProvisionOwner beneficiaryProvisionOwner) : this()
        {
            CopyBy(beneficiaryProvisionOwner);
        }

        /// <summary>
        /// Validate runs before ValidTransferValue, so a missing field is reported ahead of a total
        /// mismatch.
        /// </summary>
        void BeneficiaryProvisionOwner_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidTransferValue();
        }

        /// <summary>
        /// Updates skip ValidTransferValue, so the beneficiary total is checked only when the owner
        /// is first added.
        /// </summary>
        void BeneficiaryProvisionOwner_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Runs after the add, where the auto-numbered Id can be copied into every beneficiary. All
        /// beneficiaries are then saved and marked as unchanged.
        /// </summary>
        void BeneficiaryProvisionOwner_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Beneficiaries.ForEach(c => c.BeneficiaryProvisionOwnerId = Id);
            SaveLines(Beneficiaries);
            Beneficiaries.ForEach(c => c.StateRecord = eState.None);
        }

        /// <summary>
        /// Only beneficiaries still marked Added receive the owner Id; existing ones keep the link
        /// they already have. SaveLines still receives the full list, and the reset afterwards
        /// marks every child None.
        /// </summary>
        void BeneficiaryProvisionOwner_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            Beneficiaries
                .Where(c => c.StateRecord == eState.Added)
                .ToList()
                .ForEach(c => c.BeneficiaryProvisionOwnerId = Id);

            SaveLines(Beneficiaries);
            Beneficiaries.ForEach(c => c.StateRecord = eState.None);
        }

        /// <summary>
        /// Set by the caller. When true, Validate stops requiring OwnerId.
        /// </summary>
        public bool IsCentralized { get; set; }     

        /// <summary>
        /// Child rows saved after this owner. The public setter can replace the list created in the
        /// constructor.
        /// </summary>
        public List<BeneficiaryProvisionBenef> Beneficiaries { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int BeneficiaryProvisionProductId
        {
            get { return m_BeneficiaryProvisionProductId.GetInt32(); }
            set { m_BeneficiaryProvisionProductId.Value = value; }
        }

        public int OwnerId
        {
            get { return m_OwnerId.GetInt32(); }
            set { m_OwnerId.Value = value; }
        }

        public string OwnerCardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        public string OwnerCardName
        {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }

        public decimal PercentageParticipation
        {
            get { return m_PercentageParticipation.GetDecimal(); }
            set { m_PercentageParticipation.Value = value; }
        }

        public decimal ValueParticipation
        {
            get { return m_ValueParticipation.GetDecimal(); }
            set { m_ValueParticipation.Value = value; }
        }

        /// <summary>
        /// Throws on the first failing rule, so callers see one message at a time.
        /// </summary>
        public void Validate()
        {
            if (BeneficiaryProvisionProductId == 0)
                throw new Exception("Código da distribuição do produto não informado");

            // Applies only to owners that are not centralized and only while the row is Added, so
            // an update with OwnerId 0 passes.
            if (!IsCentralized)
                if (OwnerId == 0 && StateRecord == eState.Added)
                    throw new Exception("Código do proprietário não informado");

            // A null or empty OwnerCardCode fails whether or not the owner is centralized.
            if (String.IsNullOrEmpty(OwnerCardCode))
                throw new Exception("Código do proprietário/parceiro não informado");

            // Only exactly 0 is rejected; a negative percentage passes.
            if (PercentageParticipation == 0)
                throw new Exception("% de participação não informado");
        }

        /// <summary>
        /// Uses exact decimal equality with no rounding tolerance. Example: ValueParticipation 100
        /// with beneficiaries of 60 and 40 passes, while 60 and 39.99 sum to 99.99 and throw.
        /// </summary>
        public void ValidTransferValue()
        {
            decimal totalBenef = Beneficiaries.Sum(c => c.DocTotal);

            if (ValueParticipation != totalBenef)
                throw new Exception("Somatório do total dos beneficiários é diferente do valor do proprietário.".i18n());
        }
    }
}
