/*
 * Holds one row describing a guaranteed billing amount for a contract line, using the same
 * TableAdapterField pattern: typed properties over column fields, enum views cast from integer
 * columns, and Is... checks against single enum members. FillByBillCalculation copies a
 * BillingCalculation's line, item and type data, computes a discount only for installment billing,
 * and sets the base value. After that, MeasurementBaseTotal reports the base minus the discount,
 * floored at zero. MeasurementLineId, MeasurementValue and the two status columns are not set
 * there. The two subclasses add only constructors, an empty Create and, for the owner variant, one
 * extra id.
 */
using System;
using System.Data;
using ContractOne.DI.Contracts.Measurements;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Billings.Domain.BillingCalculations
{
    public class BillingCalculationGuaranteed: TableAdapter
    {
        #region Campos do Banco
        /// <summary>
        /// Column fields, named and labelled from the FieldsName and FieldsDescription structs
        /// below.
        /// </summary>
        readonly TableAdapterField m_ContractLineId            = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        readonly TableAdapterField m_GuaranteedSeq             = new TableAdapterField(FieldsName.GuaranteedSeq, FieldsDescription.GuaranteedSeq, DbType.Int32);
        readonly TableAdapterField m_Guaranteed                = new TableAdapterField(FieldsName.Guaranteed, FieldsDescription.Guaranteed, DbType.Boolean);
        readonly TableAdapterField m_ChargeNegativeBalance     = new TableAdapterField(FieldsName.ChargeNegativeBalance, FieldsDescription.ChargeNegativeBalance, DbType.Boolean);
        readonly TableAdapterField m_ItemCode                  = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        readonly TableAdapterField m_ItemName                  = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        readonly TableAdapterField m_BillingType               = new TableAdapterField(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32);
        readonly TableAdapterField m_CalculationTypeId         = new TableAdapterField(FieldsName.CalculationTypeId, FieldsDescription.CalculationTypeId, DbType.Int32);
        readonly TableAdapterField m_MeasurementLineId         = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
        /// <summary>
        /// The measurement decimals pass 18 and 6 after DbType.Decimal, which the decimal columns
        /// in the expression and negotiation classes do not.
        /// </summary>
        readonly TableAdapterField m_MeasurementDiscount       = new TableAdapterField(FieldsName.MeasurementDiscount, FieldsDescription.MeasurementDiscount, DbType.Decimal, 18, 6);
        readonly TableAdapterField m_MeasurementBaseValue      = new TableAdapterField(FieldsName.MeasurementBaseValue, FieldsDescription.MeasurementBaseValue, DbType.Decimal, 18, 6);
        readonly TableAdapterField m_MeasurementValue          = new TableAdapterField(FieldsName.MeasurementValue, FieldsDescription.MeasurementValue, DbType.Decimal, 18, 6);
        readonly TableAdapterField m_GuaranteedStatusId        = new TableAdapterField(FieldsName.GuaranteedStatusId, FieldsDescription.GuaranteedStatusId, DbType.Int32);
        /// <summary>
        /// Has a field like the other columns, but the MeasurementBaseTotal property computes its
        /// value instead of reading this field.
        /// </summary>
        readonly TableAdapterField m_MeasurementBaseTotal      = new TableAdapterField(FieldsName.MeasurementBaseTotal, FieldsDescription.MeasurementBaseTotal, DbType.Decimal, 18, 6);
        readonly TableAdapterField m_FromMeasurementGrouped    = new TableAdapterField(FieldsName.FromMeasurementGrouped, FieldsDescription.FromMeasurementGrouped, DbType.Boolean);
        readonly TableAdapterField m_GuaranteedMinimumStatus   = new TableAdapterField(FieldsName.GuaranteedMinimumStatus, FieldsDescription.GuaranteedMinimumStatus, DbType.Int32);

        #endregion

        /// <summary>
        /// Empty override, so Create adds no work in this class, and the overrides in the two
        /// subclasses are empty as well.
        /// </summary>
        public override void Create()
        {
            
        }
        
        /// <summary>
        /// Set from the flag passed to FillByBillCalculation.
        /// </summary>
        public bool FromMeasurementGrouped
        {
            get => m_FromMeasurementGrouped.GetBoolean();
            set => m_FromMeasurementGrouped.Value = value;
        }

        public Int32 ContractLineId
        {
            get
            {
                return m_ContractLineId.GetInt32();
            }
            set
            {
                m_ContractLineId.Value = value;
            }
        }

        public Int32 GuaranteedSeq
        {
            get
            {
                return m_GuaranteedSeq.GetInt32();
            }
            set
            {
                m_GuaranteedSeq.Value = value;
            }
        }

        /// <summary>
        /// A boolean column copied from the BillingCalculation. It is separate from
        /// GuaranteedStatusId, which is what IsGuaranteed reads.
        /// </summary>
        public Boolean Guaranteed
        {
            get
            {
                return m_Guaranteed.GetBoolean();
            }
            set
            {
                m_Guaranteed.Value = value;
            }
        }

        public Boolean ChargeNegativeBalance
        {
            get
            {
                return m_ChargeNegativeBalance.GetBoolean();
            }
            set
            {
                m_ChargeNegativeBalance.Value = value;
            }
        }

        public String ItemCode
        {
            get
            {
                return m_ItemCode.GetString();
            }
            set
            {
                m_ItemCode.Value = value;
            }
        }

        public String ItemName
        {
            get
            {
                return m_ItemName.GetString();
            }
            set
            {
                m_ItemName.Value = value;
            }
        }

        public Int32 BillingType
        {
            get
            {
                return m_BillingType.GetInt32();
            }
            set
            {
                m_BillingType.Value = value;
            }
        }

        /// <summary>
        /// Enum view of BillingType. It casts in both directions, so both properties share one
        /// column, and IsBillingByCalculation reads it.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum
        {
            get
            {
                return (BillingTypeEnum)BillingType;
            }
            set
            {
                BillingType = (Int32)value;
            }
        }

        public Int32 CalculationTypeId
        {
            get
            {
                return m_CalculationTypeId.GetInt32();
            }
            set
            {
                m_CalculationTypeId.Value = value;
            }
        }

        /// <summary>
        /// Enum view of CalculationTypeId, cast the same way and read by
        /// IsCalculationTypeExpression.
        /// </summary>
        public CalculationTypeEnum CalculationTypeEnum
        {
            get
            {
                return (CalculationTypeEnum)CalculationTypeId;
            }
            set
            {
                CalculationTypeId = (Int32)value;
            }
        }

        public Int32 MeasurementLineId
        {
            get
            {
                return m_MeasurementLineId.GetInt32();
            }
            set
            {
                m_MeasurementLineId.Value = value;
            }
        }

        /// <summary>
        /// Set by FillByBillCalculation to the installment discount, or to 0 for other billing
        /// types.
        /// </summary>
        public Decimal MeasurementDiscount
        {
            get
            {
                return m_MeasurementDiscount.GetDecimal();
            }
            set
            {
                m_MeasurementDiscount.Value = value;
            }
        }

        /// <summary>
        /// Set by FillByBillCalculation to the source's DocTotal, before any discount.
        /// </summary>
        public Decimal MeasurementBaseValue
        {
            get
            {
                return m_MeasurementBaseValue.GetDecimal();
            }
            set
            {
                m_MeasurementBaseValue.Value = value;
            }
        }

        /// <summary>
        /// Not assigned by FillByBillCalculation, so it keeps any earlier value until it is set
        /// elsewhere.
        /// </summary>
        public Decimal MeasurementValue
        {
            get
            {
                return m_MeasurementValue.GetDecimal();
            }
            set
            {
                m_MeasurementValue.Value = value;
            }
        }

        public Int32 GuaranteedStatusId
        {
            get
            {
                return m_GuaranteedStatusId.GetInt32();
            }
            set
            {
                m_GuaranteedStatusId.Value = value;
            }
        }

        /// <summary>
        /// Read-only and recomputed on every read, so it follows later changes to
        /// MeasurementBaseValue or MeasurementDiscount.
        /// </summary>
        public Decimal MeasurementBaseTotal
        {
            get => GetMeasurementBaseTotal();
        }
        
        /// <summary>
        /// Enum view of GuaranteedStatusId. IsGuaranteed tests this property, not the Guaranteed
        /// boolean.
        /// </summary>
        public GuaranteedStatusEnum GuaranteedStatusEnum
        {
            get
            {
                return (GuaranteedStatusEnum)GuaranteedStatusId;
            }
            set
            {
                GuaranteedStatusId = (Int32)value;
            }
        }
        
        public Int32 GuaranteedMinimumStatus
        {
            get
            {
                return m_GuaranteedMinimumStatus.GetInt32();
            }
            set
            {
                m_GuaranteedMinimumStatus.Value = value;
            }
        }
        
        /// <summary>
        /// Enum view of GuaranteedMinimumStatus, read by IsLinkedAtCalculationMinimumValue.
        /// </summary>
        public GuaranteedMinimumStatusEnum GuaranteedMinimumStatusEnum
        {
            get
            {
                return (GuaranteedMinimumStatusEnum)GuaranteedMinimumStatus;
            }
            set
            {
                GuaranteedMinimumStatus = (Int32)value;
            }
        }

        /// <summary>
        /// Returns the base value minus the discount, floored at zero. With base 1000 and discount
        /// 50 it returns 950; with discount 1200 it returns 0 rather than -200. Equal values also
        /// give 0, through the subtraction.
        /// </summary>
        private decimal GetMeasurementBaseTotal()
        {
            if (MeasurementBaseValue < MeasurementDiscount)
                return 0;

            return MeasurementBaseValue - MeasurementDiscount;
        }

        /// <summary>
        /// Each check is true only when its stored integer casts to exactly the named member.
        /// </summary>
        public bool IsGuaranteed() => GuaranteedStatusEnum.Guaranteed.Equals(GuaranteedStatusEnum);
        public bool IsCalculationTypeExpression() => CalculationTypeEnum.Expression.Equals(CalculationTypeEnum);
        public bool IsBillingByCalculation() => BillingTypeEnum.Calculation.Equals(BillingTypeEnum);

        public bool IsLinkedAtCalculationMinimumValue() =>
            GuaranteedMinimumStatusEnum.LinkedAtCalculationMinimumValue.Equals(GuaranteedMinimumStatusEnum);

        /// <summary>
        /// Copies line, sequence, flags, item and type data from billCalc, then stores the discount
        /// and DocTotal as the base. Afterwards MeasurementBaseTotal equals DocTotal less the
        /// discount, never below zero. The status columns, MeasurementLineId and MeasurementValue
        /// are left as they were.
        /// </summary>
        public void FillByBillCalculation(BillingCalculation billCalc, bool fromMeasurementGrouped)
        {
            // Only installment billing gets a discount: DiscPercent is divided by 100 and applied
            // to DocTotal, so 5 percent of 1000 gives 50. Every other billing type gets 0, leaving
            // the base total equal to DocTotal, except that a negative DocTotal then yields a base
            // total of 0.
            var discount = billCalc.IsBillingByInstallment()
                ? billCalc.DocTotal * (billCalc.DiscPercent / 100)
                : 0;
            
            ContractLineId = billCalc.ContractLineId;
            GuaranteedSeq = billCalc.GuaranteedSeq;
            Guaranteed = billCalc.Guaranteed;
            ChargeNegativeBalance = billCalc.ChargeNegativeBalance;
            ItemCode = billCalc.ItemCode;
            ItemName = billCalc.ItemName;
            // Assigned through the enum properties, which store the enum's integer in BillingType
            // and CalculationTypeId.
            BillingTypeEnum = billCalc.BillingTypeEnum;
            CalculationTypeEnum = billCalc.CalculationTypeEnum;
            MeasurementDiscount = discount;
            MeasurementBaseValue = billCalc.DocTotal;
            FromMeasurementGrouped = fromMeasurementGrouped;
        }

        #region Fields Descriptions e Names
        /// <summary>
        /// Column names matching the property names. MeasurementBaseTotal has a name here even
        /// though its property is computed.
        /// </summary>
        public struct FieldsName
        {
            public readonly static String ContractLineId            = "ContractLineId";
            public readonly static String GuaranteedSeq             = "GuaranteedSeq";
            public readonly static String Guaranteed                = "Guaranteed";
            public readonly static String ChargeNegativeBalance     = "ChargeNegativeBalance";
            public readonly static String ItemCode                  = "ItemCode";
            public readonly static String ItemName                  = "ItemName";
            public readonly static String BillingType               = "BillingType";
            public readonly static String CalculationTypeId         = "CalculationTypeId";
            public readonly static String MeasurementLineId         = "MeasurementLineId";
            public readonly static String MeasurementDiscount       = "MeasurementDiscount";
            public readonly static String MeasurementBaseValue      = "MeasurementBaseValue";
            public readonly static String MeasurementValue          = "MeasurementValue";
            public readonly static String GuaranteedStatusId        = "GuaranteedStatusId";
            public readonly static String MeasurementBaseTotal      = "MeasurementBaseTotal";
            public readonly static String FromMeasurementGrouped    = "FromMeasurementGrouped";
            public readonly static String GuaranteedMinimumStatus   = "GuaranteedMinimumStatus";
        }

        /// <summary>
        /// Plain Portuguese labels, not passed through i18n as in the expression class.
        /// ContractLineId's label repeats its column name.
        /// </summary>
        public struct FieldsDescription
        {
            public readonly static String ContractLineId            = "ContractLineId";
            
            public readonly static String GuaranteedSeq             = "Sequência Gar.";
            
            public readonly static String Guaranteed                = "Garantido";
            
            public readonly static String ChargeNegativeBalance     = "Cobrar saldo negativo";
            
            public readonly static String ItemCode                  = "Nº do Item";
            
            public readonly static String ItemName                  = "Descrição";
            
            public readonly static String BillingType               = "Faturamento";
            
            public readonly static String CalculationTypeId         = "Tipo de Cálculo";
            
            public readonly static String MeasurementLineId         = "Nº Medição";
            
            public readonly static String MeasurementDiscount       = "Desconto";
            
            public readonly static String MeasurementBaseValue      = "Valor Base";
            
            public readonly static String MeasurementValue          = "Valor Considerado";
            
            public readonly static String GuaranteedStatusId        = "Status Garantido";
            
            public readonly static String MeasurementBaseTotal      = "Total Base";
            
            public readonly static String FromMeasurementGrouped    = "Medição Agrupada";
            
            public readonly static String GuaranteedMinimumStatus   = "Status Garantido Mínimo";
        }

        #endregion
    }

    /// <summary>
    /// Adds no columns of its own. It differs from the base only by type and by its copy
    /// constructor.
    /// </summary>
    public class BillingCalculationGuaranteedMinimum : BillingCalculationGuaranteed
    {
        public override void Create()
        {
            
        }
        
        public BillingCalculationGuaranteedMinimum()
        {
        }

        /// <summary>
        /// Runs the base class's parameterless constructor implicitly, then calls CopyBy with the
        /// given row.
        /// </summary>
        public BillingCalculationGuaranteedMinimum(BillingCalculationGuaranteed guaranteed)
        {
            CopyBy(guaranteed);
        }
    }

    /// <summary>
    /// Uses the same copy pattern as the minimum variant, plus one id that is not a column field.
    /// </summary>
    public class BillingCalculationGuaranteedOwner : BillingCalculationGuaranteed
    {
        public override void Create()
        {
            
        }
        
        public BillingCalculationGuaranteedOwner()
        {
        }

        public BillingCalculationGuaranteedOwner(BillingCalculationGuaranteed guaranteed)
        {
            CopyBy(guaranteed);
        }

        /// <summary>
        /// An auto-property with no TableAdapterField. Neither constructor assigns it directly, so
        /// it starts at 0 unless set afterwards.
        /// </summary>
        public int MeasurementLineOwnerId { get; set; }
    }
}
