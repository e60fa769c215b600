/*
 * Maps one row of the rent-measurement undertaking table onto TableAdapter fields, with one
 * private field per column and a typed property reading and writing each. The constructor hooks
 * save events: before an add it runs Validate and ValidDistributionValue, and before an update
 * only Validate. After either save, the child RentMeasurementProduct lines are stamped with this
 * row's Id and RentMeasurementId, passed to SaveLines and marked Unchanged. FillProducts loads
 * those children by this row's Id. Products should hold the intended lines before saving, because
 * the after-save handlers work from that list.
 */
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Provisions.RentMeasurements
{
    public class RentMeasurementUndertaking : TableAdapter
    {
        /// <summary>
        /// One field per table column; the name and label come from FieldsName and
        /// FieldsDescription, and the properties below read and write these fields.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

        private readonly TableAdapterField m_RentMeasurementId = new TableAdapterField(FieldsName.RentMeasurementId, FieldsDescription.RentMeasurementId, DbType.Int32);

        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);

        private readonly TableAdapterField m_UndertakingCode = new TableAdapterField(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20);

        private readonly TableAdapterField m_UndertakingName = new TableAdapterField(FieldsName.UndertakingName, FieldsDescription.UndertakingName, 100);

        private readonly TableAdapterField m_BaseValue = new TableAdapterField(FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_DistributionPrct = new TableAdapterField(FieldsName.DistributionPrct, FieldsDescription.DistributionPrct, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_DistributionValue = new TableAdapterField(FieldsName.DistributionValue, FieldsDescription.DistributionValue, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_WeightSum = new TableAdapterField(FieldsName.WeightSum, FieldsDescription.WeightSum, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_WeightValue = new TableAdapterField(FieldsName.WeightValue, FieldsDescription.WeightValue, DbType.Decimal, 18, 6);

        /// <summary>
        /// Creating Products as an empty list here means the after-save handlers and
        /// ValidDistributionValue find a list rather than null on a fresh record.
        /// </summary>
        public RentMeasurementUndertaking() : base(Definition.TableName, false)
        {
            OnBeforeAdd += RentMeasurementUndertaking_OnBeforeAdd;
            OnBeforeUpdate += RentMeasurementUndertaking_OnBeforeUpdate;
            OnAfterAdd += RentMeasurementUndertaking_OnAfterAdd;
            OnAfterUpdate += RentMeasurementUndertaking_OnAfterUpdate;

            Products = new List<RentMeasurementProduct>();
        }

        /// <summary>
        /// Calling this() first attaches the save handlers and the empty Products list before
        /// CopyBy copies the source record.
        /// </summary>
        public RentMeasurementUndertaking(RentMeasurementUndertaking rentMeasurementUndertaking) : this()
        {
            CopyBy(rentMeasurementUndertaking);
        }

        /// <summary>
        /// Only an insert checks the distribution total; updates skip ValidDistributionValue and
        /// run only Validate.
        /// </summary>
        private void RentMeasurementUndertaking_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidDistributionValue();
        }

        private void RentMeasurementUndertaking_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Each product gets this row's Id and RentMeasurementId so the child rows point at the
        /// parent just saved, and then every product's StateRecord is reset to Unchanged.
        /// </summary>
        private void RentMeasurementUndertaking_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Products.ForEach(c =>
            {
                c.RentMeasurementUndertakingId = Id;
                c.RentMeasurementId = RentMeasurementId;
            });

            SaveLines(Products);

            Products.ForEach(c => c.StateRecord = eState.Unchanged);
        }

        /// <summary>
        /// Only products in the Added state get the parent ids here, since existing lines already
        /// carry them; the whole list still goes to SaveLines and is then reset to Unchanged.
        /// </summary>
        private void RentMeasurementUndertaking_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            Products.Where(c => eState.Added.Equals(c.StateRecord)).ToList().ForEach(c =>
            {
                c.RentMeasurementUndertakingId = Id;
                c.RentMeasurementId = RentMeasurementId;
            });

            SaveLines(Products);

            Products.ForEach(c => c.StateRecord = eState.Unchanged);
        }

        public List<RentMeasurementProduct> Products { get; set; }

        /// <summary>
        /// Each property reads its field through a typed getter such as GetInt32 or GetDecimal and
        /// writes the raw value straight back to the field.
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int RentMeasurementId
        {
            get { return m_RentMeasurementId.GetInt32(); }
            set { m_RentMeasurementId.Value = value; }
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

        public decimal BaseValue
        {
            get { return m_BaseValue.GetDecimal(); }
            set { m_BaseValue.Value = value; }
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
        /// Throws on the first missing key: a RentMeasurementId of zero, then an UndertakingId of
        /// zero, then a null or empty UndertakingCode.
        /// </summary>
        public void Validate()
        {
            decimal decimalDefault = decimal.Zero;

            if (decimalDefault.Equals(RentMeasurementId)) throw new Exception("Medição da distribuição não informada");

            decimalDefault = decimal.Zero;
            if (decimalDefault.Equals(UndertakingId)) throw new Exception("Empreendimento não informado");

            if (string.IsNullOrEmpty(UndertakingCode)) throw new Exception("Código do empreendimento não informado.");
        }

        /// <summary>
        /// Sums RentTotal over every beneficiary of every product, with no tolerance. For example,
        /// one product with RentTotals 100 and 50 and another with 25 give 175, so
        /// DistributionValue must be exactly 175. An empty Products list sums to 0.
        /// </summary>
        public void ValidDistributionValue()
        {
            decimal decimalDefault = Products.Sum(p => p.Beneficiaries.Sum(b => b.RentTotal));

            if (DistributionValue != decimalDefault) throw new Exception("Somatório a repassar aos beneficiários é diferente do valor para distribuição do empreendimento.");
        }

        /// <summary>
        /// Replaces Products with every stored product whose RentMeasurementUndertakingId equals
        /// this Id, so Id must be set before the call.
        /// </summary>
        public void FillProducts()
        {
            Products = DBContractOne.GetAll<RentMeasurementProduct>(new KeyValuePair<string, object>(RentMeasurementProduct.FieldsName.RentMeasurementUndertakingId, Id));
        }

        /// <summary>
        /// The table name is built from the class name by Prefix.DefaultTableName.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(RentMeasurementUndertaking));
        }

        /// <summary>
        /// Column names match the property names through nameof and are used when the fields above
        /// are built.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);

            public static readonly string RentMeasurementId = nameof(RentMeasurementId);

            public static readonly string UndertakingId = nameof(UndertakingId);

            public static readonly string UndertakingCode = nameof(UndertakingCode);

            public static readonly string UndertakingName = nameof(UndertakingName);

            public static readonly string BaseValue = nameof(BaseValue);

            public static readonly string DistributionPrct = nameof(DistributionPrct);

            public static readonly string DistributionValue = nameof(DistributionValue);

            public static readonly string WeightSum = nameof(WeightSum);

            public static readonly string WeightValue = nameof(WeightValue);
        }

        /// <summary>
        /// Portuguese display labels, one for each column in FieldsName.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";

            public static readonly string RentMeasurementId = "Medição de Aluguel";

            public static readonly string UndertakingId = "Emp. Cód. Interno";

            public static readonly string UndertakingCode = "Cód. Empreendimento";

            public static readonly string UndertakingName = "Nome Empreendimento";

            public static readonly string BaseValue = "Valor Base";

            public static readonly string DistributionPrct = "% Para Distribuição";

            public static readonly string DistributionValue = "Valor Para Distribuição";

            public static readonly string WeightSum = "Somatório do Peso";

            public static readonly string WeightValue = "Valor do Peso";
        }
    }
}
