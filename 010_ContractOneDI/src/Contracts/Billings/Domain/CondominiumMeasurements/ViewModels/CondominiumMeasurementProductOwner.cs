/*
 * Holds one owner's share of a condominium measurement product: the measurement and product ids, a
 * calculation index, a transfer value, the owner's participation percentage, the amount to
 * distribute in DocTotal, and a status. As with the measurement, every value lives in a
 * TableAdapterField keyed by FieldsName and labelled by FieldsDescription, and the properties only
 * wrap those fields. The IsStatus helpers turn the stored integer status into yes/no checks.
 * CondominiumMeasurementPartial.SetAllowedValues uses the Allowed and Provisioned checks to decide
 * which DocTotal values count as already released.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels
{
    public class CondominiumMeasurementProductOwner : TableAdapter
    {
        /// <summary>
        /// Create has an empty body and no base call, so the columns are defined only by the field
        /// initializers below.
        /// </summary>
        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string CondominiumMeasurementId = "CondominiumMeasurementId";
            public static readonly string CondominiumMeasurementProductId = "CondominiumMeasurementProductId";
            public static readonly string CalculationIndex = "CalculationIndex";
            public static readonly string TransferValue = "TransferValue";
            public static readonly string CondominiumMeasurementOwnerId = "CondominiumMeasurementOwnerId";
            public static readonly string PercentageParticipation = "PercentageParticipation";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string CondominiumMeasurementOwnerStatus = "CondominiumMeasurementOwnerStatus";
        }

        /// <summary>
        /// Unlike the measurement's labels, these are plain literals with no .i18n() call, and the
        /// measurement id's label is just its key repeated.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string CondominiumMeasurementId = "CondominiumMeasurementId";
            public static readonly string CondominiumMeasurementProductId = "Cód. Med. Produto";
            public static readonly string CalculationIndex = "Índice de Cálculo";
            public static readonly string TransferValue = "Valor Repasse";
            public static readonly string CondominiumMeasurementOwnerId = "Cód. Med. Produto Prop.";
            public static readonly string PercentageParticipation = "% Participação";
            public static readonly string DocTotal = "Total a Distribuir";
            public static readonly string CondominiumMeasurementOwnerStatus = "Status";
        }

        private readonly TableAdapterField m_CondominiumMeasurementId = new(FieldsName.CondominiumMeasurementId, FieldsDescription.CondominiumMeasurementId, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementProductId = new(FieldsName.CondominiumMeasurementProductId, FieldsDescription.CondominiumMeasurementProductId, DbType.Int32);
        /// <summary>
        /// The decimal columns pass two extra numbers, 18 and 6, that the integer columns leave
        /// out.
        /// </summary>
        private readonly TableAdapterField m_CalculationIndex = new(FieldsName.CalculationIndex, FieldsDescription.CalculationIndex, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_TransferValue = new(FieldsName.TransferValue, FieldsDescription.TransferValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_CondominiumMeasurementOwnerId = new(FieldsName.CondominiumMeasurementOwnerId, FieldsDescription.CondominiumMeasurementOwnerId, DbType.Int32);
        private readonly TableAdapterField m_PercentageParticipation = new(FieldsName.PercentageParticipation, FieldsDescription.PercentageParticipation, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DocTotal = new(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_CondominiumMeasurementOwnerStatus = new(FieldsName.CondominiumMeasurementOwnerStatus, FieldsDescription.CondominiumMeasurementOwnerStatus, DbType.Int32);

        public int CondominiumMeasurementId { get => m_CondominiumMeasurementId.GetInt32(); set => m_CondominiumMeasurementId.Value = value; }
        public int CondominiumMeasurementProductId { get => m_CondominiumMeasurementProductId.GetInt32(); set => m_CondominiumMeasurementProductId.Value = value; }
        public decimal CalculationIndex { get => m_CalculationIndex.GetDecimal(); set => m_CalculationIndex.Value = value; }
        public decimal TransferValue { get => m_TransferValue.GetDecimal(); set => m_TransferValue.Value = value; }
        public int CondominiumMeasurementOwnerId { get => m_CondominiumMeasurementOwnerId.GetInt32(); set => m_CondominiumMeasurementOwnerId.Value = value; }
        public decimal PercentageParticipation { get => m_PercentageParticipation.GetDecimal(); set => m_PercentageParticipation.Value = value; }
        /// <summary>
        /// DocTotal is the value that SetAllowedValues on the measurement sums for owners in
        /// Allowed or Provisioned status.
        /// </summary>
        public decimal DocTotal { get => m_DocTotal.GetDecimal(); set => m_DocTotal.Value = value; }
        public int CondominiumMeasurementOwnerStatus { get => m_CondominiumMeasurementOwnerStatus.GetInt32(); set => m_CondominiumMeasurementOwnerStatus.Value = value; }
        /// <summary>
        /// Casts the stored integer without checking that it is a defined enum value, and setting
        /// it writes the int back into the same field. The IsStatus helpers below therefore all
        /// read this one stored number.
        /// </summary>
        public CondominiumMeasurementOwnerStatusEnum CondominiumMeasurementOwnerStatusEnum { get => (CondominiumMeasurementOwnerStatusEnum)CondominiumMeasurementOwnerStatus; set => CondominiumMeasurementOwnerStatus = (int)value; }

        /// <summary>
        /// Each helper compares the cast status with a single enum member. A stored value that
        /// matches none of the four members makes all four helpers return false.
        /// </summary>
        public bool IsStatusNone() => CondominiumMeasurementOwnerStatusEnum.Equals(CondominiumMeasurementOwnerStatusEnum.None);
        public bool IsStatusAllowed() => CondominiumMeasurementOwnerStatusEnum.Equals(CondominiumMeasurementOwnerStatusEnum.Allowed);
        public bool IsStatusProvisioned() => CondominiumMeasurementOwnerStatusEnum.Equals(CondominiumMeasurementOwnerStatusEnum.Provisioned);
        public bool IsStatusWaitingRelease() => CondominiumMeasurementOwnerStatusEnum.Equals(CondominiumMeasurementOwnerStatusEnum.WaitingRelease);
    }
}
