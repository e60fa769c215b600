/*
 * Holds one beneficiary row of a rent measurement product, with its weight, transfer value, rent
 * percentage, RentTotal and an integer status. Each property stores its value through a private
 * TableAdapterField named by FieldsName and described by FieldsDescription. The status is exposed
 * as RentMeasurementBeneficiaryStatusEnum and tested by four predicates.
 * RentMeasurementPartial.SetAllowedValues uses IsStatusAllowed, IsStatusProvisioned and RentTotal
 * to decide which amounts count as released.
 */
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Provisions.RentMeasurements.ViewModels
{
    public class RentMeasurementProductBeneficiary : TableAdapter
    {
        /// <summary>
        /// Column names built with nameof, so each string equals its member name; for example
        /// FieldsName.RentTotal is "RentTotal".
        /// </summary>
        public struct FieldsName
        {
            public static readonly string RentMeasurementId = nameof(RentMeasurementId);
            public static readonly string RentMeasurementProductId = nameof(RentMeasurementProductId);
            public static readonly string Weight = nameof(Weight);
            public static readonly string TransferValue = nameof(TransferValue);
            public static readonly string RentMeasurementBeneficiaryId = nameof(RentMeasurementBeneficiaryId);
            public static readonly string PercentageRent = nameof(PercentageRent);
            public static readonly string RentTotal = nameof(RentTotal);
            public static readonly string RentMeasurementBeneficiaryStatus = nameof(RentMeasurementBeneficiaryStatus);
        }

        /// <summary>
        /// Portuguese text passed as each field's second constructor argument, keyed by the same
        /// member names as FieldsName.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string RentMeasurementId = "RentMeasurementId";
            public static readonly string RentMeasurementProductId = "Cód. Med. Produto";
            public static readonly string Weight = "Peso";
            public static readonly string TransferValue = "Valor Repasse";
            public static readonly string RentMeasurementBeneficiaryId = "Cód. Med. Produto Beneficiário";
            public static readonly string PercentageRent = "% Aluguel";
            public static readonly string RentTotal = "Total a Distribuir";
            public static readonly string RentMeasurementBeneficiaryStatus = "Status";
        }

        public override void Create()
        {
        }

        private readonly TableAdapterField m_RentMeasurementId = new TableAdapterField(FieldsName.RentMeasurementId, FieldsDescription.RentMeasurementId, DbType.Int32);
        private readonly TableAdapterField m_RentMeasurementProductId = new TableAdapterField(FieldsName.RentMeasurementProductId, FieldsDescription.RentMeasurementProductId, DbType.Int32);
        /// <summary>
        /// The four decimal fields pass 18 and 6 after DbType.Decimal, while the Int32 fields pass
        /// only the DbType.
        /// </summary>
        private readonly TableAdapterField m_Weight = new TableAdapterField(FieldsName.Weight, FieldsDescription.Weight, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_TransferValue = new TableAdapterField(FieldsName.TransferValue, FieldsDescription.TransferValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_RentMeasurementBeneficiaryId = new TableAdapterField(FieldsName.RentMeasurementBeneficiaryId, FieldsDescription.RentMeasurementBeneficiaryId, DbType.Int32);
        private readonly TableAdapterField m_PercentageRent = new TableAdapterField(FieldsName.PercentageRent, FieldsDescription.PercentageRent, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_RentTotal = new TableAdapterField(FieldsName.RentTotal, FieldsDescription.RentTotal, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_RentMeasurementBeneficiaryStatus = new TableAdapterField(FieldsName.RentMeasurementBeneficiaryStatus, FieldsDescription.RentMeasurementBeneficiaryStatus, DbType.Int32);

        public int RentMeasurementId { get => m_RentMeasurementId.GetInt32(); set => m_RentMeasurementId.Value = value; }
        public int RentMeasurementProductId { get => m_RentMeasurementProductId.GetInt32(); set => m_RentMeasurementProductId.Value = value; }
        public decimal Weight { get => m_Weight.GetDecimal(); set => m_Weight.Value = value; }
        public decimal TransferValue { get => m_TransferValue.GetDecimal(); set => m_TransferValue.Value = value; }
        public int RentMeasurementBeneficiaryId { get => m_RentMeasurementBeneficiaryId.GetInt32(); set => m_RentMeasurementBeneficiaryId.Value = value; }
        public decimal PercentageRent { get => m_PercentageRent.GetDecimal(); set => m_PercentageRent.Value = value; }
        /// <summary>
        /// RentMeasurementPartial.SetAllowedValues adds this amount into DocTotalAllowed when the
        /// row's status is Allowed or Provisioned. Under any other status it remains part of
        /// DocTotalToAllow.
        /// </summary>
        public decimal RentTotal { get => m_RentTotal.GetDecimal(); set => m_RentTotal.Value = value; }
        public int RentMeasurementBeneficiaryStatus { get => m_RentMeasurementBeneficiaryStatus.GetInt32(); set => m_RentMeasurementBeneficiaryStatus.Value = value; }

        /// <summary>
        /// Unchecked cast in both directions. A stored int with no matching enum member converts
        /// without error and makes every predicate below false.
        /// </summary>
        public RentMeasurementBeneficiaryStatusEnum RentMeasurementBeneficiaryStatusEnum { get => (RentMeasurementBeneficiaryStatusEnum)RentMeasurementBeneficiaryStatus; set => RentMeasurementBeneficiaryStatus = (int)value; }

        /// <summary>
        /// Each predicate boxes both enum values and compares them with Equals. The result is true
        /// only when the stored int equals that member's value.
        /// </summary>
        public bool IsStatusNone() => RentMeasurementBeneficiaryStatusEnum.None.Equals(RentMeasurementBeneficiaryStatusEnum);
        public bool IsStatusAllowed() => RentMeasurementBeneficiaryStatusEnum.Allowed.Equals(RentMeasurementBeneficiaryStatusEnum);
        public bool IsStatusProvisioned() => RentMeasurementBeneficiaryStatusEnum.Provisioned.Equals(RentMeasurementBeneficiaryStatusEnum);
        public bool IsStatusWaitingRelease() => RentMeasurementBeneficiaryStatusEnum.WaitingRelease.Equals(RentMeasurementBeneficiaryStatusEnum);
    }
}
