/*
 * Represents one undertaking row of a condominium measurement, holding the products distributed to
 * it, each of which holds its own owners. Before an add, the row's keys are checked, and
 * DistributionValue must equal the sum of every owner's DocTotal across all products. Before an
 * update, only the key checks run. After either save, products receive this row's Id and
 * CondominiumMeasurementId, are passed to SaveLines and are set to Idle. FillProducts reloads the
 * product list from the database by this row's Id.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements
{
    public class CondominiumMeasurementUndertaking : TableAdapter
    {
        private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_CondominiumMeasurementId = new(FieldsName.CondominiumMeasurementId, FieldsDescription.CondominiumMeasurementId, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementLineId = new(FieldsName.CondominiumMeasurementLineId, FieldsDescription.CondominiumMeasurementLineId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingId = new(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingCode = new(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20);
        private readonly TableAdapterField m_UndertakingName = new(FieldsName.UndertakingName, FieldsDescription.UndertakingName, 100);
        /// <summary>
        /// The percentage and the value share the Decimal type with 18 and 6 as size arguments.
        /// Only DistributionValue takes part in the total check.
        /// </summary>
        private readonly TableAdapterField m_DistributionPrct = new(FieldsName.DistributionPrct, FieldsDescription.DistributionPrct, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DistributionValue = new(FieldsName.DistributionValue, FieldsDescription.DistributionValue, DbType.Decimal, 18, 6);

        /// <summary>
        /// Handlers are attached here, and Products starts empty so the sum and the ForEach calls
        /// always have a list to walk.
        /// </summary>
        public CondominiumMeasurementUndertaking() : base(CondominiumMeasurementUndertaking.Definition.TableName, false)
        {
            OnBeforeAdd += new(RentMeasurementUndertaking_OnBeforeAdd);
            OnBeforeUpdate += new(RentMeasurementUndertaking_OnBeforeUpdate);
            OnAfterAdd += new(RentMeasurementUndertaking_OnAfterAdd);
            OnAfterUpdate += new(RentMeasurementUndertaking_OnAfterUpdate);
            Products = [];
        }

        /// <summary>
        /// Chains to the parameterless constructor so the handlers and the empty Products list
        /// exist before CopyBy runs.
        /// </summary>
        public CondominiumMeasurementUndertaking(CondominiumMeasurementUndertaking condominiumMeasurementUndertaking)
            : this()
        {
            CopyBy(condominiumMeasurementUndertaking);
        }

        /// <summary>
        /// On insert, the key checks run before the distribution total, so a missing key is
        /// reported first.
        /// </summary>
        private void RentMeasurementUndertaking_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidDistributionValue();
        }

        /// <summary>
        /// Updates skip ValidDistributionValue, so owner totals are not checked against
        /// DistributionValue again on update.
        /// </summary>
        private void RentMeasurementUndertaking_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void RentMeasurementUndertaking_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // Both ids are stamped because CondominiumMeasurementProduct.Validate rejects a
            // product whose CondominiumMeasurementId or CondominiumMeasurementUndertakingId is 0.
            Products.ForEach(c => { c.CondominiumMeasurementUndertakingId = Id; c.CondominiumMeasurementId = CondominiumMeasurementId; });
            // SaveLines follows the stamping so the products are saved with both keys. Setting
            // them to Idle afterward means a later update stamps only the products still in the
            // Add state.
            SaveLines(Products); Products.ForEach(c => c.StateRecord = eState.Idle);
        }

        private void RentMeasurementUndertaking_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // Only products in the Add state are stamped; products in any other state keep the
            // keys they hold.
            Products.Where(c => eState.Add == c.StateRecord).ToList().ForEach(c => { c.CondominiumMeasurementUndertakingId = Id; c.CondominiumMeasurementId = CondominiumMeasurementId; });

            SaveLines(Products);
            Products.ForEach(c => c.StateRecord = eState.Idle);
        }

        /// <summary>
        /// Child product rows, each carrying its own Owners list, which ValidDistributionValue
        /// walks.
        /// </summary>
        public List<CondominiumMeasurementProduct> Products { get; set; }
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
        public int CondominiumMeasurementLineId
        {
            get { return m_CondominiumMeasurementLineId.GetInt32(); }
            set { m_CondominiumMeasurementLineId.Value = value; }
        }
        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }
        public string UndertakingCode
        {
            get { return m_UndertakingCode.GetString(); }
            set { m_UndertakingCode.Value = value; }
        }
        public string UndertakingName
        {
            get { return m_UndertakingName.GetString(); }
            set { m_UndertakingName.Value = value; }
        }
        public decimal DistributionPrct
        {
            get { return m_DistributionPrct.GetDecimal(); }
            set { m_DistributionPrct.Value = value; }
        }
        public decimal DistributionValue
        {
            get { return m_DistributionValue.GetDecimal(); }
            set { m_DistributionValue.Value = value; }
        }

        public struct Definition
        {
            /// <summary>
            /// The table name is built by Prefix.DefaultTableName from the entity name.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("CondominiumMeasurementUndertaking");
        }

        /// <summary>
        /// Column names for the fields above.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CondominiumMeasurementId = "CondominiumMeasurementId";
            public static readonly string CondominiumMeasurementLineId = "CondominiumMeasurementLineId";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UndertakingCode = "UndertakingCode";
            public static readonly string UndertakingName = "UndertakingName";
            public static readonly string DistributionPrct = "DistributionPrct";
            public static readonly string DistributionValue = "DistributionValue";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Labels are passed through i18n(), as the validation messages below are.
            /// </summary>
            public static readonly string Id = $"Código".i18n();
            public static readonly string CondominiumMeasurementId = $"Medição da Distribuição".i18n();
            public static readonly string CondominiumMeasurementLineId = $"Linha Medição da Distribuição".i18n();
            public static readonly string UndertakingId = $"Emp. Cód. Interno".i18n();
            public static readonly string UndertakingCode = $"Cód. Empreendimento".i18n();
            public static readonly string UndertakingName = $"Nome Empreendimento".i18n();
            public static readonly string DistributionPrct = $"% Para Distribuição".i18n();
            public static readonly string DistributionValue = $"Valor Para Distribuição".i18n();
        }

        /// <summary>
        /// Ids are compared with zero after a cast to decimal, so only 0 fails and a negative id
        /// passes. UndertakingCode fails when null or empty, while a code of only spaces passes.
        /// </summary>
        public void Validate()
        {
            if (decimal.Zero.Equals((decimal)CondominiumMeasurementId))
                throw new Exception($"Medição da distribuição não informada".i18n());

            if (decimal.Zero.Equals((decimal)CondominiumMeasurementLineId))
                throw new Exception($"Linha da Medição da distribuição não informada".i18n());

            if (decimal.Zero.Equals((decimal)UndertakingId))
                throw new Exception($"Empreendimento não informado".i18n());

            if (string.IsNullOrEmpty(UndertakingCode))
                throw new Exception($"Código do empreendimento não informado.".i18n());
        }

        public void ValidDistributionValue()
        {
            // Sums across two levels. Products whose owners hold [30, 20] and [50] give 100, which
            // DistributionValue must match exactly. A product with no owners adds 0, and the
            // products' own TransferValue is not used here.
            var total = Products.Sum(p => p.Owners.Sum(b => b.DocTotal));

            if (DistributionValue != total)
                throw new Exception($"Somatório a repassar aos proprietários é diferente do valor para distribuição do empreendimento.".i18n());
        }

        public void FillProducts()
        {
            // Replaces Products with the product rows whose CondominiumMeasurementUndertakingId
            // equals this Id. The loaded products' Owners are not filled here.
            Products = DBContractOne.GetAll<CondominiumMeasurementProduct>([new(CondominiumMeasurementProduct.FieldsName.CondominiumMeasurementUndertakingId, Id)]);
        }
    }
}
