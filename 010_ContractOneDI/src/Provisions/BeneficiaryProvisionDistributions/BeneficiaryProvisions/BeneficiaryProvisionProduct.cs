/*
 * Maps one product line of a beneficiary provision onto a TableAdapter and carries the owners who
 * share that product's transfer value. It sits above the owner level: the product's TransferValue
 * must equal the summed ValueParticipation of its Owners, just as each owner's ValueParticipation
 * must match its beneficiaries. Before an add it validates the ids and that sum; before an update,
 * only the ids. After either save it copies its Id into the owners that need it, hands Owners to
 * SaveLines and marks every owner eState.None. Weight, WeightSum and WeightValue are stored as
 * given, and nothing here computes them.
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
    public class BeneficiaryProvisionProduct : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// The literal passed to Prefix.DefaultTableName fixes the table this adapter maps to.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("BeneficiaryProvisionProduct");
        }

        /// <summary>
        /// Column names. The m_ fields below take their names from here, so each one must match a
        /// database column.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string BeneficiaryProvisionId = "BeneficiaryProvisionId";
            public static readonly string BeneficiaryProvisionUndertakingId = "BeneficiaryProvisionUndertakingId";
            public static readonly string ProductId = "ProductId";
            public static readonly string ProductCode = "ProductCode";
            public static readonly string ProductName = "ProductName";
            public static readonly string Weight = "Weight";
            public static readonly string WeightSum = "WeightSum";
            public static readonly string WeightValue = "WeightValue";
            public static readonly string TransferValue = "TransferValue";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Only the Id and Weight labels go through i18n; the rest are used as written.
            /// </summary>
            public static readonly string Id = "Código".i18n();
            public static readonly string BeneficiaryProvisionId = "Provisão do Benef.";
            public static readonly string BeneficiaryProvisionUndertakingId = "Emp. Provisão do Benef.";
            public static readonly string ProductId = "Produto Id";
            public static readonly string ProductCode = "Código";
            public static readonly string ProductName = "Nome";
            public static readonly string Weight = "Peso (Distribuição)".i18n();
            public static readonly string WeightSum = "Somatório do Peso";
            public static readonly string WeightValue = "Valor do Peso";
            public static readonly string TransferValue = "Valor Repasse";
        }

        /// <summary>
        /// Id is the only key column, auto-numbered with a default of 0. The after-save handlers
        /// copy it into the owners.
        /// </summary>
        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, size: 11, defaultValue: 0, key: true, autoNumeric: true);
        /// <summary>
        /// Two parent links, BeneficiaryProvisionId and BeneficiaryProvisionUndertakingId; Validate
        /// requires both to be non-zero.
        /// </summary>
        readonly TableAdapterField m_BeneficiaryProvisionId = new TableAdapterField(FieldsName.BeneficiaryProvisionId, FieldsDescription.BeneficiaryProvisionId, DbType.Int32);
        readonly TableAdapterField m_BeneficiaryProvisionUndertakingId = new TableAdapterField(FieldsName.BeneficiaryProvisionUndertakingId, FieldsDescription.BeneficiaryProvisionUndertakingId, DbType.Int32);
        readonly TableAdapterField m_ProductId = new TableAdapterField(FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32);
        readonly TableAdapterField m_ProductCode = new TableAdapterField(FieldsName.ProductCode, FieldsDescription.ProductCode, size: 20);
        readonly TableAdapterField m_ProductName = new TableAdapterField(FieldsName.ProductName, FieldsDescription.ProductName, size: 200);
        /// <summary>
        /// The four decimal amounts share size 18 and precision 6. Only TransferValue takes part in
        /// any check here.
        /// </summary>
        readonly TableAdapterField m_Weight = new TableAdapterField(FieldsName.Weight, FieldsDescription.Weight, DbType.Decimal, size: 18, precision: 6);
        readonly TableAdapterField m_WeightSum = new TableAdapterField(FieldsName.WeightSum, FieldsDescription.WeightSum, DbType.Decimal, size: 18, precision: 6);
        readonly TableAdapterField m_WeightValue = new TableAdapterField(FieldsName.WeightValue, FieldsDescription.WeightValue, DbType.Decimal, size: 18, precision: 6);
        readonly TableAdapterField m_TransferValue = new TableAdapterField(FieldsName.TransferValue, FieldsDescription.TransferValue, DbType.Decimal, size: 18, precision: 6);

        /// <summary>
        /// The handlers are attached once per instance. Owners starts empty, so a product added
        /// with no owners passes the sum check only if TransferValue is 0.
        /// </summary>
        public BeneficiaryProvisionProduct() : base(Definition.TableName, false)
        {
            OnBeforeAdd += BeneficiaryProvisionProduct_OnBeforeAdd;
            OnBeforeUpdate += BeneficiaryProvisionProduct_OnBeforeUpdate;
            OnAfterAdd += BeneficiaryProvisionProduct_OnAfterAdd;
            OnAfterUpdate += BeneficiaryProvisionProduct_OnAfterUpdate;

            Owners = new List<BeneficiaryProvisionOwner>();
        }

        /// <summary>
        /// this() runs first, so the copy already has its handlers and an empty Owners list when
        /// CopyBy runs on it.
        /// </summary>
        public BeneficiaryProvisionProduct(BeneficiaryProvisionProduct beneficiaryProvisionProduct) : this()
        {
            CopyBy(beneficiaryProvisionProduct);
        }

        /// <summary>
        /// Validate comes first, so a missing id is reported ahead of a total mismatch.
        /// </summary>
        void BeneficiaryProvisionProduct_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidTransferValue();
        }

        /// <summary>
        /// Updates skip ValidTransferValue, so the owner sum is checked only when the product is
        /// first added.
        /// </summary>
        void BeneficiaryProvisionProduct_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Runs after the add, where the auto-numbered Id can be copied into every owner before
        /// SaveLines receives the list. This gives each owner the non-zero
        /// BeneficiaryProvisionProductId that BeneficiaryProvisionOwner.Validate demands.
        /// </summary>
        void BeneficiaryProvisionProduct_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Owners.ForEach(c => c.BeneficiaryProvisionProductId = Id);
            SaveLines(Owners);
            Owners.ForEach(c => c.StateRecord = eState.None);
        }

        /// <summary>
        /// Only owners still marked Added get the product Id; owners saved earlier keep theirs. The
        /// whole list goes to SaveLines, and then every owner is marked None.
        /// </summary>
        void BeneficiaryProvisionProduct_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            Owners
                .Where(c => c.StateRecord == eState.Added)
                .ToList()
                .ForEach(c => c.BeneficiaryProvisionProductId = Id);

            SaveLines(Owners);
            Owners.ForEach(c => c.StateRecord = eState.None);
        }

        /// <summary>
        /// Owner rows saved after this product. The public setter can replace the list made in the
        /// constructor.
        /// </summary>
        public List<BeneficiaryProvisionOwner> Owners { get; set; }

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

        public int BeneficiaryProvisionUndertakingId
        {
            get { return m_BeneficiaryProvisionUndertakingId.GetInt32(); }
            set { m_BeneficiaryProvisionUndertakingId.Value = value; }
        }

        public int ProductId
        {
            get { return m_ProductId.GetInt32(); }
            set { m_ProductId.Value = value; }
        }

        public string ProductCode
        {
            get { return m_ProductCode.GetString(); }
            set { m_ProductCode.Value = value; }
        }

        public string ProductName
        {
            get { return m_ProductName.GetString(); }
            set { m_ProductName.Value = value; }
        }

        /// <summary>
        /// Weight, WeightSum and WeightValue are plain stored values, and no code in this class
        /// relates them to each other.
        /// </summary>
        public decimal Weight
        {
            get { return m_Weight.GetDecimal(); }
            set { m_Weight.Value = value; }
        }

        public decimal WeightSum
        {
            get { return m_WeightSum.GetDecimal(); }
            set { m_WeightSum.Value = value; }
        }

        public decimal WeightValue
        {
            get { return m_WeightValue.GetDecimal(); }
            set { m_WeightValue.Value = value; }
        }

        /// <summary>
        /// Must equal the summed ValueParticipation of Owners when the product is added.
        /// </summary>
        public decimal TransferValue
        {
            get { return m_TransferValue.GetDecimal(); }
            set { m_TransferValue.Value = value; }
        }

        /// <summary>
        /// Throws on the first failure, checked in this order: provision, undertaking, product id,
        /// product code. The amounts and ProductName are not checked.
        /// </summary>
        public void Validate()
        {
            if (BeneficiaryProvisionId == 0)
                throw new Exception("Provisão do beneficiário não informada");

            if (BeneficiaryProvisionUndertakingId == 0)
                throw new Exception("Empreendimento da distribuição não informado");

            if (ProductId == 0)
                throw new Exception("Produto não informado");

            // Null and empty codes fail; a whitespace-only code passes.
            if (String.IsNullOrEmpty(ProductCode))
                throw new Exception("Código do produto não informado");
        }

        /// <summary>
        /// Uses exact decimal comparison with no tolerance. Example: TransferValue 250 with owners
        /// at 150 and 100 passes, while owners at 150 and 99.5 sum to 249.5 and throw.
        /// </summary>
        public void ValidTransferValue()
        {
            decimal totalOwner = Owners.Sum(c => c.ValueParticipation);
            if (TransferValue != totalOwner)
                throw new Exception("Somatório do total dos proprietários é diferente do valor de repasse do produto.".i18n());
        }
    }
}
