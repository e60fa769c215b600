/*
 * Represents one product row of a condominium measurement as a table-adapter record, with typed
 * properties over TableAdapterField columns and a list of owner records beneath it. The
 * constructor hooks four persistence events. Before an add, the row is checked for its required
 * keys and for its transfer value matching the owners' totals; before an update, only the key
 * checks run. After either save, the owners are stamped with this product's Id, passed to
 * SaveLines and set to Idle. FillBeneficiaries reloads the owner list from the database by this
 * product's Id.
 */
using ContractOne.Common;
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements
{
    public class CondominiumMeasurementProduct : TableAdapter
    {
        private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_CondominiumMeasurementId = new(FieldsName.CondominiumMeasurementId, FieldsDescription.CondominiumMeasurementId, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementUndertakingId = new(FieldsName.CondominiumMeasurementUndertakingId, FieldsDescription.CondominiumMeasurementUndertakingId, DbType.Int32);
        private readonly TableAdapterField m_ProductId = new(FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32);
        /// <summary>
        /// Code and Name use the constructor overload that takes a size in place of a DbType,
        /// unlike the integer and decimal fields.
        /// </summary>
        private readonly TableAdapterField m_Code = new(FieldsName.Code, FieldsDescription.Code, 20);
        private readonly TableAdapterField m_Name = new(FieldsName.Name, FieldsDescription.Name, 200);
        /// <summary>
        /// The four value fields share the Decimal type with 18 and 6 as size arguments, and the
        /// properties below read them through GetDecimal.
        /// </summary>
        private readonly TableAdapterField m_CommonCharges = new(FieldsName.CommonCharges, FieldsDescription.CommonCharges, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_CondominiumFee = new(FieldsName.CondominiumFee, FieldsDescription.CondominiumFee, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_CalculationIndex = new(FieldsName.CalculationIndex, FieldsDescription.CalculationIndex, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_TransferValue = new(FieldsName.TransferValue, FieldsDescription.TransferValue, DbType.Decimal, 18, 6);

        /// <summary>
        /// The handlers are attached here, so every instance, copies included, validates and
        /// cascades its owners on save. Owners starts as an empty list, so the sum check and the
        /// ForEach calls always have a list to walk.
        /// </summary>
        public CondominiumMeasurementProduct() : base(CondominiumMeasurementProduct.Definition.TableName, false)
        {
            OnBeforeAdd += new(RentMeasurementProduct_OnBeforeAdd);
            OnBeforeUpdate += new(RentMeasurementProduct_OnBeforeUpdate);
            OnAfterAdd += new(RentMeasurementProduct_OnAfterAdd);
            OnAfterUpdate += new(RentMeasurementProduct_OnAfterUpdate);
            Owners = [];
        }

        /// <summary>
        /// Chains to the parameterless constructor so the handlers and the empty Owners list are in
        /// place before CopyBy runs.
        /// </summary>
        public CondominiumMeasurementProduct(CondominiumMeasurementProduct condominiumMeasurementProduct)
            : this()
        {
            CopyBy(condominiumMeasurementProduct);
        }


        /// <summary>
        /// Runs on insert: the key checks come first, so a row missing a key fails with that
        /// message before any owner total is summed.
        /// </summary>
        private void RentMeasurementProduct_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidTransferValue();
        }

        /// <summary>
        /// Updates skip ValidTransferValue, so owner totals are not checked against TransferValue
        /// again on update.
        /// </summary>
        private void RentMeasurementProduct_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void RentMeasurementProduct_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // Owners are stamped before SaveLines so each saved owner carries this product's Id.
            // Here every owner is stamped, not only the new ones.
            Owners.ForEach(c => c.CondominiumMeasurementProductId = Id);
            SaveLines(Owners); 
            // Setting owners to Idle after the save means a later update stamps only the owners
            // still in the Add state.
            Owners.ForEach(c => c.StateRecord = eState.Idle);
        }

        private void RentMeasurementProduct_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // Only owners in the Add state get the Id; owners already in another state keep the
            // value they hold.
            Owners.Where(c => eState.Add.Equals(c.StateRecord)).ToList().ForEach(c => c.CondominiumMeasurementProductId = Id);

            SaveLines(Owners);
            Owners.ForEach(c => c.StateRecord = eState.Idle);
        }

        /// <summary>
        /// Child owner rows. FillBeneficiaries replaces this list as a whole, and
        /// ValidTransferValue and the after-save handlers read it.
        /// </summary>
        public List<CondominiumMeasurementOwner> Owners { get; set; }
        public bool PartialAllow { get; set; }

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
        public int CondominiumMeasurementUndertakingId
        {
            get { return m_CondominiumMeasurementUndertakingId.GetInt32(); }
            set { m_CondominiumMeasurementUndertakingId.Value = value; }
        }
        public int ProductId
        {
            get { return m_ProductId.GetInt32(); }
            set { m_ProductId.Value = value; }
        }
        public string Code
        {
            get { return m_Code.GetString(); }
            set { m_Code.Value = value; }
        }
        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }
        public decimal CommonCharges
        {
            get { return m_CommonCharges.GetDecimal(); }
            set { m_CommonCharges.Value = value; }
        }
        public decimal CondominiumFee
        {
            get { return m_CondominiumFee.GetDecimal(); }
            set { m_CondominiumFee.Value = value; }
        }
        public decimal CalculationIndex
        {
            get { return m_CalculationIndex.GetDecimal(); }
            set { m_CalculationIndex.Value = value; }
        }
        public decimal TransferValue
        {
            get { return m_TransferValue.GetDecimal(); }
            set { m_TransferValue.Value = value; }
        }

        public struct Definition
        {
            /// <summary>
            /// The table name is built by Prefix.DefaultTableName from the entity name.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("CondominiumMeasurementProduct");
        }

        /// <summary>
        /// Column names used by the fields above. CondominiumMeasurementUndertaking.FillProducts
        /// filters on CondominiumMeasurementUndertakingId from here.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CondominiumMeasurementId = "CondominiumMeasurementId";
            public static readonly string CondominiumMeasurementUndertakingId = "CondominiumMeasurementUndertakingId";
            public static readonly string ProductId = "ProductId";
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
            public static readonly string CommonCharges = "CommonCharges";
            public static readonly string CondominiumFee = "CondominiumFee";
            public static readonly string CalculationIndex = "CalculationIndex";
            public static readonly string TransferValue = "TransferValue";
        }

        /// <summary>
        /// Display labels paired with each column, written in Portuguese like the validation
        /// messages.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string CondominiumMeasurementId = "Medição da Distribuição";
            public static readonly string CondominiumMeasurementUndertakingId = "Emp. Medição da Distribuição";
            public static readonly string ProductId = "Produto Id";
            public static readonly string Code = "Código";
            public static readonly string Name = "Nome";
            public static readonly string CommonCharges = "Encargos Comuns";
            public static readonly string CondominiumFee = "Taxa de Condomínio";
            public static readonly string CalculationIndex = "Índice de Cálculo";
            public static readonly string TransferValue = "Valor Repasse";
        }

        /// <summary>
        /// Each id is cast to decimal and compared with zero, so only exactly 0 fails: an unset id
        /// of 0 throws, while a negative id passes. Code fails when it is null or empty, but a code
        /// made only of spaces passes. The first check that fails throws.
        /// </summary>
        public void Validate()
        {
            if (decimal.Zero.Equals((decimal)CondominiumMeasurementId))
                throw new Exception("Medição da distribuição não informada");

            if (decimal.Zero.Equals((decimal)CondominiumMeasurementUndertakingId))
                throw new Exception("Empreendimento da distribuição não informado");

            if (decimal.Zero.Equals((decimal)ProductId))
                throw new Exception("Produto não informado");

            if (string.IsNullOrEmpty(Code))
                throw new Exception("Código do produto não informado");
        }

        public void ValidTransferValue()
        {
            // Uses exact decimal equality. A TransferValue of 100.00 with owners of 60.00 and
            // 40.00 passes, but owners of 60.00 and 39.99 throw. With no owners the sum is 0, so
            // only a zero TransferValue passes.
            var sumDocTotal = Owners.Sum(c => c.DocTotal);
            if (TransferValue != sumDocTotal)
                throw new Exception("Somatório do total dos proprietários é diferente do valor de repasse do produto.");
        }

        public void FillBeneficiaries()
        {
            // Replaces Owners with the owner rows whose CondominiumMeasurementProductId equals
            // this Id. Any unsaved owners in the previous list are dropped.
            Owners = DBContractOne.GetAll<CondominiumMeasurementOwner>([new(CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementProductId, Id)]);
        }
    }
}
