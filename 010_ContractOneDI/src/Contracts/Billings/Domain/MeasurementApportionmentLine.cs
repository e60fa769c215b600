/*
 * Builds one apportioned billing line from a measurement line and one apportionment share. FillBy
 * copies keys and dimension codes, takes the apportionment's percentage of the line's value as
 * LineTotal, and derives a first unit price and quantity. It then applies either a recorded
 * discount or, through AddGrossUp, a gross-up split that lowers LineTotal. A last branch on the
 * billing type can replace the quantity and unit price again, so FillBy's steps must keep their
 * order. Columns follow the usual TableAdapter pattern of a FieldsName string, a FieldsDescription
 * string and a field per property.
 */
using System;
using System.Data;
using System.Text;
using ContractOne.DI.Measurements;
using Obberel.DI;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings;
using ContractOne.Common.Verifications;
using ContractOne.DI.Sbo;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class MeasurementApportionmentLine : TableAdapter
    {
        /// <summary>
        /// Divisor that turns a percentage into a fraction in the LineTotal and gross-up formulas.
        /// </summary>
        private const decimal ONE_HUNDRED = 100m;

        public MeasurementApportionmentLine() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// Runs this() first so the row starts with every field in place, then hands the source
        /// line to CopyBy.
        /// </summary>
        public MeasurementApportionmentLine(MeasurementApportionmentLine pMeasurementApportionmentLine) : this()
        {
            CopyBy(pMeasurementApportionmentLine);
        }

        /// <summary>
        /// PrjCode and MeasurementLine are plain auto-properties, not backed by a TableAdapterField
        /// like the columns below; FillBy sets both.
        /// </summary>
        public string PrjCode { get; set; }

        public MeasurementLine MeasurementLine { get; set; }

        #region Definition
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementApportionmentLine");
        }
        #endregion

        #region Fields Description
        public struct FieldsDescription
        {
            /// <summary>
            /// Unlike the history row's labels, none of these descriptions is passed through
            /// i18n().
            /// </summary>
            public static readonly string Id =
                "Nº";
            public static readonly string MeasurementApportionmentId =
                "Nº Rateio da medição";
            public static readonly string ContractId =
                "Nº Contrato";
            public static readonly string ContractLineId =
                "Nº da linha do contrato";
            public static readonly string MeasurementId =
                "Nº Medição";
            public static readonly string ItemCode =
                "Cód item";
            public static readonly string ItemName =
                "Desc item";
            public static readonly string Quantity =
                "Qtd";
            public static readonly string PriceUnit =
                "Preço unit";
            public static readonly string UsageId =
                "Utilização";
            public static readonly string LineTotal =
                "Total linha";
            public static readonly string OcrCode =
                "Dimensão 1";
            public static readonly string OcrCode2 =
                "Dimensão 2";
            public static readonly string OcrCode3 =
                "Dimensão 3";
            public static readonly string OcrCode4 =
                "Dimensão 4";
            public static readonly string OcrCode5 =
                "Dimensão 5";
            public static readonly string WhsCode =
                "Depósito";
            public static readonly string DiscPercent =
                "% Desconto";
            public static readonly string DiscValue =
                "Desconto";
            public static readonly string MeasurementLineId =
                "Linha da Medição";
            public static readonly string GrossUpPercent =
                "% Gross Up";
            public static readonly string GrossUpValue =
                "Valor Gross Up";
            public static readonly string UseGrossUp =
                "Utiliza Gross Up";
            public static readonly string ValueProvisionBeforeGrossUp =
                "Valor a Prov. Antes Gross Up";
            public static readonly string BillingType =
                "Faturamento";
        }
        #endregion

        #region Fields Name
        public struct FieldsName
        {
            /// <summary>
            /// Column names for the TableAdapterFields below, paired with the FieldsDescription
            /// member of the same name.
            /// </summary>
            public static readonly string Id = "Id";
            public static readonly string MeasurementApportionmentId = "MeasurementApportionmentId";
            public static readonly string ContractId = "ContractId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string UsageId = "UsageId";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string DiscPercent = "DiscPercent";
            public static readonly string DiscValue = "DiscValue";
            public static readonly string MeasurementLineId = "MeasurementLineId";
            public static readonly string GrossUpPercent = "GrossUpPercent";
            public static readonly string GrossUpValue = "GrossUpValue";
            public static readonly string UseGrossUp = "UseGrossUp";
            public static readonly string ValueProvisionBeforeGrossUp = "ValueProvisionBeforeGrossUp";
            public static readonly string BillingType = "BillingType";
        }
        #endregion

        #region Fields

        private TableAdapterField m_Id =
            new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, primaryKey: true, autoIncrement: true);
        private TableAdapterField m_MeasurementApportionmentId =
            new TableAdapterField(FieldsName.MeasurementApportionmentId, FieldsDescription.MeasurementApportionmentId, DbType.Int32);
        private TableAdapterField m_ContractId =
            new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private TableAdapterField m_ContractLineId =
            new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private TableAdapterField m_MeasurementId =
            new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private TableAdapterField m_ItemCode =
            new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, qtdCaracteres: 20);
        private TableAdapterField m_ItemName =
            new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, qtdCaracteres: 200);
        private TableAdapterField m_Quantity =
            new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal, 16, 6);
        /// <summary>
        /// PriceUnit is the only decimal field given no size arguments. Quantity and LineTotal pass
        /// 16 and 6, and the discount and gross-up fields pass 18 and 6.
        /// </summary>
        private TableAdapterField m_PriceUnit =
            new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
        private TableAdapterField m_UsageId =
            new TableAdapterField(FieldsName.UsageId, FieldsDescription.UsageId, DbType.Int32);
        private TableAdapterField m_LineTotal =
            new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal, 16, 6);
        private TableAdapterField m_OcrCode =
            new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, qtdCaracteres: 10);
        private TableAdapterField m_OcrCode2 =
            new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, qtdCaracteres: 10);
        private TableAdapterField m_OcrCode3 =
            new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, qtdCaracteres: 10);
        private TableAdapterField m_OcrCode4 =
            new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, qtdCaracteres: 10);
        private TableAdapterField m_OcrCode5 =
            new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, qtdCaracteres: 10);
        private TableAdapterField m_WhsCode =
            new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, qtdCaracteres: 20);
        private TableAdapterField m_DiscPercent =
            new TableAdapterField(FieldsName.DiscPercent, FieldsDescription.DiscPercent, DbType.Decimal, 18, 6);
        private TableAdapterField m_DiscValue =
            new TableAdapterField(FieldsName.DiscValue, FieldsDescription.DiscValue, DbType.Decimal, 18, 6);
        private TableAdapterField m_MeasurementLineId =
            new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
        private TableAdapterField m_GrossUpPercent =
            new TableAdapterField(FieldsName.GrossUpPercent, FieldsDescription.GrossUpPercent, DbType.Decimal, 18, 6);
        private TableAdapterField m_GrossUpValue =
            new TableAdapterField(FieldsName.GrossUpValue, FieldsDescription.GrossUpValue, DbType.Decimal, 18, 6);
        private TableAdapterField m_UseGrossUp =
            new TableAdapterField(FieldsName.UseGrossUp, FieldsDescription.UseGrossUp, DbType.Boolean);
        private TableAdapterField m_ValueProvisionBeforeGrossUp =
            new TableAdapterField(FieldsName.ValueProvisionBeforeGrossUp, FieldsDescription.ValueProvisionBeforeGrossUp, DbType.Decimal, 18, 6);
        private TableAdapterField m_BillingType =
            new TableAdapterField(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32);
        #endregion

        #region Attributes/Properts
        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int MeasurementApportionmentId
        {
            get => m_MeasurementApportionmentId.GetInt32();
            set => m_MeasurementApportionmentId.Value = value;
        }
        public string WhsCode
        {
            get => m_WhsCode.GetString();
            set => m_WhsCode.Value = value;
        }

        public int ContractId
        {
            get => m_ContractId.GetInt32();
            set => m_ContractId.Value = value;
        }

        public int ContractLineId
        {
            get => m_ContractLineId.GetInt32();
            set => m_ContractLineId.Value = value;
        }

        public int MeasurementId
        {
            get => m_MeasurementId.GetInt32();
            set => m_MeasurementId.Value = value;
        }

        public string ItemCode
        {
            get => m_ItemCode.GetString();
            set => m_ItemCode.Value = value;
        }

        public string ItemName
        {
            get => m_ItemName.GetString();
            set => m_ItemName.Value = value;
        }

        public decimal Quantity
        {
            get => m_Quantity.GetDecimal();
            set => m_Quantity.Value = value;
        }

        public decimal PriceUnit
        {
            get => m_PriceUnit.GetDecimal();
            set => m_PriceUnit.Value = value;
        }

        public int UsageId
        {
            get => m_UsageId.GetInt32();
            set => m_UsageId.Value = value;
        }

        public decimal LineTotal
        {
            get => m_LineTotal.GetDecimal();
            set => m_LineTotal.Value = value;
        }

        public string OcrCode
        {
            get => m_OcrCode.GetString();
            set => m_OcrCode.Value = value;
        }

        public string OcrCode2
        {
            get => m_OcrCode2.GetString();
            set => m_OcrCode2.Value = value;
        }

        public string OcrCode3
        {
            get => m_OcrCode3.GetString();
            set => m_OcrCode3.Value = value;
        }

        public string OcrCode4
        {
            get => m_OcrCode4.GetString();
            set => m_OcrCode4.Value = value;
        }

        public string OcrCode5
        {
            get => m_OcrCode5.GetString();
            set => m_OcrCode5.Value = value;
        }

        public decimal DiscPercent
        {
            get => m_DiscPercent.GetDecimal();
            set => m_DiscPercent.Value = value;
        }

        public decimal DiscValue
        {
            get => m_DiscValue.GetDecimal();
            set => m_DiscValue.Value = value;
        }

        public int MeasurementLineId
        {
            get => m_MeasurementLineId.GetInt32();
            set => m_MeasurementLineId.Value = value;
        }

        public decimal GrossUpPercent
        {
            get => m_GrossUpPercent.GetDecimal();
            set => m_GrossUpPercent.Value = value;
        }

        public decimal GrossUpValue
        {
            get => m_GrossUpValue.GetDecimal();
            set => m_GrossUpValue.Value = value;
        }

        public bool UseGrossUp
        {
            get => m_UseGrossUp.GetBoolean();
            set => m_UseGrossUp.Value = value;
        }

        public decimal ValueProvisionBeforeGrossUp
        {
            get => m_ValueProvisionBeforeGrossUp.GetDecimal();
            set => m_ValueProvisionBeforeGrossUp.Value = value;
        }
        public int BillingType
        {
            get => m_BillingType.GetInt32();
            set => m_BillingType.Value = value;
        }
        /// <summary>
        /// Typed view over the stored integer. The cast is unchecked, so a stored number with no
        /// matching enum member comes back as that raw value instead of failing.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum
        {
            get => (BillingTypeEnum)BillingType;
            set => BillingType = (int)value;
        }

        #endregion

        /// <summary>
        /// The order of steps matters. UseGrossUp must be set before the discount step, and
        /// LineTotal and PriceUnit before CalcQuantity. The discount or gross-up step must run
        /// before the final billing-type branch, which reads the possibly reduced LineTotal and may
        /// overwrite PriceUnit and Quantity.
        /// </summary>
        public void FillBy(Measurement measurement, MeasurementLine measurementLine,
            Apportionment apportionment, Setting setting)
        {
            MeasurementLine = measurementLine;
            MeasurementId = measurement.Id;
            ContractId = measurement.ContractId;
            ContractLineId = measurementLine.ContractLineId;
            MeasurementLineId = measurementLine.Id;
            // Set early because both the discount branch below and AddGrossUp read this property.
            UseGrossUp = measurementLine.UseGrossUp;

            // Read as a percentage: 25 means a quarter of the line's value goes to this
            // apportionment.
            decimal percentual = apportionment.Percentage;

            // The share is taken from the value left after the guaranteed owner amount, while
            // PriceUnit gets that whole value. Example: 25 percent of 1000 gives LineTotal 250.00
            // and PriceUnit 1000, so CalcQuantity later yields 0.25.
            if (measurementLine.ConsiderGuaranteedOwnerValueInOrder)
            {
                LineTotal = Math.Round(percentual * (measurementLine.TotalAfterGuaranteedOwnerValue / ONE_HUNDRED), 2);
                PriceUnit = measurementLine.TotalAfterGuaranteedOwnerValue;
            }
            else
            {
                // Math.Round with two digits uses the default to-even rule at midpoints. Example:
                // 40 percent of 1234.56 is 493.824, which rounds to 493.82. PriceUnit here comes
                // from the apportionment, not from the line.
                LineTotal = Math.Round(percentual * (measurementLine.MeasurementTotal / ONE_HUNDRED), 2);
                PriceUnit = apportionment.PriceUnit;
            }

            // Computed from the LineTotal and PriceUnit just set. The final branch below may still
            // replace it.
            Quantity = this.CalcQuantity(measurementLine);

            UsageId = apportionment.Usages;
            BillingTypeEnum = measurementLine.BillingTypeEnum;
            ItemCode = apportionment.ItemCode;
            // A non-empty alternative name on the apportionment takes precedence over its item
            // name.
            ItemName = !Verify.IsNullOrEmpty(apportionment.AlternativeItemName)
                ? apportionment.AlternativeItemName
                : apportionment.ItemName;
            OcrCode = measurementLine.OcrCode;
            OcrCode2 = measurementLine.OcrCode2;
            OcrCode3 = measurementLine.OcrCode3;
            OcrCode4 = measurementLine.OcrCode4;
            OcrCode5 = measurementLine.OcrCode5;
            WhsCode = apportionment.WhsCode;
            // Without gross-up, the installment discount is only recorded: DiscValue = LineTotal ×
            // DiscPercent / 100, for example 250 × 10 / 100 = 25, and LineTotal stays 250. With
            // gross-up, DiscPercent and DiscValue are left untouched and the discount is
            // subtracted from LineTotal instead.
            if (!UseGrossUp)
            {
                DiscPercent = measurementLine.DiscPercentInstallment;
                DiscValue = LineTotal * (DiscPercent / 100);
            }
            else
                AddGrossUp(measurementLine, apportionment);
            // Billing by calculation, or by installments when the setting does not ask for the
            // calculated quantity, turns the line into one unit priced at the whole LineTotal.
            // Example: 227.5 becomes Quantity 1, PriceUnit 227.5. This replaces both values set
            // earlier.
            if (measurementLine.IsBillingByCalculation() ||
                (measurementLine.IsBillingWithInstallments() && !setting.ConsiderCalculatedQuantityWhenReleasing))
            {
                PriceUnit = LineTotal;
                Quantity = decimal.One;
            }
            else if (measurementLine.IsBillingMeasurement() && measurementLine.IsMeasurementByQuantity())
            {
                // Only for measurement billing measured by quantity: the measurement's total
                // quantity replaces the CalcQuantity result, and the unit price is worked back
                // from this share's LineTotal.
                Quantity = measurementLine.MeasurementQuantityTotal;
                // A MeasurementQuantityTotal of zero leaves the unit price as already set.
                // Example: 250 / 3 = 83.333333.
                if (Quantity != 0)
                    PriceUnit = Math.Round(LineTotal / Quantity, 6, MidpointRounding.AwayFromZero);
            }

            PrjCode = measurementLine.PrjCode;
        }

        /// <summary>
        /// Splits the apportioned gross-up out of LineTotal, discounts the rest and stores the
        /// pieces; nothing here is rounded. Example: line GrossUpValue 100 at 25 percent gives 25.
        /// With LineTotal 250 the part without gross-up is 225, and a 10 percent installment
        /// discount on it is 22.5. ValueProvisionBeforeGrossUp becomes 202.5 and LineTotal becomes
        /// 227.5, still including the 25.
        /// </summary>
        private void AddGrossUp(MeasurementLine measurementLine, Apportionment apportionment)
        {
            // Repeats the caller's check, so calling this method with gross-up off changes
            // nothing.
            if (!UseGrossUp)
                return;

            decimal grossUpValue = measurementLine.GrossUpValue * (apportionment.Percentage / ONE_HUNDRED);
            decimal totalNoGrossUp = LineTotal - grossUpValue;
            decimal discValue = totalNoGrossUp * (measurementLine.DiscPercentInstallment / ONE_HUNDRED);

            ValueProvisionBeforeGrossUp = totalNoGrossUp - discValue;
            GrossUpPercent = measurementLine.GrossUpPercent;
            GrossUpValue = grossUpValue;
            // Only the discount is removed; the gross-up share stays inside LineTotal.
            LineTotal -= discValue;
        }

        /// <summary>
        /// Quantity is this share divided by the unit price, unrounded. A zero or negative
        /// PriceUnit gives 1 instead of dividing. Example: 493.82 / 30 = 16.460666…
        /// </summary>
        private decimal CalcQuantity(MeasurementLine msrLine)
        {
            return PriceUnit > 0 ? LineTotal / PriceUnit : 1;
        }

        /// <summary>
        /// Compares the stored billing type, not the type of the attached MeasurementLine.
        /// </summary>
        public bool IsBillingMeasurement()
            => BillingTypeEnum.Equals(BillingTypeEnum.Measurement);
    }
}
